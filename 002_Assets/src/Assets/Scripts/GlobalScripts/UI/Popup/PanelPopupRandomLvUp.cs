/*
 * Offers a random level-up for one character at a cost looked up by its current level. OnIn shows
 * the cost, registers the result handler and styles the Ok button from IsLevelUpPossible. SetData
 * must come first, because all of these read the stored character. Ok sends the request only when
 * the level-up is possible and affordable, after cloning the character as the before state. On a
 * successful notify, the popup closes and the result popup opens with the clone and the stored
 * character.
 */
using UnityEngine;

/// <summary>
/// 캐릭터 레벨 랜덤 상승
/// </summary>
public class PanelPopupRandomLvUp : UIPopupPanel
{
    public UIObjectMoney uiObjectMoney;

    public GameObject btnOk;

    public UISprite spriteOk;

    public UILabel lablebtnOk;

    public GameObject btnCancel;

    public GameObject btnClose;

    AccountGameCharacter m_accountGameCharacter;

    AccountGameCharacter m_beforeAccountGameCharacter;

    /// <summary>
    /// Index 0 styles the Ok button when a level-up is possible, index 1 when it is not.
    /// </summary>
    public string[] strBtnName = new string[] { "BtnDefault", "BtnDefaultGray" };

    void Awake()
    {
        UIEventListener.Get(this.btnOk).onClick = OnClickFunction;
        UIEventListener.Get(this.btnCancel).onClick = OnClickFunction;
        UIEventListener.Get(this.btnClose).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        CommonDefine.MoneyType moneyType;
        int giveValue;
        MonoSingleton<XtsDataManager>.Instance.GetRandomLevelUpMoney(m_accountGameCharacter.Level, out moneyType, out giveValue);

        this.uiObjectMoney.SetData(moneyType, giveValue);

        ActionHandlerObject.AddEvent_CharacterRandomLevelUp(OnCharacterRandomLevelUp);

        IsActiveChack();
    }

    /// <summary>
    /// Only the look and text of Ok change; the button stays clickable, and TryLevelUp repeats the
    /// check.
    /// </summary>
    void IsActiveChack()
    {
        if (m_accountGameCharacter.IsLevelUpPossible)
        {
            spriteOk.spriteName = strBtnName[0];
            lablebtnOk.text = Localization.Get("PanelPopupRandomLvUp_Ok");
        }
        else
        {
            lablebtnOk.text = Localization.Get("PanelPopupRandomLvUp_Gray");
            spriteOk.spriteName = strBtnName[1];
        }
    }

    public void SetData(AccountGameCharacter accountGameCharacter)
    {
        m_accountGameCharacter = accountGameCharacter;
    }

    void TryLevelUp()
    {
        if (m_accountGameCharacter.IsLevelUpPossible)
        {
            CommonDefine.MoneyType moneyType;
            int giveValue;
            // The cost is looked up again at click time from the current Level.
            MonoSingleton<XtsDataManager>.Instance.GetRandomLevelUpMoney(m_accountGameCharacter.Level, out moneyType, out giveValue);
            if (Singleton<AccountManager>.Instance.IsBuyPossible(moneyType, giveValue))
            {
                // The clone is taken before the request, so the result popup has the pre-level-up
                // state to compare against.
                m_beforeAccountGameCharacter = m_accountGameCharacter.Clone();

                MonoSingleton<RWebSocketClientManager>.Instance.CharacterRandomLevelUp(this.m_accountGameCharacter.CharacterSrl);
            }
            else
            {
                // When money is short, GoShop is passed as the first button's callback and null as
                // the second.
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney"), Localization.Get("MessageBox_Text_NoMoney")
                    , PanelPopupMsgBox.BtnType.MoveCancel, GoShop, null);
            }
        }
    }

    // 샵으로 이동
    void GoShop()
    {
        var popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        popup.SetStoreType = CommonDefine.StoreMenuType.GameMoney;
        UIPopupPanelManager.PlayPopup(popup, true);
    }

    #region - Event -

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            TryLevelUp();
        }
        else if (go == btnCancel || go == btnClose)
        {
            this.Out();
        }
    }

    void OnCharacterRandomLevelUp(RCommon.CharacterRandomLevelUpNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            this.Out();

            var popup = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupRandomLvUpResult>("PanelPopupRandomLvUpResult");
            // The stored character object is passed as the after state, read when the notify
            // arrives.
            popup.SetData(this.m_beforeAccountGameCharacter, this.m_accountGameCharacter);
            UIPopupPanelManager.PlayPopup(popup);
        }
    }

    #endregion
}
