/*
 * Confirms a character grade upgrade. The caller sets the character serial through SetCharacterSrl
 * before opening. OnIn resolves the serial to the account character, registers OnCharacterUpgrade
 * for upgrade notifications, and shows the name and upgrade cost. Pressing scout checks funds and
 * sends the upgrade request, or offers a move to the game-money store. A successful notify opens
 * the scout scene, invokes eventScount and closes this popup.
 */
using UnityEngine;

public class PanelPopupScout : UIPopupPanel
{
    //캐릭터 변경 화면
    public UILabel labelHeadName;
    public UILabel labelCostNum;

    public GameObject btnClose;
    public GameObject btnScout;
    public GameObject btnCancel;

    //서버로 넘어가는 처리후 결과
    public System.Action eventScount;


    #region Private Values
    private bool m_bIsScouted;
    private AccountGameCharacter m_ScoutCharacter;
    private long m_characterSrl;
    private CommonDefine.MoneyType m_moneyType;
    private int m_moneyValue;
    #endregion


    void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnScout).onClick = OnClickFunction;
        UIEventListener.Get(btnCancel).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        // SetData reads m_ScoutCharacter directly, so the serial must belong to a character the
        // account holds.
        Singleton<AccountGameCharacterManager>.Instance.TryGetGameCharacterFromCharSrl(m_characterSrl, out m_ScoutCharacter);


        // Registered before the request can be sent, so the reply is delivered to
        // OnCharacterUpgrade.
        ActionHandlerObject.AddEvent_CharacterUpgrade(OnCharacterUpgrade);

        SetData();
    }

    void SetData()
    {
        m_bIsScouted = true;

        labelHeadName.text = Localization.Get("PanelPopupScout_Head",m_ScoutCharacter.CharacterName);
        // The money type and value come from the character's soul key and current grade.
        // TryGradeUp reuses both for the funds check, so SetData must run before scout is pressed.
        MonoSingleton<XtsDataManager>.Instance.GetGradeUpgradeMoney(m_ScoutCharacter.BaseCharacterData.SoulNumKey, m_ScoutCharacter.GradeLevel, out m_moneyType, out m_moneyValue);
        labelCostNum.text = Localization.Get("Number", m_moneyValue);
    }

    void TryGradeUp()
    {
        if (Singleton<AccountManager>.Instance.IsBuyPossible(m_moneyType, m_moneyValue))
        {
            MonoSingleton<RWebSocketClientManager>.Instance.CharacterUpgrade(m_ScoutCharacter.CharacterSrl);
        }
        else
        {
            // GoShop is wired to the move button and nothing to cancel; either way, this popup
            // stays open.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessageBox_Head_NoMoney"), Localization.Get("MessageBox_Text_NoMoney"), PanelPopupMsgBox.BtnType.MoveCancel, GoShop, null);
        }
    }

    void GoShop()
    {
        PanelPopupStore _panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupStore>("PanelPopupStore");
        _panel.SetStoreType=CommonDefine.StoreMenuType.GameMoney;
        UIPopupPanelManager.Play(_panel);
    }

    void OnCharacterUpgrade(RCommon.CharacterUpgradeNotify notify)
    {
        // A failed notify does nothing, and the popup stays open for another try.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            PanelPopupScoutScene _panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupScoutScene>("PanelPopupScoutScene");

            _panel.SetData(m_ScoutCharacter, m_bIsScouted, 10);

            UIPopupPanelManager.PlayPopup(_panel);

            Utility.SafeInvoke(eventScount);
            Out();
        }
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            Out();
        }
        else if (go == btnScout)
        {
            TryGradeUp();
        }
        else if (go == btnCancel)
        {
            Out();
        }
    }

    #region Setter Getter
    public long  SetCharacterSrl
    {
        set { m_characterSrl = value; }
    }
    #endregion
}
