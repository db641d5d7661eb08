/*
 * Shows notice pages in a native web view laid over the popup. SetData must set the notice type
 * and focus mode before the panel opens. OnIn then queues that type's URLs and loads the first
 * one. Each close tap loads the next queued page until the queue is empty, and then the panel
 * closes. While a focused page loads, a blocking dialog covers it and the close button is disabled
 * until the page finishes, fails or 7 seconds pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PanelPopupNotice : UIPopupPanel
{
	#region SerializeField
	[SerializeField] private WebViewObject webObj = null;

	[SerializeField] private GameObject btnClose = null;
	[SerializeField] private GameObject btnTabOnce = null;
	[SerializeField] private GameObject objClicked = null;
	[SerializeField] private Transform[] transPos = null;
	#endregion

	private bool m_isAwaken = false;


	/// <summary>
	/// Toggled by btnTabOnce. If it is set when the last page closes, LocalData.SaveNoticeData is
	/// called.
	/// </summary>
	private bool m_isPassNoticeDaily = false;
	private WebNoticeManager.NoticeType m_activeType;
	private bool m_isFocus = false;
	private Queue<string> m_queueUrls = new Queue<string>();
	
	void Awake()
	{ 
		Awaken();

		UIEventListener.Get(btnClose).onClick = OnClickFunction;
		UIEventListener.Get(btnTabOnce).onClick = OnClickFunction;
	}

	public void SetData(WebNoticeManager.NoticeType type, bool is_focus = true)
	{
		m_activeType = type;
		m_isFocus = is_focus;
	}

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);
		
		LoadWebData();
		webObj.SetVisibility(true);
	}

	protected override void OnOut()
	{
		base.OnOut();
		Clear();
	}

	public void Clear()
	{
		CancelInvoke("IvkTimeOut");
	
		// 웹이 떠서 리셋될 때가 있음.
		DialogPlugin.instance.Hide();

		webObj.ClearView();
		webObj.SetVisibility(false);		
	}

	private void Awaken()
	{
		if(m_isAwaken)
			return;

		webObj.Init(OnCallbackPageLoad, OnCallbackFromWeb, OnCallbackLoadFail);

		Invoke("CalcPos", 0); //1 Frame
		webObj.SetVisibility(false);
		m_isAwaken = true;
	}

	private void CalcPos()
	{
		// 완전 하드코딩임.
		// postion.x, .y 의 값이 처음에 이상한 값으로 나오는데 이유를 알 수 없음.....
		// 그나마 0.1프레임 시점에 구하면 정상값이 나옴.
		Camera cam = null;
		UICamera[] objs = FindObjectsOfType<UICamera>();
		// Uses the first orthographic camera found on a UICamera object. With none, fixed margins
		// are used.
		for( int i = 0, count = objs.Length; i < count; i++ )
		{
			Camera camera = objs[ i ].gameObject.GetComponent<Camera>();
			
			if(camera.isOrthoGraphic == false )
				continue;
			
			cam = camera;
			break;
		}

		if(cam == null)
		{
			webObj.SetMargins(80, 60, 80, 145);
		}
		else
		{
			Vector3 pos = cam.WorldToScreenPoint(transPos[ 0 ].position);
			// Screen points start at the bottom-left, so the top and right margins are measured
			// from the screen size. On a 1280×720 screen with anchors at (100, 650) and (1180,
			// 80), the margins passed are 100, 70, 100, 80.
			Vector3 pos2 = cam.WorldToScreenPoint(transPos[ 1 ].position);
			
			// WebView 인경우 좌측하단 기준.
			webObj.SetMargins((int)pos.x, (int)(Screen.height - pos.y), (int)(Screen.width - pos2.x), (int)pos2.y);
		}
	}
	
	private void LoadWebData()
	{
		m_isPassNoticeDaily = false;
		objClicked.SetActive(m_isPassNoticeDaily);

		string rawData = Singleton<WebNoticeManager>.Instance.GetUrlData(m_activeType);
			
		string[] urlArray = rawData.Split(' ');

		for(int i = 0, count = urlArray.Length; i < count; i++)
		{
			// Pieces shorter than 5 characters are dropped, including the blanks left by repeated
			// spaces.
			if(string.IsNullOrEmpty(urlArray[i]) || urlArray[i].Length < 5)
			{
				continue;
			}

			m_queueUrls.Enqueue(urlArray[i]);
		}
		
		if(m_queueUrls.Count > 0)
		{
			LoadWeb(); 	
		}
	}

	private void LoadWeb()
	{
		string url = m_queueUrls.Dequeue();

		if( string.IsNullOrEmpty( url))
		{
			return;
		}
		
		switch( m_activeType)
		{
		case WebNoticeManager.NoticeType.Initial:
			btnTabOnce.SetActive(true);
			break;
		case WebNoticeManager.NoticeType.Event:
			// Event pages get the account UID added as a guid parameter, joined with "&".
			url = string.Format("{0}&guid={1}", url, Singleton<AccountManager>.Instance.UID);
			btnTabOnce.SetActive(false);
			break;
		default:
			btnTabOnce.SetActive(false);
			break;
		}
		
		webObj.LoadURL( url);
		
		
		// 일반 이벤트는 포커스가 없음
		if( m_isFocus)
		{
			DialogPlugin.instance.Show( string.Empty, string.Empty , true);
			btnClose.collider.enabled = false;
		}
		
		// The 7-second timeout restarts for each page, so the close button comes back even if the
		// page never reports.
		CancelInvoke("IvkTimeOut");
		Invoke("IvkTimeOut", 7f);
	}
	
	
	private void SetClose()
	{
		// 시연버전용
		if( m_isPassNoticeDaily)
		{
			Singleton<LocalData>.Instance.SaveNoticeData();
		}
		
		CancelInvoke("IvkTimeOut");
		
		Out();
	}
	
	
	private void OnClickFunction(GameObject obj)
	{
		if(obj == btnClose)
		{
			if(m_queueUrls.Count > 0)
			{
				LoadWeb();
			}
			else
			{
				SetClose();
			}
		}
		else if( btnTabOnce == obj)
		{
			m_isPassNoticeDaily = !m_isPassNoticeDaily;
			objClicked.SetActive( m_isPassNoticeDaily);
		}
	}
	
	private void IvkTimeOut()
	{
		DialogPlugin.instance.Hide();
		btnClose.collider.enabled = true;
	}
	
	private void OnCallbackPageLoad(string url)
	{
		// Loads that finish after the panel has gone out leave the view hidden.
		if(m_isIn)
		{
			webObj.SetVisibility(true);
		}
	}
	
	private void OnCallbackLoadFail(string description)
	{
		IvkTimeOut();
	}
	
	private void OnCallbackFromWeb(string msg)
	{
		if(msg.Contains(":Close"))
		{
		}
		else if(msg.Contains(":BrowserLink") && msg.Contains("#"))
		{
			// Keeps the text after the first '#' and strips '#', ')' and ';'. For example,
			// "...:BrowserLink(#page);" opens "page" outside the app.
			msg = msg.Substring(msg.IndexOf("#"));
			msg = msg.Replace("#","");
			msg = msg.Replace(")","");
			string link = msg.Replace(";","");
			
			Application.OpenURL(link);
		}
		else if(msg.Contains(":HyperLink"))
		{
		}
		else if(msg.Contains(":LoadFinish"))
		{
			IvkTimeOut();
		}
	}
}
