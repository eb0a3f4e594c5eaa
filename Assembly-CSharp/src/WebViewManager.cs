/*
 * Manages up to two native web views in slots 0 and 1. Each opens inside a margin rectangle worked
 * out from two UI anchor objects, and each can be closed. Every frame, open views are hidden while
 * any of the small common popups is active and shown again once none are. Instance creates the
 * object and runs Init once, which sets the static flag read by IsInit; OnDestroy clears it. An
 * index other than 0 or 1 throws from the arrays.
 */
using UnityEngine;

/// <summary>
/// 외부 연동.
/// </summary>
public class WebViewManager : MonoBehaviour 
{
	private	const string			NAME						= "WebViewManager";
	private	static WebViewManager	gInstance					= null;
	
	/// <summary>
	/// Parallel arrays indexed by slot. m_IsOpen records that the caller wants the view;
	/// m_IsVisibility records whether it is currently shown.
	/// </summary>
	private	WebViewObject[]			m_WebViewObject				= new WebViewObject[2];
	private bool[]					m_IsOpen					= new bool[2];
	private bool[]					m_IsVisibility				= new bool[2];
	
	static bool m_bInit = false;
	public static bool IsInit()
	{
		return m_bInit;
	}

	public static WebViewManager Instance
	{
		get
		{
			if (gInstance == null)
			{
				GameObject obj = GameObject.Find(NAME);
				if (obj == null)
				{
					obj = new GameObject(NAME);
				}
				
				gInstance = obj.GetComponent<WebViewManager>();
				if (gInstance == null)
					gInstance = obj.AddComponent<WebViewManager>();
				
				// Init runs only when the instance is first resolved here.
				gInstance.Init();
			}
			
			return gInstance;
		}
	}
	
	void OnDestroy()
	{
		m_bInit = false;
	}

	void Init()
	{
		m_bInit = true;
		DontDestroyOnLoad(gInstance.gameObject);

		name = NAME;
		
		for(int i=0; i<m_WebViewObject.Length; i++)
			m_WebViewObject[i] = null;
		for(int i=0; i<m_IsOpen.Length; i++)
			m_IsOpen[i] = false;
		for(int i=0; i<m_IsVisibility.Length; i++)
			m_IsVisibility[i] = false;
	}
	
	// 비율에 맞게 좌표 계산해서 웹뷰 띄움.
	public void OpenWebViewEx(int index, string web, GameObject leftTop, GameObject rightBottom)
	{
		// Both axes use the height ratio, so the scaling is uniform. For example, a
		// 1080-pixel-high screen with a default height of 720 and a height scale of 1 gives 1.5.
		float ratioX = (float)Screen.height/(float)GeneralDefine.m_UIDefaultH;
		float ratioY = (float)Screen.height/(float)GeneralDefine.m_UIDefaultH;
		ratioX *= CommonHelper.GetHeightScale();
		ratioY *= CommonHelper.GetHeightScale();
		
		float left = leftTop.transform.localPosition.x;
		float top = leftTop.transform.localPosition.y;
		float right = rightBottom.transform.localPosition.x;
		float bottom = rightBottom.transform.localPosition.y;
		
		left *= ratioX;
		top *= ratioY;
		right *= ratioX;
		bottom *= ratioY;
		
		// Moves from center-origin local coordinates to pixels from the bottom-left. On a
		// 1920-wide screen with ratio 1.5, a local left of -400 becomes -600 + 960 = 360.
		left += Screen.width/2f;
		top += Screen.height/2f;
		right += Screen.width/2f;
		bottom += Screen.height/2f;

		// Turns top and right into distances from the top and right edges, so all four values are
		// margins for SetMargins.
		top = Screen.height - top;
		right = Screen.width - right;

		SDebug.Log("3. Modify WebView Style - Rect : "+ left+", "+ top+", "+ right+", "+ bottom);

		OpenWebView(index, web, (int)left, (int)top, (int)right, (int)bottom);
	}

