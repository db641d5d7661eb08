/*
 * Runs the notification settings popup that the options panel opens. It covers game alarm, push,
 * night push and message blocking, each shown as an On/Off button pair. Clicks go through
 * OnClickFunction, which flips the stored value through OptionManager and then re-reads LocalData
 * in RefreshOption. The message setting opens a native dialog instead, blocks touches meanwhile,
 * and updates from the native local user afterward. Push choices are sent out only when the panel
 * is closed or saved, through ReqPushSet.
 */
using UnityEngine;
using BraveRix;

public class PanelPopupOptionAlarm : UIPopupPanel
{
    /// <summary>
    /// For this pair the Off button shows while KaKaoGameMessage is true, the reverse of the other
    /// pairs.
    /// </summary>
    public GameObject btnKaKaoMessageOn;
    public GameObject btnKaKaoMessageOff;

    public GameObject btnGameAlramOn;
    public GameObject btnGameAlramOff;

    public GameObject btnPushAlramOn;
    public GameObject btnPushAlramOff;

    public GameObject btnPushNightAlramOn;
    public GameObject btnPushNightAlramOff;

    public GameObject btnClose;
    public GameObject btnAgreement1;
    public GameObject btnAgreement2;
    public GameObject btnSaveSet;

    public UILabel labelKaKao;
    public UILabel labelGameAlram;
    public UILabel labelPush;
    public UILabel labelNightPush;
    public UILabel labelAgreementPush;   
    public UILabel labelAgreementPushNight;



    void Awake()
    {
        UIEventListener.Get(btnKaKaoMessageOn).onClick = OnClickFunction;
        UIEventListener.Get(btnKaKaoMessageOff).onClick = OnClickFunction;

        UIEventListener.Get(btnGameAlramOn).onClick = OnClickFunction;
        UIEventListener.Get(btnGameAlramOff).onClick = OnClickFunction;

        UIEventListener.Get(btnPushAlramOn).onClick = OnClickFunction;
        UIEventListener.Get(btnPushAlramOff).onClick = OnClickFunction;

        UIEventListener.Get(btnPushNightAlramOn).onClick = OnClickFunction;
        UIEventListener.Get(btnPushNightAlramOff).onClick = OnClickFunction;

        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        UIEventListener.Get(btnAgreement1).onClick = OnClickFunction;
        UIEventListener.Get(btnAgreement2).onClick = OnClickFunction;
        UIEventListener.Get(btnSaveSet).onClick = OnClickFunction;

    }

