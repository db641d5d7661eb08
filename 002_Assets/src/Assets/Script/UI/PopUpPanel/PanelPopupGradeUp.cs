/*
 * Drives the grade-up flow for one character. SetData stores the character, and OnIn fills the
 * slot, soul and name views, looks up the upgrade price for the current grade and subscribes to
 * the upgrade notification. Pressing OK checks funds, snapshots the character, locks touches and
 * sends the upgrade request. A successful notification plays the animation and sound, and four
 * seconds later opens the result panel with the before and after characters, releases the touch
 * lock and closes. Without funds, a message box offers a route to the game-money store.
 */
using System.Collections;
using System.Collections.Generic;
using RCommon;
using UnityEngine;
using static CommonDefine;

public class PanelPopupGradeUp : UIPopupPanel
{
    public UILabel labelName;
    public UIObjectSlotCharacter slotCharacter;
    public UIObjectCharacterSoul uiObjectCharacterSoul;
    public UIObjectMoney uiObjectMoney;
    public Animation gradeUpAnimationObject;
    public AudioClip gradeUpAudioClip;
    public string defaultAnimationName = "GradeUpDefault";
    public string gradeUpAnimationName = "GradeUpScene";
    public GameObject btnOk;
    public GameObject btnClose;

    /// <summary>
    /// Cloned just before the request, so the result panel can compare against the pre-upgrade
    /// state. m_accountGameCharacter remains the reference passed to SetData.
    /// </summary>
    private AccountGameCharacter m_prevAccountGameCharacter;
    private AccountGameCharacter m_accountGameCharacter;
    private MoneyType m_moneyType;
    private int m_moneyValue;

    #region UNITY_FUNCTION
    private void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
    }
    #endregion

    protected override void OnIn(bool isFirstCall)
    {
        slotCharacter.SetData(m_accountGameCharacter);
        uiObjectCharacterSoul.SetData(m_accountGameCharacter);
        this.labelName.text = m_accountGameCharacter.CharacterName;

        // The price depends on the soul key and the current grade. Both out values are kept in
        // fields so that TryGradeUp checks funds against the same cost shown here.
        MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeMoney(m_accountGameCharacter.BaseCharacterData.SoulNumKey, m_accountGameCharacter.GradeLevel, out m_moneyType, out m_moneyValue);
        uiObjectMoney.SetData(m_moneyType, m_moneyValue);

        ActionHandlerObject.AddEvent_CharacterUpgrade(OnCharacterUpgrade);

        // The result panel is fetched here ahead of use; the returned value is discarded.
        MonoSingleton<PopupUI>.Instance.GetPanel("PanelPopupGradeUpResult");

        gradeUpAnimationObject.Stop();
        gradeUpAnimationObject.Play(defaultAnimationName);
    }

    public void SetData(AccountGameCharacter accountGameCharacter)
    {
        m_accountGameCharacter = accountGameCharacter;
    }

    private void TryGradeUp()
    {
        if (Singleton<AccountManager>.Instance.IsBuyPossible(m_moneyType, m_moneyValue))
        {
            // The manual touch defence stays on until WaitAndOpenResult stops it after the
            // animation, blocking input while the request is pending.
            MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

            m_prevAccountGameCharacter = m_accountGameCharacter.Clone();
            MonoSingleton<RWebSocketClientManager>.Instance.CharacterUpgrade(m_accountGameCharacter.CharacterSrl);
        }
        else
        {
            // GoShop is passed as the action for the MoveCancel box and opens the store on its
            // GameMoney tab. This panel closes regardless of the choice.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_GradeUp_NoMoney"),
                    Localization.Get("MessageBox_Text_GradeUp_NoMoney"), PanelPopupMsgBox.BtnType.MoveCancel, () => { GoShop(); }, null);
            Out();
        }
    }

    private void PlayGradeUpAnimation()
    {
        gradeUpAnimationObject.Stop();
        gradeUpAnimationObject.Play(gradeUpAnimationName);
        MonoSingleton<AudioManager>.Instance.PlayAudioClip(gradeUpAudioClip);
        StartCoroutine(WaitAndOpenResult(4));
    }

    private void GoShop()
    {
        PanelPopupStore panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        panel.SetStoreType = StoreMenuType.GameMoney;
        UIPopupPanelManager.PlayPopup(panel, true);
    }

    #region UI_EVENT_LISTENER
    void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            Out();
        }
        else if (go == btnOk)
        {
            TryGradeUp();
        }
    }
    void OnCharacterUpgrade(CharacterUpgradeNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            PlayGradeUpAnimation();
        }
    }
    #endregion

    IEnumerator WaitAndOpenResult(float waitTime)
    {
        // The wait is a fixed four seconds counted from PlayGradeUpAnimation, not taken from the
        // clip's length.
        yield return new WaitForSeconds(waitTime);

        var result = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupGradeUpResult>("PanelPopupGradeUpResult");
        result.SetData(m_prevAccountGameCharacter, m_accountGameCharacter);
        UIPopupPanelManager.PlayPopup(result);

        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

        Out();
    }
}
