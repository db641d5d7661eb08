/*
 * Registers this Android device for push notifications and reports the registration to the game
 * server, recording success in a saved flag. Setup finds or creates a persistent instance, asks
 * the Java plugin for a registration ID only while the flag is unset, stores the user ID, then
 * attempts registration. The plugin answers later by calling NotiRegID, which loads both push
 * toggles and retries registration. The server reply sets or clears the flag.
 */
using UnityEngine;
using BraveRix;

public class GCMManager : MonoBehaviour {

	private const string DEVICE_TOKEN_KEY = "IsRegistedDevice";
	
	public bool IsDeviceToken
	{
		get
		{
			// The flag is stored as 1; any other value, including the default 0 for a missing key,
			// reads as false.
			if( PlayerPrefs.GetInt( DEVICE_TOKEN_KEY, 0 ) == 1 )
			{
				return true;
			}
			return false;
		}
		set
		{
			if( value == true ) PlayerPrefs.SetInt( DEVICE_TOKEN_KEY, 1 );
			else PlayerPrefs.SetInt( DEVICE_TOKEN_KEY, 0 );
		}
	}

	public static void DeviceClear()
	{
		PlayerPrefs.DeleteKey (DEVICE_TOKEN_KEY);
	}

	private static GCMManager m_instance = null;
	
	private string mUID = null;

	private int mGmt = 0;

	private string mPushKey = null;
	private int mOnOff = 0;
	private int mOnOff2 = 0;

	public static void Setup (string uid, int gmt) {
		if (m_instance == null) {
			m_instance = GameObject.FindObjectOfType(typeof(GCMManager)) as GCMManager;
			if (m_instance == null) {
				GameObject obj = new GameObject("__GCMManager");
				m_instance = obj.AddComponent<GCMManager>();
				DontDestroyOnLoad(obj);
			}
		}
		
		m_instance.Initialize ();
		m_instance.SetUID (uid, gmt);
		// If the registration ID has not arrived yet, this returns early; Registeration retries
		// once it does.
		m_instance.CheckRegisterable ();
	}

	// ON / OFF
	public static void PushOnOff (ePushOnOff onoff, ePushOnOff onoff2) {
		if (m_instance == null)
			return;

		MonoSingleton<WWWManager>.Instance.PushOnOff( m_instance.mUID, (int)onoff, (int)onoff2, m_instance.OnResPushOnOff );
	}

	private void Awake () {

		DontDestroyOnLoad (this.gameObject);
	}

	private void Initialize () {
		
		if( IsDeviceToken == false )
		{
			RequestRegID();
		}
		
		this.gameObject.AddComponent<LocalPushManager>();

		LocalPushManager.ClearPush();
	}

	private void SetUID (string uid, int gmt) {
		mUID = uid;
		mGmt = gmt;
	}

	private void CheckRegisterable () {

		if( IsDeviceToken == true )	return;
		// The server request needs both the registration ID and the user ID.
		if( string.IsNullOrEmpty( mPushKey ) || string.IsNullOrEmpty( mUID ) ) return;
		
		MonoSingleton<WWWManager>.Instance.ReqRegisterInfo( mUID, mPushKey, mOnOff, mOnOff2, OnResReqRegister );
	}

	private void Registeration (string RegisterId) {

		mPushKey = RegisterId;

		// Both toggles default to on when nothing has been saved.
		bool iNotiOnOff = Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.PushOnOff, true );
		mOnOff = iNotiOnOff ? 1 : 0;
		bool iNotiOnOff2 = Singleton<LocalData>.Instance.LoadBool( LocalData.DataType.PushNightOnOff, true );
		mOnOff2 = iNotiOnOff2 ? 1 : 0;

		CheckRegisterable ();
	}

	private void RequestRegID () {
		AndroidJavaClass plugin = new UnityEngine.AndroidJavaClass("com.galnevex.plugin.GcmPlugin"); 

		if( plugin == null ) return;

		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject ajo = plugin.CallStatic<AndroidJavaObject>("getInstance");
		ajo.Call ("Initialize", jo);
		// The plugin reports back by calling the named methods on the object with this name, so
		// renaming the GameObject or these methods stops the callback.
		ajo.Call ("RegisterID", "YOUR_GCM_SENDER_ID",this.gameObject.name,"NotiRegID","NotiRegEnd");
	}

	private void NotiRegID( string reg_id )
	{
		Registeration (reg_id);
	}

	private void NotiRegEnd(string temp ){
		
	}

	private void OnResReqRegister (bool success) {
		
		if( success == true )
		{
			IsDeviceToken = true;
		}
		else
		{
			IsDeviceToken = false;
			// Clearing the key blocks further attempts until NotiRegID supplies a new one.
			mPushKey = string.Empty;
		}
	}

	private void OnResPushOnOff (bool success) {
	}
}
