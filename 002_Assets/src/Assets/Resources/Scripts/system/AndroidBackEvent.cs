/*
 * In the Mainmenu scene, the Escape key (the Android back button) either closes a visible Tnk
 * interstitial ad or opens a native quit confirmation. The dialog's answer comes back to
 * OnAlertMessageReturn, and only the OK button quits the application.
 */
using UnityEngine;

using static Utility;


public class AndroidBackEvent : MonoSingleton<AndroidBackEvent>
{
    bool isQuitMessage = false;

    void Update () 
	{
        if (Application.loadedLevelName != "Mainmenu")
            return;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (TnkAd.Plugin.Instance.isInterstitialAdVisible())
            {
                TnkAd.Plugin.Instance.onBackPressed();
            }
            else
            {
                string[] strButtons = { Localization.Get("MessageBox_Quit_OkButtonName"), Localization.Get("MessageBox_Quit_CancelButtonName") };

                // The reply is sent to this object by its name and the method name string, so
                // renaming either breaks the callback.
                PnixNative.alertMessageBox(gameObject.name, "OnAlertMessageReturn", Localization.Get("MessageBox_Quit"), strButtons);
            }
        }
	}

    void OnAlertMessageReturn(string _buttonName)
    {
        // The answer is matched on localized button text, so it must use the same Localization key
        // that built the buttons.
        if (_buttonName == Localization.Get("MessageBox_Quit_OkButtonName"))
            Application.Quit();
    }
}
