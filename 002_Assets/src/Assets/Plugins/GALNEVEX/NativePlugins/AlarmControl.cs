/*
 * Schedules and cancels Android local notifications by calling a Java plugin singleton through
 * Unity's JNI bridge, with the current Unity activity as the context. Each method looks up the
 * activity and the plugin instance again on every call, so the class keeps no state between calls.
 */
using UnityEngine;

public class AlarmControl : MonoBehaviour {
	/// <summary>
	/// iSecond, strTitle, strContent and iAlarmId are passed on unchanged, in this order, to the
	/// plugin's LocalNotification after the context.
	/// </summary>
	public static void LocalNotification(int iSecond, string strTitle, string strContent, int iAlarmId)
	{
	
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");  
		// 플러그인 클래스 연결
		AndroidJavaClass push = new AndroidJavaClass("com.pnixgames.plugins.LocalPush");
		AndroidJavaObject instance = push.CallStatic<AndroidJavaObject>("GetInstance");
	     
		instance.Call("LocalNotification", context, iSecond, strTitle, strContent, iAlarmId);
	}
	public static void CancelLocalNotification()
	{	
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");  
		// 플러그인 클래스 연결
		AndroidJavaClass push = new AndroidJavaClass("com.pnixgames.plugins.LocalPush");
		AndroidJavaObject instance = push.CallStatic<AndroidJavaObject>("GetInstance");
		// Cancelling passes only the context and no alarm id, unlike LocalNotification.
		instance.Call("CancelNotification", context);
	}
}