	public void OpenWebView(int index, string web, int left, int top, int right, int bottom)
	{
		string address = string.Format("{0}", web);
		SDebug.Log(address);

		// WebView가 없으면 생성.
		string objName = "WebViewObject_"+index;
		string wName = "WebView_"+index;

		// The web view is created once per slot and reused afterwards; the JavaScript callback
		// only logs.
		if(m_WebViewObject[index] == null)
		{
			m_WebViewObject[index] = new GameObject(objName).AddComponent<WebViewObject>();
			m_WebViewObject[index].gameObject.name = wName;
			m_WebViewObject[index].Init(
				(msg) => {
					Debug.Log(string.Format("CallFromJS[{0}]", msg));
				});
		}
		// WebView 설정.
		m_WebViewObject[index].SetMargins(left, top, right, bottom);
		m_WebViewObject[index].LoadURL(address);
		m_WebViewObject[index].SetVisibility(true);

		// Setting both flags lets Update treat the view as shown and hide it if a popup is active.
		m_IsOpen[index] = true;
		m_IsVisibility[index] = true;
	}
	
	// WebView 닫기.
	public void CloseWebView(int index)
	{
		// Hides the view but keeps the object, so the next OpenWebView for this slot reuses it.
		if(m_WebViewObject[index] != null)
		{
			m_WebViewObject[index].SetVisibility(false);
			m_IsOpen[index] = false;
			m_IsVisibility[index] = false;
		}
	}

	void Update()
	{
		// 팝업 등으로 가릴 경우 WebView 가리거나 보이거나

		for(int i=0; i<m_IsOpen.Length; i++)
		{
			if(m_IsOpen[i])
			{
				bool isPopup = false;

				GameObject obj = UIManager.GetCommonUI(UIManager.CommonUI.PopUpSmallOk);
				if(obj != null && obj.activeSelf)
				{
					isPopup = true;
					// On the frame a popup appears, the view is hidden and the loop skips to the
					// next slot. If the view is already hidden, the checks go on so isPopup stays
					// true.
					if(m_IsVisibility[i])
					{
						m_IsVisibility[i] = false;
						m_WebViewObject[i].SetVisibility(false);
						continue;
					}
				}
				obj = UIManager.GetCommonUI(UIManager.CommonUI.PopUpSmallSel);
				if(obj != null && obj.activeSelf)
				{
					isPopup = true;
					if(m_IsVisibility[i])
					{
						m_IsVisibility[i] = false;
						m_WebViewObject[i].SetVisibility(false);
						continue;
					}
				}
				obj = UIManager.GetCommonUI(UIManager.CommonUI.PopUpSmallSelEX);
				if(obj != null && obj.activeSelf)
				{
					isPopup = true;
					if(m_IsVisibility[i])
					{
						m_IsVisibility[i] = false;
						m_WebViewObject[i].SetVisibility(false);
						continue;
					}
				}
				obj = UIManager.GetCommonUI(UIManager.CommonUI.PopUpSmallSelEX2);
				if(obj != null && obj.activeSelf)
				{
					isPopup = true;
					if(m_IsVisibility[i])
					{
						m_IsVisibility[i] = false;
						m_WebViewObject[i].SetVisibility(false);
						continue;
					}
				}
				obj = UIManager.GetCommonUI(UIManager.CommonUI.PopUpSmallSelEX3);
				if(obj != null && obj.activeSelf)
				{
					isPopup = true;
					if(m_IsVisibility[i])
					{
						m_IsVisibility[i] = false;
						m_WebViewObject[i].SetVisibility(false);
						continue;
					}
				}

				// A hidden view reappears only when none of the checked popups is active.
				if(isPopup == false && m_IsVisibility[i] == false)
				{
					m_IsVisibility[i] = true;
					m_WebViewObject[i].SetVisibility(true);
				}
			}
		}
	}
}
