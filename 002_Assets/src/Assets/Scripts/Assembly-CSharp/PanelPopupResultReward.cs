/*
 * Runs the post-stage reward pick, in which rewards are dealt at random into boxes and the player
 * opens one. SetData must run before the panel comes in, because OnIn calls Intro, which deals out
 * m_vReward. The flow goes intro animation, then TouchReady, then a box tap (OnClickRewardBox),
 * then Open. Open then leads to Retry or End in campaign mode and to Finish otherwise. A paid
 * retry sends a CampaignBonus request, and a successful notify calls TouchReady again for another
 * pick. Ok plays the outro and closes the panel once that clip has had time to play.
 */
using RCommon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class PanelPopupResultReward : UIPopupPanel
{
    /// <summary>
    /// True only from TouchReady until the next pick. OnClickRewardBox ignores taps while it is
    /// false, and Open clears it at once, so a second tap during the open animation does nothing.
    /// </summary>
    private bool m_isTouchTime;
    public string introAnimationName = "ResultRewardIntro";
    public string retryAnimationName = "ResultRewardRetry";
    public string endAnimationName = "ResultRewardEnd";
    public string outroAnimationName = "ResultRewardOutro";
    public PanelPopupResultRewardBox[] panelPopupResultRewardBoxs;
    public Animation playAnimationObject;
    public AudioClip introAudioClip;
    public AudioClip openAudioClip;
    public AudioClip endAudioClip;
    public UILabel labelRetryCash;
    public UISprite sprRetryType;
    public GameObject btnOk;
    public GameObject btnRetry;
    public GameObject btnFinish;
    public UISprite[] sprBoxBottom;
    public UISprite[] sprBoxTop;
    [SerializeField]
    private UISprite sprOnemoreMoney;
    [SerializeField]
    private UILabel labelOnemoreCost;
    /// <summary>
    /// Reward list from SetData. Intro deals all of it, while Open and Finish only use positions 0
    /// and 1 as the two pickable rewards.
    /// </summary>
    private List<CampaignReward> m_vReward;
    private void Awake()
    {
        UIEventListener.Get(this.btnOk).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        UIEventListener.Get(this.btnRetry).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        UIEventListener.Get(this.btnFinish).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        foreach (PanelPopupResultRewardBox panelPopupResultRewardBox in this.panelPopupResultRewardBoxs)
        {
            panelPopupResultRewardBox.eventClick = new Action<PanelPopupResultRewardBox>(this.OnClickRewardBox);
        }
        // The config value is an index into STORE_MONEY, and the label shows the cost with a
        // leading minus, e.g. a config of 50 gives "-50".
        this.sprOnemoreMoney.spriteName = CommonDefine.STORE_MONEY[MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("Campaign_ReSelect_Cost_Type")];
        this.labelOnemoreCost.text = string.Format("-{0}", MonoSingleton<XtsDataManager>.Instance.GetGameConfigValueInt("Campaign_ReSelect_Cost_Num"));
    }
    protected override void OnIn(bool isFirstCall)
    {
        CommonDefine.UseType useType;
        int num;
        // Retry price and currency come from the data manager; the same call is repeated when
        // Retry is clicked.
        MonoSingleton<XtsDataManager>.Instance.GetCampaignRewardBonusCash(out useType, out num);
        this.sprRetryType.spriteName = CommonDefine.USE_MONEY_TYPE[(int)useType];
        this.labelRetryCash.text = num.ToString();
        this.Intro();
        // Successful CampaignBonus notifies route to OnCampaignBonus, which reopens the boxes for
        // a paid retry.
        ActionHandlerObject.AddEvent_CampaignBonus(new Action<CampaignBonusNotify>(this.OnCampaignBonus));
        // Outro disables this collider, so it is turned back on each time the panel is shown.
        this.btnOk.collider.enabled = true;
    }
    protected override void OnOut()
    {
        // Also re-enabled on the way out, leaving the Ok button usable the next time the panel
        // opens.
        this.btnOk.collider.enabled = true;
    }
    public void SetData(List<CampaignReward> vCampaignReward)
    {
        this.m_vReward = vCampaignReward;
        for (int i = 0; i < this.sprBoxTop.Length; i++)
        {
            // Every box gets the same sprite, chosen by the round's star count, e.g. starCount 3
            // gives CampaignRewardBoxType[3] + "Top" and + "Bottom".
            this.sprBoxTop[i].spriteName = CommonDefine.CampaignRewardBoxType[MonoSingleton<InGamePlayer>.Instance.Gamedata.starCount.Int] + "Top";
            this.sprBoxBottom[i].spriteName = CommonDefine.CampaignRewardBoxType[MonoSingleton<InGamePlayer>.Instance.Gamedata.starCount.Int] + "Bottom";
        }
    }
    private void Intro()
    {
        this.PlayAnimation(this.introAnimationName);
        MonoSingleton<AudioManager>.Instance.PlayAudioClip(this.introAudioClip);
        // The copy lets dealt rewards be removed without shrinking m_vReward. Each box takes a
        // random remaining entry, so no reward lands in two boxes, and the list needs at least as
        // many entries as there are boxes.
        List<CampaignReward> list = new List<CampaignReward>(this.m_vReward);
        int i = 0;
        int num = this.panelPopupResultRewardBoxs.Length;
        while (i < num)
        {
            int index = UnityEngine.Random.Range(0, list.Count);
            this.panelPopupResultRewardBoxs[i].Intro(list[index]);
            list.RemoveAt(index);
            i++;
        }
        // Boxes only become tappable after the intro animation has stopped playing.
        base.StartCoroutine(this.WaitIntroAndTouchReady());
    }
    private void TouchReady()
    {
        int i = 0;
        int num = this.panelPopupResultRewardBoxs.Length;
        while (i < num)
        {
            // Already opened boxes are skipped so they keep showing what was won.
            if (!this.panelPopupResultRewardBoxs[i].IsOpen)
            {
                this.panelPopupResultRewardBoxs[i].TouchReady();
            }
            i++;
        }
        this.btnOk.SetActive(false);
        this.btnRetry.SetActive(false);
        this.btnFinish.SetActive(false);
        this.m_isTouchTime = true;
    }
    private void Open(PanelPopupResultRewardBox rewardBox)
    {
        this.m_isTouchTime = false;
        // Treated as a 1-based pick count, so the tapped box shows m_vReward[count - 1].
        int lastRewardCount = Singleton<AccountCampaignManager>.Instance.LastRewardCount;
        int i = 0;
        int num = this.panelPopupResultRewardBoxs.Length;
        while (i < num)
        {
            if (rewardBox == this.panelPopupResultRewardBoxs[i])
            {
                rewardBox.Open(this.m_vReward[lastRewardCount - 1], null);
            }
            i++;
        }
        int j = 0;
        int num2 = this.panelPopupResultRewardBoxs.Length;
        while (j < num2)
        {
            if (!this.panelPopupResultRewardBoxs[j].IsOpen)
            {
                int index;
                // Unopened boxes preview the other of the first two rewards: with count 1 the box
                // shows m_vReward[0] and the rest preview m_vReward[1], and with count 2 the box
                // shows m_vReward[1] and the rest preview m_vReward[0].
                if (lastRewardCount - 1 == 0)
                {
                    index = 1;
                }
                else
                {
                    index = 0;
                }
                int index2 = index;
                this.panelPopupResultRewardBoxs[j].ShowPreview(this.m_vReward[index2]);
            }
            else
            {
                this.panelPopupResultRewardBoxs[j].ShowPreview(null);
            }
            j++;
        }
        // Character rewards open their own scene popup in the box, so the open sound plays only
        // for other reward types.
        if (!rewardBox.IsCharacter)
        {
            MonoSingleton<AudioManager>.Instance.PlayAudioClip(this.openAudioClip);
        }
        if (Singleton<GlobalData>.Instance.GameMode == eGameMode.CampaignMode)
        {
            // A retry is offered only while fewer than two picks have been made and the inventory
            // has room for one more; otherwise the round ends.
            if (lastRewardCount < 2 && !Singleton<AccountManager>.Instance.IsOverMaxInven(1))
            {
                this.Retry();
            }
            else
            {
                this.End();
            }
        }
        else
        {
            // Outside campaign mode there is no retry, and the remaining boxes are revealed at
            // once.
            this.Finish();
        }
    }
    private void Retry()
    {
        this.PlayAnimation(this.retryAnimationName);
    }
    private void Finish()
    {
        this.PlayAnimation(this.endAnimationName);
        MonoSingleton<AudioManager>.Instance.PlayAudioClip(this.endAudioClip);
        List<CampaignReward> list = new List<CampaignReward>();
        int lastRewardCount = Singleton<AccountCampaignManager>.Instance.LastRewardCount;
        // Collects the pickable rewards not yet taken: count 1 leaves m_vReward[1], and count 2 or
        // more leaves the list empty.
        for (int i = lastRewardCount; i < 2; i++)
        {
            list.Add(this.m_vReward[i]);
        }
        foreach (PanelPopupResultRewardBox panelPopupResultRewardBox in this.panelPopupResultRewardBoxs)
        {
            if (!panelPopupResultRewardBox.IsOpen)
            {
                // Each closed box takes a random remaining entry, which is then removed, so one
                // reward is never revealed twice.
                int index = UnityEngine.Random.Range(0, list.Count);
                panelPopupResultRewardBox.End(list[index]);
                list.RemoveAt(index);
            }
        }
    }
    private void End()
    {
        this.PlayAnimation(this.endAnimationName);
    }
    private void Outro()
    {
        this.PlayAnimation(this.outroAnimationName);
        base.StartCoroutine(this.WaitAndOut(this.outroAnimationName));
        // Disabling the Ok collider stops a second tap from starting another outro before Out
        // runs.
        this.btnOk.collider.enabled = false;
    }
    private void PlayAnimation(string animationName)
    {
        // Stopping first makes Play restart the clip from the beginning, even when the same clip
        // is already running.
        this.playAnimationObject.Stop();
        this.playAnimationObject.Play(animationName);
    }
    private void GoShop()
    {
        // Opens the store popup on its cash tab.
        PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        panel.SetStoreType = CommonDefine.StoreMenuType.Cash;
        UIPopupPanelManager.PlayPopup(panel, true);
    }
    private IEnumerator WaitIntroAndTouchReady()
    {
        // Polls once per frame until no clip on the animation object is playing.
        while (this.playAnimationObject.isPlaying)
        {
            yield return null;
        }
        this.TouchReady();
    }
    private IEnumerator WaitAndOut(string outroAnimationName)
    {
        // If the outro clip is missing, the panel waits a single frame and closes.
        if (this.playAnimationObject[outroAnimationName] != null)
        {
            yield return new WaitForSeconds(this.playAnimationObject[outroAnimationName].length);
        }
        else
        {
            yield return null;
        }
        base.Out();
    }
    private void OnClickFunction(GameObject go)
    {
        if (go == this.btnOk)
        {
            this.Outro();
        }
        else if (go == this.btnRetry)
        {
            CommonDefine.UseType useType;
            int num;
            MonoSingleton<XtsDataManager>.Instance.GetCampaignRewardBonusCash(out useType, out num);
            int t = num;
            int num2 = (int)useType;
            int moneyValue = Singleton<AccountManager>.Instance.GetMoneyValue(useType);
            // The confirm box shows the price with the localized currency name and the current
            // balance. The server request is sent only when OK is pressed, and the next step
            // happens in OnCampaignBonus.
            if (Singleton<AccountManager>.Instance.IsBuyPossible(useType, num))
            {
                string msg = Localization.Get("MessageBox_Reward_Retry_Popup_2", new object[]
                {
                    t,
                    Localization.Get("Cashtype_" + num2)
                });
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Empty, msg, CommonDefine.USE_MONEY_TYPE[num2], moneyValue.ToString(), PanelPopupMsgBox.BtnType.OkCancel, delegate
                {
                    MonoSingleton<RWebSocketClientManager>.Instance.CampaignBonus();
                }, null);
            }
            else
            {
                // Shown for two seconds when the balance cannot cover the retry price.
                MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("NetError_ScoreEnter_Cash_is_Lack"), 2f);
            }
        }
        else if (go == this.btnFinish)
        {
            this.Finish();
        }
    }
    private void OnClickRewardBox(PanelPopupResultRewardBox rewardBox)
    {
        // Taps are ignored until TouchReady and after a pick has started.
        if (!this.m_isTouchTime)
        {
            return;
        }
        int num = this.panelPopupResultRewardBoxs.Length;
        for (int i = 0; i < num; i++)
        {
            // Opens only when the tapped box belongs to this panel and is still closed.
            if (!(this.panelPopupResultRewardBoxs[i] != rewardBox) && !this.panelPopupResultRewardBoxs[i].IsOpen)
            {
                this.Open(rewardBox);
            }
        }
    }
    private void OnCampaignBonus(CampaignBonusNotify notify)
    {
        // Only a successful notify lets the player pick again; a failed one leaves the buttons as
        // they are.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            this.TouchReady();
        }
    }
}
