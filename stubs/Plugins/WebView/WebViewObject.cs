// Stand-in for unity-webview's WebViewObject: LoadURL fetches the page over HTTP and calls back (loaded, or the
// error) on the main thread; the page's text stands for what the view shows, SetVisibility keeps whether it is on the screen.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string url;
	public string page;
	public bool visible;

	static readonly HttpClient s_http = new HttpClient();
	Action<string> m_onLoaded;
	Action<string> m_onError;
	Task<string> m_loading;

	public void Init(Action<string> onLoaded, Action<string> onMessage, Action<string> onError)
	{
		m_onLoaded = onLoaded;
		m_onError = onError;
	}

	public void LoadURL(string url)
	{
		this.url = url;
		page = null;
		m_loading = s_http.GetStringAsync(url);
	}

	void Update()
	{
		if (m_loading == null || !m_loading.IsCompleted)
			return;
		Task<string> done = m_loading;
		m_loading = null;
		if (done.Status == TaskStatus.RanToCompletion)
		{
			page = done.Result;
			if (m_onLoaded != null)
				m_onLoaded(url);
		}
		else if (m_onError != null)
			m_onError(done.Exception.GetBaseException().Message);
	}

	public void ClearView()
	{
		url = null;
		page = null;
		m_loading = null;
	}

	public void SetVisibility(bool visible)
	{
		this.visible = visible;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
	}
}
