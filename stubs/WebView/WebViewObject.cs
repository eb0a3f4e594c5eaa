// Stand-in for the native web view plug-in (WebViewObject): keeps the url, margins and visibility
// it is given; no page is shown.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string Url { get; private set; }
	public int MarginLeft { get; private set; }
	public int MarginTop { get; private set; }
	public int MarginRight { get; private set; }
	public int MarginBottom { get; private set; }
	public bool Visibility { get; private set; }

	public void Init(Action<string> cb)
	{
		// No page runs here, so no script ever calls cb.
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		MarginLeft = left;
		MarginTop = top;
		MarginRight = right;
		MarginBottom = bottom;
	}

	public void LoadURL(string url)
	{
		Debug.Log("WebViewObject.LoadURL " + url);
		Url = url;
	}

	public void SetVisibility(bool v)
	{
		Visibility = v;
	}
}
