/*
 * Runs web downloads one at a time and sends two encrypted push-setting requests. LoadWWWAsync
 * appends a request to m_listLoading, and StartDownload starts the head entry with a load
 * coroutine and a timeout coroutine that race each other. Whichever finishes first calls
 * ProcessNext, which moves the entry to m_queueLoadedData and schedules IvkDownloaded.
 * IvkDownloaded fires the caller's callback, disposes the WWW, clears m_isProcessing and starts
 * the next entry, so m_isProcessing keeps a single download active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BraveRix;
using ZenvoNia.Client;

public class WWWManager : MonoSingleton<WWWManager>
{
	/// <summary>
	/// Pairs a request path with its callback; www stays null until loading starts and is null
	/// again after a timeout or disposal.
	/// </summary>
	public class WWWObject
	{
		public WWW www;
		public string path;
		public System.Action<WWWObject> eventLoaded;
		
		public static WWWObject Get(string filepath, System.Action<WWWObject> eventDownloaded)
		{
			WWWObject newObj = new WWWObject(){
				path = filepath, eventLoaded = eventDownloaded,
			};
			
			return newObj;
		}
	}
	
	public delegate void CallbackLoadComplete(WWWObject www);
	
	const float CONNECTION_TIMEOUT = 10;
	
	/// <summary>
	/// Receives the current download's progress every frame, then 1.0 when loading ends without a
	/// timeout, whether or not it errored.
	/// </summary>
	public System.Action<float> eventProgress;
	
	string m_baseWebPath;
	/// <summary>
	/// Seconds CheckTimeOutAsync waits before abandoning the current download.
	/// </summary>
	public float TIMEOUT_TIME = 60;
	
	Queue<WWWObject> m_queueLoadedData = new Queue<WWWObject>();
	List<WWWObject>	m_listLoading = new List<WWWObject>();
	
	override protected void OnAwake()
	{
		DontDestroyOnLoad( this );
	}
	
	public void SetBaseWebPath( string basePath )
	{
		m_baseWebPath = basePath;
	}
	
	public void LoadWWWAsync(string wwwPath, System.Action<WWWObject> eventLoaded)
	{
		m_listLoading.Add( WWWObject.Get( wwwPath, eventLoaded ) );
		StartDownload();
	}
	
	/// <summary>
	/// Stops every coroutine on this object, including pending push requests, disposes queued and
	/// in-flight WWW instances, and resets the flag so a later LoadWWWAsync starts fresh.
	/// </summary>
	public void ClearAll()
	{
		StopAllCoroutines();

		while( m_queueLoadedData.Count > 0 )
		{
			WWWObject obj = m_queueLoadedData.Dequeue();
			if( obj.www != null )
			{
				obj.www.Dispose();
				obj.www = null;
			}
		}

		for( int i=0, max=m_listLoading.Count; i<max; i++ )
		{
			if( m_listLoading[i].www != null )
			{
				m_listLoading[i].www.Dispose();
				m_listLoading[i].www = null;
			}
		}
		m_listLoading.Clear();
		CancelInvoke("IvkDownloaded");
		m_isProcessing = false;
	}
	
	/// <summary>
	/// Meaningful only inside eventLoaded, because IvkDownloaded disposes and nulls www as soon as
	/// the callback returns.
	/// </summary>
	public bool IsSuccess(WWWObject obj)
	{
		return obj.www != null && string.IsNullOrEmpty( obj.www.error );
	}
	
	bool m_isProcessing = false;
	
	void StartDownload()
	{
		if( m_isProcessing == true )
		{
			return;
		}
		if( m_listLoading.Count > 0 )
		{
			m_isProcessing = true;
			
			WWWObject obj = m_listLoading[0];
			StartCoroutine( "StartLoadAsync", obj );
			StartCoroutine( "CheckTimeOutAsync", obj );
		}
	}
	
	void IvkDownloaded()
	{
		if( m_queueLoadedData.Count > 0 )
		{
			WWWObject obj = m_queueLoadedData.Dequeue();
			// A null www means the timeout fired, so the entry is appended back to m_listLoading
			// and retried after any entries ahead of it.
			if( obj.www != null )
			{
				// Callbacks must read the downloaded data synchronously, since it is disposed
				// right after they return.
				Utility.SafeInvoke(obj.eventLoaded, obj);
				
				obj.www.Dispose();
				obj.www = null;
			}
			else
			{
				m_listLoading.Add( obj );
			}
		}
		
		
		// Clearing the flag first is what lets StartDownload begin the next list entry.
		m_isProcessing = false;
		StartDownload();
	}
	
	IEnumerator StartLoadAsync(WWWObject data)
	{
		string _fullpath =  GetWebPath(data.path);

		data.www = new WWW( _fullpath );

		while( data.www != null && (!data.www.isDone) )
		{
			Utility.SafeInvoke(eventProgress, data.www.progress);
			yield return null;
		}

		Utility.SafeInvoke(eventProgress, 1.0f );
		
		// Cancels the timeout so it cannot also call ProcessNext for this entry.
		StopCoroutine( "CheckTimeOutAsync" );

		ProcessNext( data );
	}
	
	IEnumerator CheckTimeOutAsync(WWWObject data)
	{
		yield return new WaitForSeconds( TIMEOUT_TIME );
		
		// Stops the load so it cannot report completion for the abandoned entry.
		StopCoroutine( "StartLoadAsync" );
		
		if( data.www != null )
		{
			data.www.Dispose();
			data.www = null;
		}
		ProcessNext( data );
	}
	
	void ProcessNext( WWWObject data )
	{
		m_listLoading.Remove( data );
		m_queueLoadedData.Enqueue( data );
		// A zero-delay Invoke defers delivery to a later frame, and the IsInvoking check avoids
		// scheduling twice when entries queue before it runs.
		if( IsInvoking( "IvkDownloaded" ) == false )
		{
			Invoke("IvkDownloaded", 0.0f);
		}
	}
	
	string GetWebPath(string path)
	{
		if( IsProtocolPath( path ) )
		{
			return path;
		}
		// The base is prepended with no separator, so it must end with one if relative paths don't
		// start with one.
		return m_baseWebPath + path;
	}

	bool IsProtocolPath(string path)
	{
		// The scheme can appear anywhere in the string, not only at its start.
		if( path.Contains("http://") || path.Contains("https://") || path.Contains("file://") )
		{
			return true;
		}
		return false;
	}

	int m_Gmt = 9;
	/// <summary>
	/// Shows the packet touch defence, serializes the registration fields to JSON and posts them;
	/// the callback gets true only when the server's result is 0.
	/// </summary>
	public void ReqRegisterInfo( string uid, string push_key, int onoff, int onoff2, System.Action<bool> eventRes )
	{
		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);

		var dict = new System.Collections.Generic.Dictionary<string, object>();
		dict.Add("gameCode", "P019GKR");
		dict.Add("guid", uid);
		dict.Add("pushId", push_key);
		dict.Add("languageCode", PnixServerLanguageCode.ConvertToLanguageCode((int)Application.systemLanguage));
		dict.Add("GMT", m_Gmt);
		dict.Add("pushOnOff", onoff);
		dict.Add("pushOnOff2", onoff2);

		string msg = MiniJSON.Json.Serialize(dict);
		StartCoroutine( ProcessReqRegisterPush( msg, eventRes ) );
	}

	/// <summary>
	/// Same flow as registration, but sends only the game code, guid and both on/off values to the
	/// on/off address.
	/// </summary>
	public void PushOnOff(string uid, int onoff, int onoff2, System.Action<bool> eventRes )
	{
		MonoSingleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);

		var dict = new System.Collections.Generic.Dictionary<string, object>();
		dict.Add("gameCode", "P019GKR");
		dict.Add("guid", uid);
		dict.Add("pushOnOff", onoff);
		dict.Add("pushOnOff2", onoff2);

		string msg = MiniJSON.Json.Serialize(dict);
		StartCoroutine( ProcessReqPushOnOff( msg, eventRes ) );
	}

	IEnumerator ProcessReqRegisterPush(string msg, System.Action<bool> eventRes)
	{
		var wForm = new WWWForm();
		// The JSON is sent encrypted in the data field, and the reply is decrypted with the same
		// encryptor before parsing.
		wForm.AddField("data", BraveRix.TS_APIEncryptor.Encrypt(msg));
		wForm.AddField("secretKey", "YOUR_SECRET_KEY");
		
		var www = new WWW(MonoSingleton<XtsDataManager>.Instance.GetAddressData("ADDRESS_REGISTER"), wForm);
		yield return www;
		
		// The touch defence stops before branching, so input returns on success and on a network
		// error alike.
		MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
		if (string.IsNullOrEmpty(www.error))
		{
			string strTemp = BraveRix.TS_APIEncryptor.Decrypt(www.text);

			var dictJson = (System.Collections.Generic.Dictionary<string,object>)MiniJSON.Json.Deserialize(strTemp);
			// A result of 0 means success; any other value, or a network error, yields false.
			int rst = System.Convert.ToInt32(dictJson["result"]);
            if(rst == 0)
            {
				Utility.SafeInvoke(eventRes, true);
            }
            else
            {
				Utility.SafeInvoke(eventRes, false);
			}
		}
		else
		{
			Utility.SafeInvoke(eventRes, false);
		}
	}

	IEnumerator ProcessReqPushOnOff(string msg, System.Action<bool> eventRes)
	{
		var wForm = new WWWForm();
		wForm.AddField("data", BraveRix.TS_APIEncryptor.Encrypt(msg));
		wForm.AddField("secretKey", "YOUR_SECRET_KEY");
		
		var www = new WWW(MonoSingleton<XtsDataManager>.Instance.GetAddressData("ADDRESS_ONOFF"), wForm);
		yield return www;
		
		MonoSingleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);
		if (string.IsNullOrEmpty(www.error))
		{
			string strTemp = BraveRix.TS_APIEncryptor.Decrypt(www.text);

			var dictJson = (System.Collections.Generic.Dictionary<string,object>)MiniJSON.Json.Deserialize(strTemp);
			int rst = System.Convert.ToInt32(dictJson["result"]);
			if(rst == 0)
			{
				Utility.SafeInvoke(eventRes, true);
			}
			else
			{
				Utility.SafeInvoke(eventRes, false);
			}
		}
		else
		{
			Utility.SafeInvoke(eventRes, false);
		}
	}
}