    /// <summary>
    /// Re-reads all toggles on every entry, so changes made elsewhere show up.
    /// </summary>
    protected override void OnIn(bool isFirstCall)
    {
        RefreshOption();
    }
    void lnitlabel()
    {
        labelKaKao.text = Localization.Get("PanelPopupOptionAlarm_KAKAO");
        labelGameAlram.text = Localization.Get("PanelPopupOptionAlarm_LocalPush");
        labelPush.text = Localization.Get("PanelPopupOptionAlarm_Push");
        labelNightPush.text = Localization.Get("PanelPopupOptionAlarm_NightPush");

        labelAgreementPush.text = Localization.Get("PanelPopupOptionAlarm_Agreement_Push_btn");     
        labelAgreementPushNight.text = Localization.Get("PanelPopupOptionAlarm_Agreement_Push_btn");
    }
    /// <summary>
    /// For the three push-type settings, true shows the On button and false shows the Off button.
    /// </summary>
    void RefreshOption()
    {

        btnPushAlramOn.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushOnOff));
        btnPushAlramOff.SetActive(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushOnOff));

        btnPushNightAlramOn.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushNightOnOff));
        btnPushNightAlramOff.SetActive(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushNightOnOff));

        btnGameAlramOn.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.LocalPush));
        btnGameAlramOff.SetActive(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.LocalPush));

        // 카카오 여부에따라 설정 켜기
        if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.KaKaoGameMessage))
        {
            // KaKaoGameMessage holds the blocked flag, so false (not blocked) shows the On button.
            btnKaKaoMessageOn.SetActive(true);
            btnKaKaoMessageOff.SetActive(false);
        }
        else
        {
            btnKaKaoMessageOff.SetActive(true);
            btnKaKaoMessageOn.SetActive(false);
        }
    }

    /// <summary>
    /// Both buttons of a pair share one branch and flip the saved value, so either click gives the
    /// same result.
    /// </summary>
    void OnClickFunction(GameObject go)
    {

        if (go == btnKaKaoMessageOn || go == btnKaKaoMessageOff)
        {

            // Guest accounts get no dialog, and this early return also skips the final
            // RefreshOption.
            if(Singleton<AccountManager>.Instance.GameMode == RCommon.eLoginMode.GuestMode)
            {
                return;
            }

            // Touches stay blocked while the native dialog is open, until OnBlockMessageComplete
            // lifts the block.
            MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
            KakaoNativeExtension.Instance.ShowMessageBlockDialog(OnBlockMessageComplete, KaKaoManager.KaKaoError);


        }
        else if (go == btnGameAlramOn || go == btnGameAlramOff)
        {
            // For example, a saved true becomes SetLocalPush(false), and RefreshOption below then
            // shows the Off button.
            bool state = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.LocalPush);
            Singleton<OptionManager>.Instance.SetLocalPush(!state);
        }
        else if (go == btnPushNightAlramOn || go == btnPushNightAlramOff)
        {
            bool state = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushNightOnOff);
            Singleton<OptionManager>.Instance.SetPushNight(!state);
        }
        else if (go == btnClose)
        {
            // Close and Save behave the same way: the current push flags are sent before the panel
            // goes out.
            ReqPushSet();
            Out();
        }
        else if (go == btnAgreement1)
        {
            Application.OpenURL("http://community.example/3");
        }
        else if (go == btnAgreement2)
        {
            Application.OpenURL("http://community.example/3");
        }
        else if (go == btnPushAlramOn || go == btnPushAlramOff)
        {
            bool state = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushOnOff);
            Singleton<OptionManager>.Instance.SetPush(!state);
        }
        else if (go == btnSaveSet)
        {
            ReqPushSet();
            Out();
        }


        RefreshOption();
    }

    /// <summary>
    /// Copies the native messageBlocked flag into KaKaoGameMessage, redraws only the message pair,
    /// then stops the touch defence again.
    /// </summary>
    void OnLocalUser()
    {
        
        // 로컬 친구 메세지 차단
        Singleton<OptionManager>.Instance.SetKaKaoGameMessage(KakaoLocalUser.Instance.messageBlocked);

        if (!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.KaKaoGameMessage))
        {
            btnKaKaoMessageOn.SetActive(true);
            btnKaKaoMessageOff.SetActive(false);
        }
        else
        {
            btnKaKaoMessageOff.SetActive(true);
            btnKaKaoMessageOn.SetActive(false);
        }

        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
    }

    /// <summary>
    /// Lifts the touch block, then queries the native local user. Its success callback,
    /// OnLocalUser, applies the new block state.
    /// </summary>
    void OnBlockMessageComplete()
    {
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
        KakaoNativeExtension.Instance.LocalUser(OnLocalUser, KaKaoManager.KaKaoError);
    }


    void ReqPushSet()
    {
        // Missing entries default to true, so a flag that was never saved is sent as ON. For
        // example, push saved false and night push never saved sends OFF, ON.
        bool pushOnOff = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushOnOff, true);
        bool pushNightOnOff = Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.PushNightOnOff, true);
        GCMManager.PushOnOff((pushOnOff == true) ? ePushOnOff.ePushOnOff_ON : ePushOnOff.ePushOnOff_OFF, (pushNightOnOff == true) ? ePushOnOff.ePushOnOff_ON : ePushOnOff.ePushOnOff_OFF);

        // A settings refresh request follows the push call.
        MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshSetting();
    }

    

   
}
