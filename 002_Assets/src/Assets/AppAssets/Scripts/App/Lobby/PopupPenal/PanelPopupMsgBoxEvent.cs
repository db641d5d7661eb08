/*
 * Shows a single purchasable offer. SetData stores the buy id, fills the cost widget and loads the
 * "_L" variant of the image; a buy click passes that id to eventResultOk and closes the panel.
 * Close shuts the panel at once, or first asks for confirmation when the today flag was set; the
 * rule button opens an external web page.
 */
using UnityEngine;
using System;

public class PanelPopupMsgBoxEvent : UIPopupPanel
{
    /// <summary>
    /// Suffix appended to imageAsset before the store lookup, so "banner" is requested as
    /// "banner_L".
    /// </summary>
    private const string m_bigSize = "_L";

    [SerializeField]
    public GameObject btnClose;

    [SerializeField]
    public GameObject btnBuy;

    [SerializeField]
    public GameObject btnRule;

    [SerializeField]
    public UIObjectMoney moneyCost;
    [SerializeField]
    public UITexture textureImage;

    public System.Action<int> eventResultOk;

    /// <summary>
    /// OnOut resets this, so SetIsTodayFlgPopup must be called again each time the close
    /// confirmation is wanted.
    /// </summary>
    private bool IsTodayFlg;
    private int m_buyId;


    void Awake()
    {
        // Buttons left unassigned in the inspector are skipped. All three share one handler, which
        // tells them apart by reference.
        if (btnBuy != null) UIEventListener.Get(btnBuy).onClick = OnClickFunction;
        if (btnClose != null) UIEventListener.Get(btnClose).onClick = OnClickFunction;
        if (btnRule != null) UIEventListener.Get(btnRule).onClick = OnClickFunction;
    }

    public void SetData(int buyId, string text, string imageAsset, int cost, CommonDefine.MoneyType moneytype)
    {
        m_buyId = buyId;

        moneyCost.SetData(moneytype, cost);
        textureImage.mainTexture = MonoSingleton<ResourceManager>.Instance.GetStore(imageAsset + m_bigSize);
    }

    protected override void OnOut()
    {
        IsTodayFlg = false;
    }

    void Ok()
    {
        Utility.SafeInvoke(eventResultOk, m_buyId);
        Out();
    }

    void OnClickFunction(GameObject go)
    {
        if (btnBuy == go)
        {
            Ok();
        }
        else if (go == btnClose)
        {
            if(IsTodayFlg)
            {
                MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(string.Empty, Localization.Get("MessageBox_HotDealClose"), PanelPopupMsgBox.BtnType.OkCancel, () =>
                {
                    Out();
                });
            }
            else
            {
                Out();
            }
   
        }

        else if (go == btnRule)
        {
            Application.OpenURL("http://games.example/High5/subscription_withdrawal.html");
        }
    }

    public void SetIsTodayFlgPopup(bool isToday)
    {
        IsTodayFlg = isToday;
    }
}
