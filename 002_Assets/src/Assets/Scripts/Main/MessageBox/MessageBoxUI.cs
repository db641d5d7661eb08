/*
 * Shows message boxes, timed notices and alerts one at a time. Each Open call wraps its arguments
 * in a MessageBoxInfo, enqueues it and calls UpdateMessageBox, which dequeues only while no box is
 * marked as playing. Panels are fetched lazily from PopupUI, and their getters hook each panel's
 * eventStopPanel to OnStopPanel. OnStopPanel clears the playing flag and pulls the next entry, so
 * the queue drains in order as each box closes. OpenMessageAlert skips both the queue and the
 * flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessageBoxUI : MonoSingleton<MessageBoxUI> {

    /// <summary>
    /// Request record whose msgType, set by the chosen constructor, picks the panel in
    /// PlayMessageBox. Fields a kind does not use stay empty, and showTime is -1 except for short
    /// notices.
    /// </summary>
    private struct MessageBoxInfo 
    {		
        public string head;
        public string text;
        public float showTime;
        public string cashTypeSpriteName;
        public string myCash;
        public PanelPopupMsgBox.BtnType btnType;
	    public CommonDefine.Message_Type msgType;
        public System.Action onOk;
	    public System.Action onCancel;
		
	    /// <summary>
	    /// Plain text box with the Ok button; onOk and onCancel later become the panel's result
	    /// callbacks.
	    /// </summary>
	    public MessageBoxInfo(string _text , System.Action _onOk , System.Action _onCancel) 
        {
		    head = string.Empty;
		    text = _text;
            onOk = _onOk;
            onCancel = _onCancel;
            showTime = -1.0f;
            cashTypeSpriteName = string.Empty;
            myCash = string.Empty;
            btnType = PanelPopupMsgBox.BtnType.Ok;
            msgType = CommonDefine.Message_Type.MessageBox;
	    }
        /// <summary>
        /// Timed short notice with no buttons or callbacks; showTime is passed on to the notify
        /// panel.
        /// </summary>
        public MessageBoxInfo(string _text, float _showTime)
        {
            head = string.Empty;
            text = _text;
            onOk = null;
            onCancel = null;
            showTime = _showTime;
            cashTypeSpriteName = string.Empty;
            myCash = string.Empty;
            btnType = PanelPopupMsgBox.BtnType.None;
            msgType = CommonDefine.Message_Type.NotifyBox;
        }
        /// <summary>
        /// Box with a heading and buttons chosen by the caller.
        /// </summary>
        public MessageBoxInfo(string _head , string _text , PanelPopupMsgBox.BtnType _btnType , System.Action _onOk , System.Action _onCancel) 
        {
		    head = _head;
		    text = _text;
            onOk = _onOk;
            onCancel = _onCancel;
            showTime = -1.0f;
            cashTypeSpriteName = string.Empty;
            myCash = string.Empty;
            btnType = _btnType;
            msgType = CommonDefine.Message_Type.HeadMessageBox;
	    }
	    /// <summary>
	    /// Text-only alert; PlayMessageBox shows it directly on the alert panel.
	    /// </summary>
	    public MessageBoxInfo(string _text) 
        {
		    head = string.Empty;
		    text = _text;
            onOk = null;
            onCancel = null;
            showTime = -1.0f;
            cashTypeSpriteName = string.Empty;
            myCash = string.Empty;
            btnType = PanelPopupMsgBox.BtnType.None;
            msgType = CommonDefine.Message_Type.Alert;
	    }

        /// <summary>
        /// Cost confirmation that also carries a currency sprite name and the player's cash string
        /// for display.
        /// </summary>
        public MessageBoxInfo(string _head, string _text, string _cashTypeSpriteName, string _myCash, PanelPopupMsgBox.BtnType _btnType, System.Action _onOk, System.Action _onCancel)
        {
            head = _head;
            text = _text;
            onOk = _onOk;
            onCancel = _onCancel;
            showTime = -1.0f;
            cashTypeSpriteName = _cashTypeSpriteName;
            myCash = _myCash;
            btnType = _btnType;
            msgType = CommonDefine.Message_Type.CostAlert;
        }
    }

    /// <summary>
    /// Pending requests in arrival order; only UpdateMessageBox takes from it.
    /// </summary>
    private Queue<MessageBoxInfo> m_qMessageBoxInfo = new Queue<MessageBoxInfo>();

    private PanelPopupMsgBox m_panelPopupMsgBoxText;
    private PanelPopupMsgBox m_panelPopupMsgBoxHeadText;
    private PanelPopupMsgBox m_panelPopupMsgBoxCost;
    private PanelPopupMsgBoxShortNotify m_panelPopupMsgBoxShortNotify;
    private PanelPopupMsgBoxAlert m_panelPopupMsgBoxAlert;

    /// <summary>
    /// True while a queued box is on screen. PlayMessageBox sets it and only OnStopPanel clears it.
    /// </summary>
    private bool m_isPlaying = false;

    protected override void OnAwake()
    {      
    }

    public void OpenMessageBox(string text ,System.Action onOk = null, System.Action onCancel = null)
    {
        m_qMessageBoxInfo.Enqueue(new MessageBoxInfo(text , onOk , onCancel));
        UpdateMessageBox();
    }

    public void OpenMessageBox(string head , string text , PanelPopupMsgBox.BtnType btnType, System.Action onOk = null, System.Action onCancel = null) 
    {
        m_qMessageBoxInfo.Enqueue(new MessageBoxInfo(head, text, btnType, onOk, onCancel));
        UpdateMessageBox();
    }
    public void OpenMessageBox(string head, string text, string cashTypeSpriteName ,string myCash ,PanelPopupMsgBox.BtnType btnType, System.Action onOk, System.Action onCancel = null)
    {
        m_qMessageBoxInfo.Enqueue(new MessageBoxInfo(head, text, cashTypeSpriteName , myCash , btnType, onOk, onCancel));
        UpdateMessageBox();
    }

    /// <summary>
    /// The notice waits its turn in the same queue as the dialog boxes.
    /// </summary>
    public void OpenShortNotify(string text , float showTime = 2f) {
        m_qMessageBoxInfo.Enqueue(new MessageBoxInfo(text, showTime));
        UpdateMessageBox();
    }


    /// <summary>
    /// Bypasses the queue and m_isPlaying, so an alert can appear over a box that is already
    /// showing, and it neither blocks nor advances the queue.
    /// </summary>
    public void OpenMessageAlert(string text) 
    {
        PlayMessageBox(new MessageBoxInfo(text));
    }

    /// <summary>
    /// The Ok callback changes to the target scene, so dismissing the box leaves the current scene.
    /// </summary>
    public void OpenNetErrorMessageBox(string text, CommonDefine.Scene target) 
    {
        OpenMessageBox(text, () =>
        {
            SceneManager.Instance.ChangeScene(target);
        });
    }

    /// <summary>
    /// Branches on msgType. The three dialog kinds share the tail that sets the result callbacks
    /// and plays the popup through UIPopupPanelManager. The notice and alert branches call In on
    /// their own panels and return early, so no callbacks are wired for them. The notice branch
    /// still sets m_isPlaying, which leaves the notice panel's eventStopPanel to free the queue.
    /// </summary>
    private void PlayMessageBox(MessageBoxInfo info)
    {
        PanelPopupMsgBox popup = null;
        if (info.msgType == CommonDefine.Message_Type.MessageBox)
        {
            popup = PanelPopupMsgBoxTextObject;
            popup.SetData(info.text);
        }
        else if (info.msgType == CommonDefine.Message_Type.HeadMessageBox)
        {
            popup = PanelPopupMsgBoxHeadTextObject;
            popup.SetData(info.head, info.text, info.btnType);
        }
        else if (info.msgType == CommonDefine.Message_Type.CostAlert)
        {
            popup = PanelPopupMsgBoxCostObject;
            popup.SetData(info.head, info.text, info.cashTypeSpriteName , info.myCash, info.btnType);
        }
        else if (info.msgType == CommonDefine.Message_Type.NotifyBox) 
        {
            m_isPlaying = true;
            PanelPopupMsgBoxShortNotifyObject.SetData(info.text, info.showTime);
            PanelPopupMsgBoxShortNotifyObject.In();
            return;
        }
        else if (info.msgType == CommonDefine.Message_Type.Alert) {
            PanelPopupMsgBoxAlertObject.SetData(info.text);
            PanelPopupMsgBoxAlertObject.In();
            return;
        }

        // Only the three dialog kinds reach this point, so popup has been assigned.
        popup.eventResultOk = info.onOk;
        popup.eventResultCancel = info.onCancel;
        UIPopupPanelManager.PlayPopup(popup);
        m_isPlaying = true;
    }

    private void AddQueue() 
    {
        
    }

    private void NextQueue() 
    {
        
    }

    /// <summary>
    /// Example: with a box showing, two more OpenMessageBox calls only enqueue. When the first box
    /// closes, OnStopPanel shows the second, and the third follows on the next close.
    /// </summary>
    private void UpdateMessageBox()
    {
        if (m_isPlaying == false)
        {
            if (m_qMessageBoxInfo.Count > 0)
            {
                PlayMessageBox(m_qMessageBoxInfo.Dequeue());
            }
        }
    }

    /// <summary>
    /// Lazy getter: the first access looks the panel up by name and hooks eventStopPanel once, and
    /// later calls return the cached instance. The getters below follow the same pattern.
    /// </summary>
    private PanelPopupMsgBox PanelPopupMsgBoxTextObject
    {
        get
        {
            if (m_panelPopupMsgBoxText == null)
            {
                m_panelPopupMsgBoxText = PopupUI.Instance.GetPanel<PanelPopupMsgBox>("PanelPopupMsgBoxText");
                m_panelPopupMsgBoxText.eventStopPanel = OnStopPanel;
            }
            return m_panelPopupMsgBoxText;
        }
    }

    private PanelPopupMsgBox PanelPopupMsgBoxHeadTextObject
    {
        get
        {
            if (m_panelPopupMsgBoxHeadText == null)
            {
                m_panelPopupMsgBoxHeadText = PopupUI.Instance.GetPanel<PanelPopupMsgBox>("PanelPopupMsgBoxHeadText");
                m_panelPopupMsgBoxHeadText.eventStopPanel = OnStopPanel;
            }
            return m_panelPopupMsgBoxHeadText;
        }
    }

    private PanelPopupMsgBoxShortNotify PanelPopupMsgBoxShortNotifyObject
    {
        get
        {
            if (m_panelPopupMsgBoxShortNotify == null)
            {
                m_panelPopupMsgBoxShortNotify = PopupUI.Instance.GetPanel<PanelPopupMsgBoxShortNotify>("PanelPopupMsgBoxShortNotify");
                m_panelPopupMsgBoxShortNotify.eventStopPanel = OnStopPanel;
            }
            return m_panelPopupMsgBoxShortNotify;
        }
    }

    /// <summary>
    /// Unlike the other getters this one is public, so outside callers share the same cached panel
    /// and its OnStopPanel hook.
    /// </summary>
    public PanelPopupMsgBox PanelPopupMsgBoxCostObject
    {
        get
        {
            if (m_panelPopupMsgBoxCost == null)
            {
                m_panelPopupMsgBoxCost = PopupUI.Instance.GetPanel<PanelPopupMsgBox>("PanelPopupMsgBoxCost");
                m_panelPopupMsgBoxCost.eventStopPanel = OnStopPanel;
            }
            return m_panelPopupMsgBoxCost;
        }
    }

    /// <summary>
    /// Does not hook eventStopPanel, so closing an alert leaves m_isPlaying and the queue
    /// untouched.
    /// </summary>
    private PanelPopupMsgBoxAlert PanelPopupMsgBoxAlertObject {
        get {
            if (m_panelPopupMsgBoxAlert == null) {
                m_panelPopupMsgBoxAlert = PopupUI.Instance.GetPanel<PanelPopupMsgBoxAlert>("PanelPopupMsgBoxAlert");
            }
            return m_panelPopupMsgBoxAlert;
        }
    }

    /// <summary>
    /// The flag is cleared before UpdateMessageBox runs; otherwise the next entry would stay
    /// queued.
    /// </summary>
    private void OnStopPanel() 
    {
        m_isPlaying = false;
        UpdateMessageBox();
    }

}
