/*
 * Runs the options popup. It shows the account id, name and app version, and turns button clicks
 * into setting changes, external pages, sub-popups or the two-step account withdrawal. Awake sends
 * every registered button to the single OnClickFunction dispatcher, which acts on the clicked
 * object and then calls RefreshOption so the buttons match what LocalData now holds. OnIn
 * subscribes to the sign-out notification and fills the labels through SetData. Withdrawal chains
 * two confirmation boxes, a native unregister, a server sign-out request and, on a successful
 * notify, a reset to the Initialize scene.
 */
using UnityEngine;

public class PanelPopupOption : UIPopupPanel
{
    /// <summary>
    /// Holds the id chosen in SetData; btnCopy copies whatever text this label shows.
    /// </summary>
    public UILabel labelKakaoUID;
    public UILabel labelMode;
    public UILabel labelVersion;
    public UILabel labelName;

    public GameObject btnSetting;
    public GameObject btnKaKaoLogOut;
    public GameObject btnCopy;
    public GameObject btnSecession;
    public GameObject bntGuestLogOut;
    public GameObject btnClose;
   
    
    /// <summary>
    /// Each boolean setting is drawn as an On/Off pair with one button active. The visible button
    /// shows the current state, and clicking it switches to the opposite value.
    /// </summary>
    public GameObject btnOnBgm;
    public GameObject btnOffBgm;

    public GameObject btnOnMyProfileImage;
    public GameObject btnOffMyProfileImage;

    public GameObject btnOnLowDeviceMode;
    public GameObject btnOffLowDeviceMode;

    public GameObject objProfileImage;

    public GameObject btnInquiry;
    public GameObject btnAgreement1;
    public GameObject btnAgreement2;
    public GameObject btnCommunity;
    public GameObject btnCoupon;

    /// <summary>
    /// Each rotation mode has a button and an "On" marker. The saved mode shows its marker and
    /// hides its button, so only the other two modes can be clicked.
    /// </summary>
    [SerializeField]
    private GameObject btnRotLeft;

    [SerializeField]
    private GameObject btnRotRight;

    [SerializeField]
    private GameObject btnRotAuto;

    [SerializeField]
    private GameObject objRotLeftOn;

    [SerializeField]
    private GameObject objRotRightOn;

    [SerializeField]
    private GameObject objRotAutoOn;


    /// <summary>
    /// Registration happens once, before the panel is shown. Every button shares OnClickFunction,
    /// so a button added here also needs a branch there; otherwise its click only triggers a
    /// refresh.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(btnKaKaoLogOut).onClick = OnClickFunction;
        UIEventListener.Get(btnSecession).onClick = OnClickFunction;
        
        UIEventListener.Get(btnClose).onClick = OnClickFunction;
        
        UIEventListener.Get(btnOnBgm).onClick = OnClickFunction;
        UIEventListener.Get(btnOffBgm).onClick = OnClickFunction;
        
        UIEventListener.Get(btnOnMyProfileImage).onClick = OnClickFunction;
        UIEventListener.Get(btnOffMyProfileImage).onClick = OnClickFunction;

        UIEventListener.Get(btnCopy).onClick = OnClickFunction;

        

        UIEventListener.Get(btnAgreement1).onClick = OnClickFunction;
        UIEventListener.Get(btnAgreement2).onClick = OnClickFunction;
        UIEventListener.Get(btnCommunity).onClick = OnClickFunction;
        UIEventListener.Get(btnCoupon).onClick = OnClickFunction;
        UIEventListener.Get(btnInquiry).onClick = OnClickFunction;


        UIEventListener.Get(btnOnLowDeviceMode).onClick = OnClickFunction;
        UIEventListener.Get(btnOffLowDeviceMode).onClick = OnClickFunction;

        UIEventListener.Get(btnRotLeft).onClick = OnClickFunction;
        UIEventListener.Get(btnRotRight).onClick = OnClickFunction;
        UIEventListener.Get(btnRotAuto).onClick = OnClickFunction;

