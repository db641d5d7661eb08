/*
 * Lets the player pick how many of one character's soul pieces to sell, shows the payout, and
 * sends the sale to the server. SetData must run before the popup opens, because OnIn reads the
 * stored character. SetSoul is the only place the count changes. It clamps the count to
 * 1..SoulCount, updates the label, hides the step buttons at the limits and stores the result for
 * DoSell. The popup closes only when a successful sale notify comes back.
 */
using UnityEngine;

/// <summary>
/// 캐릭터 조각 판매 기능(일체 판매)
/// </summary>
public class PanelPopupPieceSell : UIPopupPanel
{
    public UILabel labelDescription;

    public UILabel labelSoulNum;

    public UIObjectMoney uiObjectMoney;

    public GameObject btnSoulMinus;

    public GameObject btnSoulPlus;

    public GameObject btnOk;

    public GameObject btnAllSelect;

    public GameObject btnCancel;

    public GameObject btnClose;

    AccountGameCharacter m_accountGameCharacter;

    int m_soulNum;

    void Awake()
    {
        UIEventListener.Get(this.btnSoulMinus).onPress = OnClickFunction;
        UIEventListener.Get(this.btnSoulPlus).onPress = OnClickFunction;
        UIEventListener.Get(this.btnCancel).onClick = OnClickFunction;
        UIEventListener.Get(this.btnClose).onClick = OnClickFunction;
        UIEventListener.Get(this.btnOk).onClick = OnClickFunction;
        UIEventListener.Get(this.btnAllSelect).onClick = OnClickFunction;    // 모두 선택
    }

    public void SetData(AccountGameCharacter accountGameCharacter)
    {
        m_accountGameCharacter = accountGameCharacter;
    }

    protected override void OnIn(bool isFirstCall)
    {
        // Each opening starts from one piece.
        SetSoul(1);

        this.labelDescription.text = Localization.Get("PanelPopupPieceSell_Description", m_accountGameCharacter.CharacterName);
        ActionHandlerObject.AddEvent_CharacterSoulSale(OnCharacterSoulSale);
    }

    // 선택정보를 셋한다.
    void SetSoul(int soul)
    {
        // Example: with SoulCount 5, the all-select value 999999 becomes 5, and stepping down from
        // 1 gives 0, which becomes 1.
        soul = Mathf.Clamp(soul, 1, m_accountGameCharacter.SoulCount);

        labelSoulNum.text = soul.ToString();

        btnSoulMinus.SetActive(soul > 1);
        btnSoulPlus.SetActive(soul < m_accountGameCharacter.SoulCount);

        CommonDefine.MoneyType moneyType;
        int giveValue;
        // The payout depends only on the piece count.
        MonoSingleton<XtsDataManager>.Instance.GetSoulSellMoney(soul, out moneyType, out giveValue);

        this.uiObjectMoney.SetData(moneyType, giveValue);

        this.m_soulNum = soul;
    }

    // 서버와 연동하여 판매한다.
    void DoSell()
    {
        MonoSingleton<RWebSocketClientManager>.Instance.CharacterSoulSale(this.m_accountGameCharacter.CharacterSrl, this.m_soulNum);
    }

    #region - Event -

    /// <summary>
    /// Bound through onPress, which reports both press and release; acting only when isPress is
    /// true gives one step per touch.
    /// </summary>
    void OnClickFunction(GameObject go, bool isPress)
    {
        if (go == btnSoulMinus)
        {
            if (isPress == true)
                SetSoul(m_soulNum - 1);
        }
        else if (go == btnSoulPlus)
        {
            if (isPress == true)
                SetSoul(m_soulNum + 1);
        }
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk)
        {
            DoSell();
        }
        else if (go == btnCancel || go == btnClose)
        {
            this.Out();
        }
        else if (go == btnAllSelect)    // 모두 선택 버튼
        {
            SetSoul(999999);
        }
    }

    void OnCharacterSoulSale(RCommon.CharacterSoulSaleNotify notify)
    {
        // A failed notify leaves the popup open at its current count.
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            this.Out();
        }
    }

    #endregion
}
