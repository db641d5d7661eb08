/*
 * Shows a TnkAd interstitial behind a manual touch block and hands the result to the ShowTnkAd
 * callback when the ad closes or fails. NextStep invokes the callback once, clears it and lifts
 * the block. After any close or failure misFailed stays true, so later calls skip the ad and
 * report true at once.
 */
using UnityEngine;
using TnkAd;

public class TnkHandler : CustomEventHandler
{
    bool misFailed = false;
    System.Action<bool> mEventNext;

    public override void onClose(int type)
    {
        misFailed = true;
        // The callback gets false only for close type 1.
        NextStep(type != 1);
    }

    public override void onFailure(int errCode)
    {
        misFailed = true;
        if (mEventNext != null)
        {
            NextStep(true);
        }
    }

    void NextStep(bool link)
    {
        Utility.SafeInvoke(mEventNext, link);
        mEventNext = null;
        MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
    }

    public void ShowTnkAd(System.Action<bool> action)
    {
        mEventNext = action;
        if (!misFailed)
        {
            MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
            TnkAd.Plugin.Instance.showInterstitialAd();
        }
        else
        {
            NextStep(true);
        }
    }
}
