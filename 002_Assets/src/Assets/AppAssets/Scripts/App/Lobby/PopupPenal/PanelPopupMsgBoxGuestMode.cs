/*
 * Login-choice popup with two modes, chosen through IsLogInMode before the panel opens. When it is
 * false, the option group is shown and its labels are localized; when it is true, the change-mode
 * group is shown instead. Either guest button, or either of the other two buttons, closes the
 * panel and then raises the load event in login mode or the mode event otherwise.
 */
using UnityEngine;
using System;

public class PanelPopupMsgBoxGuestMode : UIPopupPanel
{
    [SerializeField]
    public GameObject btnGuest;
    [SerializeField]
    public UILabel labelbtnGuest;
    [SerializeField]
    public GameObject btnKaKao;
    [SerializeField]
    public UILabel labelbtnKaKao;


    [SerializeField]
    public GameObject btnGuestLoad;
    [SerializeField]
    public GameObject btnKaKaoLoad;
    [SerializeField]
    public UILabel labelTitle;
    [SerializeField]
    public UILabel labelData1;
    [SerializeField]
    public UILabel labelData2;

    [SerializeField]
    public GameObject objOptionGuestMode;
    [SerializeField]
    public GameObject objChangeMode;

    public Action eventGuestMode;
    public Action eventKaKaoMode;

    public Action eventGuestLoad;
    public Action eventKaKaoLoad;

   
    private bool IsloginMode;
    

    void Awake()
    {
        UIEventListener.Get(btnGuest).onClick = OnClickFunction;
        UIEventListener.Get(btnKaKao).onClick = OnClickFunction;

        UIEventListener.Get(btnGuestLoad).onClick = OnClickFunction;
        UIEventListener.Get(btnKaKaoLoad).onClick = OnClickFunction;

    }

    protected override void OnIn(bool isFirstCall)
    {
        // Labels are only set in the non-login branch; the change-mode group keeps the texts it
        // already has.
        if (IsloginMode)
        {
            objOptionGuestMode.SetActive(false);
            objChangeMode.SetActive(true);
        }
        else
        {
            objOptionGuestMode.SetActive(true);
            objChangeMode.SetActive(false);

            labelbtnGuest.text = Localization.Get("PanelPopupMsgBoxGuestMode_btnGuest");
            labelbtnKaKao.text = Localization.Get("PanelPopupMsgBoxGuestMode_btnKaKao");

            labelTitle.text = Localization.Get("PanelPopupMsgBoxGuestMode_Title");
            labelData1.text = Localization.Get("PanelPopupMsgBoxGuestMode_Data1");
            labelData2.text = Localization.Get("PanelPopupMsgBoxGuestMode_Data2");

        }       
    }

   
    void OnClickFunction(GameObject go)
    {
        // The two buttons are matched as a pair, so IsloginMode decides which event is raised, not
        // which of the two buttons was clicked.
        if (btnGuest == go || btnGuestLoad == go)
        {
            // Out runs before the callback, so anything the handler opens comes after this panel
            // has started to close.
            Out();
            if (IsloginMode)
            {
                Utility.SafeInvoke(eventGuestLoad);
            }
            else
            {
                Utility.SafeInvoke(eventGuestMode);
            }
        }
        else if (btnKaKao == go || btnKaKaoLoad == go )
        {
            Out();
            if (IsloginMode)
            {
                Utility.SafeInvoke(eventKaKaoLoad);
            }
            else
            {
                Utility.SafeInvoke(eventKaKaoMode);
            }
        }
    }

    /// <summary>
    /// Write-only. OnIn reads it, so it must be set before the panel is brought in.
    /// </summary>
    public bool IsLogInMode { set { IsloginMode = value;} }
}
