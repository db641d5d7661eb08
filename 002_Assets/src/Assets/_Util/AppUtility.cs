/*
 * Asks a Java plugin, through Unity's JNI bridge with the current activity as context, whether the
 * app identified by the given string is installed, and returns the plugin's boolean answer.
 */
using UnityEngine;

public class AppUtility {

    public static bool IsAppInstalled(string checkAppString)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass utility = new AndroidJavaClass("com.pnixgames.plugins.Utility");
        return utility.CallStatic<bool>("IsAppInstalled", context, checkAppString);
    }
}
