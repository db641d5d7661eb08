// Stand-in for unity-webview's WebViewObject: opens nothing and so never calls back; LoadURL records the URL and
// SetVisibility keeps whether the page would be on the screen.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string url;
	public bool visible;

	public void Init(Action<string> onLoaded, Action<string> onMessage, Action<string> onError)
	{
	}

	public void LoadURL(string url)
	{
		this.url = url;
	}

	public void ClearView()
	{
		url = null;
	}

	public void SetVisibility(bool visible)
	{
		this.visible = visible;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
	}
}
