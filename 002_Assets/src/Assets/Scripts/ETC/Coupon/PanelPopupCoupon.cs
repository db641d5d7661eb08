/*
 * Shows a coupon-entry popup: the typed key is checked for length and echoed back in four
 * 4-character groups, and the OK button sends the stored key to the server. The server's reply
 * comes back through OnCouponRegister, which was registered in OnIn. That handler lifts the touch
 * block raised on OK and, on success, shows a message box that closes the popup.
 */
using UnityEngine;

public class PanelPopupCoupon : UIPopupPanel
{
    public GameObject btnClose;
    public GameObject btnOk;

    public UIInput inputKey;

    public UILabel labelHead;
    public UILabel labelMsg;
    public UILabel labelCouponNum1;
    public UILabel labelCouponNum2;
    public UILabel labelCouponNum3;
    public UILabel labelCouponNum4;

    /// <summary>
    /// Key sent by the OK button. Only SetCouponInput sets it and SetData resets it to empty, so
    /// after OnIn it stays empty until SetCouponInput runs.
    /// </summary>
    private string m_CouponNumber;

    private void Awake()
    {
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnOk).onClick = OnClickFunction;
    }

    protected override void OnIn(bool isFirstCall)
    {
        // The response handler is registered before any request can be sent from this panel.
        ActionHandlerObject.AddEvent_CouponRegister(OnCouponRegister);
        SetData();
        // Runs after SetData, so the four group labels are also blanked and the input is cleared a
        // second time.
        Init();
    }

    private void Init()
    {
        labelCouponNum1.text = string.Empty;
        labelCouponNum2.text = string.Empty;
        labelCouponNum3.text = string.Empty;
        labelCouponNum4.text = string.Empty;
        inputKey.value = string.Empty;
    }

    public void SetCouponInput()
    {
        // Stored before the length check, so a rejected entry is still the value OK would send.
        m_CouponNumber = inputKey.value;

        char[] separate = m_CouponNumber.ToCharArray();

        if (separate.Length != 16)
        {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupCoupon_ERROR1"), null, null);
            return;
        }
        else
        {
            // Splits the 16 characters into four groups, e.g. "1234567890ABCDEF" gives "1234",
            // "5678", "90AB", "CDEF".
            labelCouponNum1.text = separate[0].ToString() + separate[1].ToString() + separate[2].ToString() + separate[3].ToString();
            labelCouponNum2.text = separate[4].ToString() + separate[5].ToString() + separate[6].ToString() + separate[7].ToString();
            labelCouponNum3.text = separate[8].ToString() + separate[9].ToString() + separate[10].ToString() + separate[11].ToString();
            labelCouponNum4.text = separate[12].ToString() + separate[13].ToString() + separate[14].ToString() + separate[15].ToString();
        }
    }

    private void SetData()
    {
        labelHead.text = Localization.Get("PanelPopupCoupon_Head");
        labelMsg.text = Localization.Get("PanelPopupCoupon_Msg");
        m_CouponNumber = string.Empty;
        inputKey.value = string.Empty;
    }

    private void OnClickFunction(GameObject go)
    {
        if (go == btnClose)
        {
            Out();
        }
        else if (go == btnOk)
        {
            MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
            // Touch input stays blocked until OnCouponRegister receives the reply.
            MonoSingleton<RWebSocketClientManager>.Instance.Request_CouponRegister(m_CouponNumber);
        }
    }

    void OnCouponRegister(RCommon.CouponRegisterNotify notify)
    {
        // Stopped before the success check, so input is unblocked on a failed reply too.
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            // Passing Out as the callback closes the popup once the success message is dismissed.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupCoupon_Success"), Out, null);
        }
    }
}