        UIEventListener.Get(btnSetting).onClick = OnClickFunction;
    }

    /// <summary>
    /// isFirstCall is ignored, so the sign-out handler is added and the data reloaded on every
    /// entry.
    /// </summary>
    protected override void OnIn(bool isFirstCall)
    {
        ActionHandlerObject.AddEvent_UserSignOut(OnUserSignOut);
        SetData();
    }

    void SetData()
    {
        objProfileImage.SetActive(true);
        labelMode.text = Localization.Get("PanelPopupOptionModeKaKao");

        // Uses the main player's profile id when that object exists, otherwise the account's own
        // ProfileID.
        if (Singleton<AccountManager>.Instance.GetkakaoMainPlayer != null)
            labelKakaoUID.text = Singleton<AccountManager>.Instance.GetkakaoMainPlayer.KakaoProfileID;
        else
            labelKakaoUID.text = Singleton<AccountManager>.Instance.ProfileID;

        labelName.text = Singleton<AccountManager>.Instance.NickName;
        // The version text comes from the native layer's bundle version, not from Unity settings.
        labelVersion.text = GalnevexNative.getBundleVersion();


        // Ends by syncing the buttons, the same step OnClickFunction repeats after every click.
        RefreshOption();
    }

    /// <summary>
    /// Reads each value back from LocalData on every call rather than caching it, so the view shows
    /// whatever OptionManager last saved. For a boolean setting, true shows the On button and false
    /// shows the Off button.
    /// </summary>
    void RefreshOption()
    {
        btnOnBgm.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.BgmOnOff));
        btnOffBgm.SetActive(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.BgmOnOff));

        btnOnMyProfileImage.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.AccountProfileOnOff));
        btnOffMyProfileImage.SetActive(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.AccountProfileOnOff));

        btnOnMyProfileImage.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.AccountProfileOnOff));
        btnOffMyProfileImage.SetActive(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.AccountProfileOnOff));

        btnOnLowDeviceMode.SetActive(Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.LowDeviceMode));
        btnOffLowDeviceMode.SetActive(!Singleton<LocalData>.Instance.LoadBool(LocalData.DataType.LowDeviceMode));


        // The stored int is cast straight to RotationType, with 0 as the default when nothing is
        // saved. A value that matches none of the three modes would show all three buttons and no
        // marker.
        OptionManager.RotationType rotType = (OptionManager.RotationType)Singleton<LocalData>.Instance.LoadInt(LocalData.DataType.ScreenRotateType, 0);

        objRotAutoOn.SetActive(rotType == OptionManager.RotationType.Auto);
        // The button reads the marker just set, so this line must follow the marker's SetActive.
        // For example, a saved Auto shows objRotAutoOn and hides btnRotAuto.
        btnRotAuto.SetActive(!objRotAutoOn.activeSelf);

        objRotLeftOn.SetActive(rotType == OptionManager.RotationType.LandscapeLeft);
        btnRotLeft.SetActive(!objRotLeftOn.activeSelf);


        objRotRightOn.SetActive(rotType == OptionManager.RotationType.LandscapeRight);
        btnRotRight.SetActive(!objRotRightOn.activeSelf);


        // Logout and withdrawal are offered in every login mode, and the guest logout button is
        // hidden in every login mode.
        btnKaKaoLogOut.SetActive(true);
        btnSecession.SetActive(true);
        bntGuestLogOut.SetActive(false);
    }

    /// <summary>
    /// Runs only as the OK callback of the logout confirmation box; Cancel passes null and does
    /// nothing.
    /// </summary>
    void KaKaoLogOut()
    {
        Singleton<KaKaoManager>.Instance.KaKaoLogOut();
    }

    /// <summary>
    /// Only a notify that the client manager reports as successful clears state and moves to the
    /// Initialize scene; any other notify is ignored here.
    /// </summary>
    private void OnUserSignOut(RCommon.UserSignOutNotify notify)
    {
        if (MonoSingleton<RWebSocketClientManager>.Instance.IsSuccessNotify(notify))
        {
            Singleton<KaKaoManager>.Instance.ClearAll(CommonDefine.Scene.Initialize, false);
        }
    }

    /// <summary>
    /// Sends a settings refresh request to the server after the profile-image flag has been saved.
    /// </summary>
    void ReqPushProfileChange()
    {
        MonoSingleton<RWebSocketClientManager>.Instance.Request_RefreshSetting();
    }

    /// <summary>
    /// Success callback of the native unregister in ExitKaKao. It asks the server to sign the user
    /// out, and the resulting notify reaches OnUserSignOut.
    /// </summary>
    void OnDeleteComplete()
    {
        MonoSingleton<RWebSocketClientManager>.Instance.Request_UserSignOut();
    }

    /// <summary>
    /// Compares the clicked object with each button field in turn and acts on the first match. An
    /// unmatched object gets only the final refresh.
    /// </summary>
    void OnClickFunction(GameObject go)
    {
        if (go == btnKaKaoLogOut)
        {
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("PanelPopupOption_KAKAO_LogOut_Title")
                            , Localization.Get("PanelPopupOption_KAKAO_LogOut_Data"), PanelPopupMsgBox.BtnType.OkCancel, KaKaoLogOut, null);
        }
        else if (go == btnClose)
        {
            Out();
        }
        else if(go == btnOffBgm)
        {
            // The Off button is visible while music is off, so clicking it turns music on at
            // volume 1. The next branch turns it off with volume 0.
            Singleton<OptionManager>.Instance.SetBgmOnOff(true, 1f);
        }
        else if (go == btnOnBgm)
        {
            Singleton<OptionManager>.Instance.SetBgmOnOff(false, 0f);
        }
        else if (go == btnOnMyProfileImage)
        {

            // The new profile-image flag is saved first and then reported to the server.
            Singleton<OptionManager>.Instance.SetAccountProfileImage(false);
            ReqPushProfileChange();

        }
        else if (go == btnOffMyProfileImage)
        {
            Singleton<OptionManager>.Instance.SetAccountProfileImage(true);
            ReqPushProfileChange();
        }
        else if (go == btnOnLowDeviceMode)
        {
            Singleton<OptionManager>.Instance.SetLowDeviceMode(false);
        }
        else if (go == btnOffLowDeviceMode)
        {
            Singleton<OptionManager>.Instance.SetLowDeviceMode(true);
        }
        else if (go == btnRotAuto)
        {
            Singleton<OptionManager>.Instance.SetScreenRotation(OptionManager.RotationType.Auto);
        }
        else if (go == btnRotLeft)
        {
            Singleton<OptionManager>.Instance.SetScreenRotation(OptionManager.RotationType.LandscapeLeft);
            
        }
        else if (go == btnRotRight)
        {
            Singleton<OptionManager>.Instance.SetScreenRotation(OptionManager.RotationType.LandscapeRight);
            
        }
        else if (go == btnCopy)
        {
            GalnevexNative.copyClipboard(labelKakaoUID.text);
            // Shows a one-second notice after the copy.
            MonoSingleton<MessageBoxUI>.Instance.OpenShortNotify(Localization.Get("Copied_ID"), 1f);
        }
        else if(go == btnAgreement1)
        {
            Application.OpenURL("http://community.example/3");
        }
        else if (go == btnAgreement2)
        {
            Application.OpenURL("http://community.example/4");
        }
        else if (go == btnCommunity)
        {
            Application.OpenURL("http://community.example");
        }
        else if (go == btnCoupon)
        {
            // Fetches the coupon panel by name from PopupUI and plays it as a popup.
            PanelPopupCoupon panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupCoupon>("PanelPopupCoupon");
            UIPopupPanelManager.PlayPopup(panel);
        }
        else if (go == btnInquiry)
        {
            Application.OpenURL("https://support.example/hc/ko/requests/new");
        }
        else if (go == btnSecession)
        {
            // First of two confirmations. OK moves on to SecessionRealCheck, and Cancel ends the
            // flow.
            MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessgeBox_withdrawal_Title")
                            , Localization.Get("MessgeBox_withdrawal_Data1"), PanelPopupMsgBox.BtnType.OkCancel, SecessionRealCheck, null);

        }
        else if (go == btnSetting)
        {
            PanelPopupOptionAlarm panel = MonoSingleton<PopupUI>.Instance.GetPanel<PanelPopupOptionAlarm>("PanelPopupOptionAlarm");
            UIPopupPanelManager.PlayPopup(panel);
        }

        // Runs after every branch, including Close and the branches that only open a page or
        // popup. For message boxes it runs before the user answers.
        RefreshOption();
    }

    /// <summary>
    /// Second confirmation. Only OK here reaches ExitKaKao and the native unregister.
    /// </summary>
    void SecessionRealCheck()
    {
        MonoSingleton<MessageBoxUI>.Instance.OpenMessageBox(Localization.Get("MessgeBox_withdrawal_Title")
                        , Localization.Get("MessgeBox_withdrawal_Data2"), PanelPopupMsgBox.BtnType.OkCancel, ExitKaKao, null);
    }


    /// <summary>
    /// On success OnDeleteComplete continues the chain; on failure the shared KaKaoError handler is
    /// called.
    /// </summary>
    void ExitKaKao()
    {
        KakaoNativeExtension.Instance.Unregister(OnDeleteComplete, KaKaoManager.KaKaoError);
    }
}
