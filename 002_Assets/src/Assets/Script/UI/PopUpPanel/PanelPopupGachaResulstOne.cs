/*
 * Shows a single purchased reward with either a centred OK button or an OK and buy-again pair with
 * a price. Before the panel opens, callers set the reward, button mode, cost and money type
 * through the write-only properties. OnIn then picks the buttons and fills the reward slot.
 */
using UnityEngine;
using RCommon;

public class PanelPopupGachaResulstOne : UIPopupPanel
{
    public enum btnType
    {
        None = -1,
        OK,
        ReBuy
    }

    public UILabel labelItemTitle;
    public GameObject btnOk;
    public GameObject btnBuy;
    public GameObject btnOkCenter;
    public UILabel labelBtnName;
    public UIObjectMoney uiobjMoney;
    public UIObjectSlotReward uiobjSlotReward;
    public System.Action eventReBuy;

    StoreItemReward m_storeItemReward;
    CommonDefine.MoneyType m_moneyType;
    int m_moneyCost;

    /// <summary>
    /// Stays None until SetReBuyState assigns it, and keeps its value across openings.
    /// </summary>
    btnType m_resultType = btnType.None;


    void Awake()
    {
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
        UIEventListener.Get(btnBuy).onClick = OnClickFunction;
        UIEventListener.Get(btnOkCenter).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        SetData();

        uiobjSlotReward.SetData(m_storeItemReward);
        
    }

    void SetData()
    {
        btnInit();

        // With None, all three buttons stay hidden, because btnInit has already turned them off.
        switch (m_resultType)
        {
            case btnType.OK: btnOkCenter.SetActive(true); break;
            case btnType.ReBuy:
                uiobjMoney.SetData(m_moneyType, m_moneyCost);
                btnOk.SetActive(true);
                btnBuy.SetActive(true);
                break;
        }     
    }

    void btnInit()
    {
        btnOkCenter.SetActive(false);
        btnOk.SetActive(false);
        btnBuy.SetActive(false);
    }

    void OnClickFunction(GameObject go)
    {
        if (go == btnOk || go == btnOkCenter)
        {
            Out();
        }
        else if (go == btnBuy)
        {
            // For buy-again the callback runs before Out, whereas the multi-reward gacha panel
            // closes first.
            Utility.SafeInvoke(eventReBuy);
            Out();
        }
    }

    public StoreItemReward SetStoreItemReward
    {
        set
        {
            m_storeItemReward = value;
        }
    }

    public btnType SetReBuyState
    {
        set
        {
            m_resultType = value;
        }
    }

    public int SetMoneyCost
    {
        set
        {
            m_moneyCost = value;
        }
    }

    public CommonDefine.MoneyType SetMoneyType
    {
        set
        {
            m_moneyType = value;
        }
    }
}
