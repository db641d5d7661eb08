/*
 * Shows a character's grade-up cost, sends the upgrade request when the player confirms, and on a
 * successful server reply plays the grade-up animation and then opens the result popup. SetData
 * must be called before the panel opens, because OnIn reads the stored character to fill the slot,
 * the name and the cost. TryGradeUp takes a snapshot of the character, raises manual touch defence
 * and sends the request. OnCharacterUpgrade, registered in OnIn, continues only on a success
 * notify. WaitAndOpenResult then passes the snapshot and the live character to the result panel,
 * lowers touch defence and closes this panel.
 */
using UnityEngine;
using System.Collections;
using RCommon;
public class PanelPopupWakeGrade : UIPopupPanel
{
    public UILabel labelName;
    public UIObjectSlotCharacter slotCharacter;
    public UIObjectMoney uiObjectMoney;
    public Animation gradeUpAnimationObject;
    public AudioClip gradeUpAudioClip;
    public GameObject btnOk;
    public GameObject btnClose;

    /// <summary>
    /// Clone taken just before the request, handed to the result panel as the before state.
    /// </summary>
    AccountGameCharacter m_prevAccountGameCharacter;
    AccountGameCharacter m_accountGameCharacter;

    /// <summary>
    /// Cost that GetGradeUpgradeMoney fills in OnIn for the current grade level; TryGradeUp checks
    /// affordability against this same pair.
    /// </summary>
    CommonDefine.MoneyType m_moneyType;
    int m_moneyValue;
    public string defaultAnimationName = "GradeUpDefault";
    public string gradeUpAnimationName = "GradeUpScene";

    /// <summary>
    /// Seconds between starting the grade-up animation and opening the result popup.
    /// </summary>
    float AniDelayTime = 4f;

    void Awake()
    {
        // Both buttons share one handler, which tells them apart by the clicked object.
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        slotCharacter.SetData(m_accountGameCharacter);
        labelName.text = m_accountGameCharacter.CharacterName;
        MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeMoney(
            m_accountGameCharacter.BaseCharacterData.SoulNumKey,
            m_accountGameCharacter.GradeLevel,
            out m_moneyType, out m_moneyValue);
        uiObjectMoney.SetData(
            m_moneyType,
            m_moneyValue);
        // Server replies to the upgrade request arrive through this callback.
        ActionHandlerObject.AddEvent_CharacterUpgrade(OnCharacterUpgrade);

        MonoSingleton<PopupUI>.Instance.GetPanel(CommonDefine.PopupType.PanelPopupGradeUpResult);
        gradeUpAnimationObject.Stop();
        gradeUpAnimationObject.Play(defaultAnimationName);
    }

    public void SetData(AccountGameCharacter accountGameCharacter)
    {
        m_accountGameCharacter = accountGameCharacter;
    }

    private void TryGradeUp()
    {
        // When the cost can't be paid, only a two-second short notice is shown and no request is
        // sent.
        if (Singleton<AccountManager>.Instance.IsBuyPossible(m_moneyType, m_moneyValue))
        {
            // Manual touch defence is raised here; in this file it is lowered in
            // WaitAndOpenResult.
            MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
            m_prevAccountGameCharacter = m_accountGameCharacter.Clone();

            MonoSingleton<RWebSocketClientManager>.Instance.CharacterUpgrade(m_accountGameCharacter.CharacterSrl);
        }
        else
        {
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("MessageBox_ShortNotify_NoHonoor"), 2f);
        }
    }

    private void PlayGradeUpAnimation()
    {
        gradeUpAnimationObject.Stop();
        gradeUpAnimationObject.Play(gradeUpAnimationName);
        MonoSingleton<AudioManager>.Instance.PlayAudioClip(gradeUpAudioClip);
        StartCoroutine(WaitAndOpenResult(AniDelayTime));
    }

    private void GoShop()
    {
        PanelPopupStore panelPopupStore = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>(CommonDefine.PopupType.PanelPopupStore);
        panelPopupStore.SetStoreType = CommonDefine.StoreMenuType.GameMoney;
        UIPopupPanelManager.PlayPopup(panelPopupStore, true);
    }

    private void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            this.Out();
        }
        else if (go == btnOk)
        {
            TryGradeUp();
        }
    }

    private void OnCharacterUpgrade(CharacterUpgradeNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            PlayGradeUpAnimation();
        }
    }

    private IEnumerator WaitAndOpenResult(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        PanelPopupGradeUpResult panelPopupGradeUpResult = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGradeUpResult>(CommonDefine.PopupType.PanelPopupGradeUpResult);
        panelPopupGradeUpResult.SetData(m_prevAccountGameCharacter, m_accountGameCharacter);
        UIPopupPanelManager.PlayPopup(panelPopupGradeUpResult);
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
        this.Out();
    }
}
