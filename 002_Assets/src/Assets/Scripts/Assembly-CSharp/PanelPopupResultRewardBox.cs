/*
 * Drives one reward box in the reward pick. PanelPopupResultReward drives it through its public
 * calls, each of which sets the icons and plays one list animation. Open also opens a character or
 * soul scene popup for character rewards and records the IsOpen and IsCharacter state that the
 * parent reads. Taps on btnClick are passed to eventClick, which the parent sets to its own box
 * handler.
 */
using BaseCommon;
using RCommon;
using System;
using System.Collections;
using UnityEngine;
public class PanelPopupResultRewardBox : MonoBehaviour
{
    private const string defaultAnimationName = "ResultRewardListDefault";
    private const string introAnimationName = "ResultRewardListIntro";
    private const string openAnimationName = "ResultRewardListOpen";
    private const string endAnimationName = "ResultRewardListEnd";
    private const string touchAnimationName = "ResultRewardListTouch";
    private const string previewAnimationName = "ResultRewardShow";
    public Animation animationObject;
    [SerializeField]
    private UIObjectRewardItem rewardItem;
    [SerializeField]
    private UIObjectRewardItem rewardItemPreview;
    public GameObject btnClick;
    [SerializeField]
    private UIObjectItemStat scriptItemStat;
    /// <summary>
    /// Set by Open for Character and CharacterSoul rewards; the parent reads it to skip its open
    /// sound.
    /// </summary>
    private bool m_isCharacter;
    /// <summary>
    /// Cleared by Intro and set at the end of Open; it stays set through TouchReady, End and
    /// Default.
    /// </summary>
    private bool m_isOpen;
    /// <summary>
    /// Called with this box on each tap; the reward panel assigns it in its Awake.
    /// </summary>
    public Action<PanelPopupResultRewardBox> eventClick;
    private void Awake()
    {
        if (this.btnClick != null)
        {
            UIEventListener.Get(this.btnClick).onClick = new UIEventListener.VoidDelegate(this.OnClickFunction);
        }
    }
    public void Clear()
    {
        this.rewardItem.Clear();
        if (this.rewardItemPreview != null)
        {
            this.rewardItemPreview.Clear();
        }
        this.scriptItemStat.Clear();
    }
    public void Intro(CampaignReward campaignReward)
    {
        this.PlayIcon(campaignReward);
        this.PlayAnimation("ResultRewardListIntro");
        this.m_isOpen = false;
    }
    public void Open(CampaignReward campaignReward, Action onComplete = null)
    {
        this.PlayIcon(campaignReward);
        // Reset before the type check, so non-character rewards report false even if an earlier
        // Open set it.
        this.m_isCharacter = false;
        if (campaignReward.Type == eRewardType.CharacterSoul)
        {
            this.m_isCharacter = true;
            PanelPopupSoulScene panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupSoulScene>("PanelPopupSoulScene");
            BaseCharacter baseCharacter;
            if (!MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(campaignReward.Value, out baseCharacter))
            {
                // If the base character is not found, Open returns before the open animation and
                // before m_isOpen is set, so IsOpen stays false. m_isCharacter is already true at
                // that point.
                return;
            }
            panel.SetData(baseCharacter, campaignReward.Count);
            UIPopupPanelManager.PlayPopup(panel);
        }
        else if (campaignReward.Type == eRewardType.Character)
        {
            this.m_isCharacter = true;
            PanelPopupScoutScene panel2 = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupScoutScene>("PanelPopupScoutScene");
            BaseCharacter baseCharacter;
            if (!MonoSingleton<XtsDataManager>.Instance.TryGetBaseCharacter(campaignReward.Value, out baseCharacter))
            {
                return;
            }
            panel2.RewardSetData(baseCharacter, campaignReward.Count);
            UIPopupPanelManager.PlayPopup(panel2);
        }
        this.PlayAnimation("ResultRewardListOpen");
        if (onComplete != null)
        {
            // The coroutine is stopped by name so only the latest callback is pending. The wait
            // uses the length of the Animation's default clip, and the string name must match the
            // coroutine method.
            base.StopCoroutine("waitForSeconds");
            base.StartCoroutine("waitForSeconds", new WaitData(this.animationObject.clip.length, onComplete));
        }
        this.m_isOpen = true;
    }
    private IEnumerator waitForSeconds(WaitData _data)
    {
        yield return new WaitForSeconds(_data.waitTime);
        // Runs the stored callback once the wait ends.
        Utility.SafeInvoke(_data.onComplete);
    }
    public void Default()
    {
        // Hides the preview before returning to the idle clip.
        this.ShowPreview(null);
        this.PlayAnimation("ResultRewardListDefault");
    }
    public void End(CampaignReward campaignReward)
    {
        this.ShowPreview(null);
        // PlayIcon updates both the main and preview icons, while ShowPreview(null) keeps the
        // preview object hidden.
        this.PlayIcon(campaignReward);
        this.PlayAnimation("ResultRewardListEnd");
    }
    public void TouchReady()
    {
        this.ShowPreview(null);
        this.PlayAnimation("ResultRewardListTouch");
    }
    public void ShowPreview(CampaignReward campaignReward)
    {
        // Boxes without a preview object ignore previews entirely.
        if (this.rewardItemPreview == null)
        {
            return;
        }
        if (campaignReward != null)
        {
            this.rewardItemPreview.gameObject.SetActive(true);
            // PlayIcon also sets the main icon, so showing a preview replaces the main icon with
            // the preview reward too.
            this.PlayIcon(campaignReward);
            this.PlayAnimation("ResultRewardShow");
        }
        else
        {
            this.rewardItemPreview.gameObject.SetActive(false);
        }
    }
    private void PlayAnimation(string animationName)
    {
        // An empty name is ignored; otherwise the current clip is stopped so the new one starts
        // from the beginning.
        if (string.IsNullOrEmpty(animationName))
        {
            return;
        }
        this.animationObject.Stop();
        this.animationObject.Play(animationName);
    }
    private void PlayIcon(CampaignReward campaignReward)
    {
        // The stat panel is cleared first, so it only shows for Item rewards whose SetData reports
        // success.
        this.scriptItemStat.Clear();
        // The data passed depends on the type: currencies pass Count, Character and Item pass
        // Value, and CharacterSoul passes Value then Count. Unknown types clear both icons.
        switch (campaignReward.Type)
        {
        case eRewardType.Cash:
        case eRewardType.Gold:
        case eRewardType.HonorPoint:
            this.rewardItem.SetData(campaignReward.Type, new int[]
            {
                campaignReward.Count
            });
            if (this.rewardItemPreview != null)
            {
                this.rewardItemPreview.SetData(campaignReward.Type, new int[]
                {
                    campaignReward.Count
                });
            }
            break;
        case eRewardType.Character:
            this.rewardItem.SetData(campaignReward.Type, new int[]
            {
                campaignReward.Value
            });
            if (this.rewardItemPreview != null)
            {
                this.rewardItemPreview.SetData(campaignReward.Type, new int[]
                {
                    campaignReward.Value
                });
            }
            break;
        case eRewardType.Item:
        {
            bool flag = this.rewardItem.SetData(campaignReward.Type, new int[]
            {
                campaignReward.Value
            });
            if (this.rewardItemPreview != null)
            {
                this.rewardItemPreview.SetData(campaignReward.Type, new int[]
                {
                    campaignReward.Value
                });
            }
            if (flag)
            {
                this.scriptItemStat.SetData(campaignReward.Value, 0);
            }
            break;
        }
        case eRewardType.CharacterSoul:
            this.rewardItem.SetData(campaignReward.Type, new int[]
            {
                campaignReward.Value,
                campaignReward.Count
            });
            if (this.rewardItemPreview != null)
            {
                this.rewardItemPreview.SetData(campaignReward.Type, new int[]
                {
                    campaignReward.Value,
                    campaignReward.Count
                });
            }
            break;
        default:
            this.rewardItem.Clear();
            if (this.rewardItemPreview != null)
            {
                this.rewardItemPreview.Clear();
            }
            break;
        }
    }
    private void OnClickFunction(GameObject go)
    {
        // Only taps on this box's own button are forwarded.
        if (this.btnClick == go)
        {
            Utility.SafeInvoke<PanelPopupResultRewardBox>(this.eventClick, this);
        }
    }
    public bool IsOpen
    {
        get
        {
            return this.m_isOpen;
        }
    }
    public bool IsCharacter
    {
        get
        {
            return this.m_isCharacter;
        }
    }
}
