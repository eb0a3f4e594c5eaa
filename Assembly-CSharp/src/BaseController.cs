/*
 * Draws an IMGUI demo panel with configuration inputs, toggle buttons and read-only result areas
 * for the authentication, web top-up, wallet payment and direct payment sections. Awake first
 * converts the layout sizes to pixels using the screen density. DrawView then lays out every
 * section each time it is called, and it must run inside an OnGUI pass because GUILayout calls
 * only work there. Each Draw helper builds and caches its GUIStyle on its first call, using sizes
 * that Awake has already scaled. Button presses call the protected delegate fields that subclasses
 * assign, and the subclasses put their results in the protected text fields that DrawView shows.
 */
using UnityEngine;

public class BaseController : MonoBehaviour {
	
	/// <summary>
	/// Delegate signatures for the button callbacks. The toggle variants receive the value that
	/// DrawView has just switched to.
	/// </summary>
	protected delegate void OnClickButtonDelegate();
	protected delegate void OnClickToggleButtonDelegate(bool isOn);
	protected delegate void OnClickToggleDomainTypeDelegate(VELLABEXConstants.DomainType domain);
	protected delegate void OnClickToggleWebTopUpModeDelegate(VELLABEXConstants.WebTopUpMode mode);
	
	//Event Listeners
	protected OnClickToggleButtonDelegate onClickSandboxButton;
	/// <summary>
	/// Each field is checked for null before it is called, so leaving it unassigned makes its
	/// button do nothing beyond the local state change.
	/// </summary>
	protected OnClickToggleDomainTypeDelegate onClickDomainTypeButton;
	protected OnClickToggleWebTopUpModeDelegate onClickWebTopUpModeButton;
	protected OnClickButtonDelegate onClickInitButton;
	protected OnClickButtonDelegate onClickCheckLoginStatusButton;
	protected OnClickButtonDelegate onClickLoginButton;
	protected OnClickButtonDelegate onClickAutoLoginButton;
	protected OnClickButtonDelegate onClickSwitchAccountButton;
	protected OnClickButtonDelegate onClickBindAccountButton;
	protected OnClickButtonDelegate onClickVerifyAuthButton;
	protected OnClickButtonDelegate onClickWebTopUpButton;
	protected OnClickButtonDelegate onClickWalletPaymentButton;
	protected OnClickButtonDelegate onClickVerifyWalletPaymentButton;
	protected OnClickButtonDelegate onClickPaymentButton;
	protected OnClickButtonDelegate onClickVerifyPaymentButton;
	
	//Config
	protected string textPartnerCode = string.Empty;
	/// <summary>
	/// The configuration strings are passed by ref to DrawLabelAndTextField, so whatever the user
	/// types is stored back here every frame.
	/// </summary>
	protected string textWalletPaymentMerchantCode = string.Empty;
	protected string textWalletPaymentMerchantKey = string.Empty;
	protected string textPaymentMerchantCode = string.Empty;
	protected string textPaymentMerchantKey = string.Empty;
	/// <summary>
	/// Starts at the enum's default, the member with value 0, until the Domain button advances it.
	/// </summary>
	protected VELLABEXConstants.DomainType domainType;
	protected VELLABEXConstants.WebTopUpMode webTopUpMode;
	/// <summary>
	/// Flipped only by the "Use Sandbox" button, which then passes the new value to
	/// onClickSandboxButton.
	/// </summary>
	protected bool isSandboxMode = false;
	
	//Authentication
	protected string textUserId = string.Empty;
	/// <summary>
	/// DrawView only displays these result strings and never changes them, so they show only what a
	/// subclass writes.
	/// </summary>
	protected string textAuthToken = string.Empty;
	protected string textAuthMessage = string.Empty;
	protected string textVerifyAuthMessage = string.Empty;
	protected string textWebTopUpMessage = string.Empty;
	
	//Wallet Payment
	protected string textWalletPaymentToken = string.Empty;
	protected string textWalletPaymentMessage = string.Empty;
	protected string textVerifyWalletPaymentMessage = string.Empty;
	
	//Direct Payment
	protected string textPaymentToken = string.Empty;
	protected string textPaymentMessage = string.Empty;
	protected string textVerifyPaymentMessage = string.Empty;
	
	//styles and UI
	protected Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Each style stays null until its Draw helper first runs, and it is then reused, so later
	/// changes to the size fields do not reach styles that already exist.
	/// </summary>
	protected GUIStyle actionBarStyle;
	protected GUIStyle buttonStyle;
	protected GUIStyle labelStyle;
	protected GUIStyle titleLabelStyle;
	
	protected GUIStyle textFieldStyle;
	protected GUIStyle textAreaStyle;
	
	protected GUIStyle inlineButtonStyle;
	protected GUIStyle inlineLabelStyle;
	protected GUIStyle seperatorLineStyle;
	
	/// <summary>
	/// These values are in density-independent units until Awake multiplies them in place, after
	/// which they hold pixel sizes.
	/// </summary>
	protected int mainWindowMargin = 15;
	protected int sectionMarginTop = 20;
	protected int contentMarginTop = 10;
	protected int buttonMarginTop = 15;
	protected int buttonHeight = 48;
	protected int textFieldHeight = 30;
	protected int textAreaHeight = 54;
	
	/// <summary>
	/// Both widths are set only in Awake and are read by every helper that limits width.
	/// </summary>
	protected int mainWindowWidth;
	protected int mainWindowFullWidth;
	
	/// <summary>
	/// These are also scaled in Awake, so the fonts keep the same physical size on every screen.
	/// </summary>
	protected int titleFontSize = 18;
	protected int defaultFontSize = 15;
	
	//init, unity cycle, generic event listeners
	protected virtual void Awake () 
	{
		// Treats 160 dpi as the baseline, so 240 dpi gives a density of 1.5. Screen.dpi returns 0
		// when the density is unknown, which makes every scaled size 0.
		float density = Screen.dpi / 160f;
		
		// With a density of 1.5 the margin of 15 becomes 22.5. Mathf.Round rounds halves to the
		// even integer, so the result is 22. The button height of 48 becomes exactly 72.
		mainWindowMargin = (int)Mathf.Round(mainWindowMargin * density);
		sectionMarginTop = (int)Mathf.Round(sectionMarginTop * density);
		contentMarginTop = (int)Mathf.Round(contentMarginTop * density);
		buttonMarginTop = (int)Mathf.Round(buttonMarginTop * density);
		buttonHeight = (int)Mathf.Round(buttonHeight * density);
		textAreaHeight = (int)Mathf.Round(textAreaHeight * density);
		textFieldHeight = (int)Mathf.Round(textFieldHeight * density);
		titleFontSize = (int)Mathf.Round(titleFontSize * density);
		defaultFontSize = (int)Mathf.Round(defaultFontSize * density);
		
		// Takes one margin off each side, so a 1080-pixel screen with a 22-pixel margin leaves
		// 1036 pixels for content. The value is read once here.
		mainWindowWidth = Screen.width - mainWindowMargin * 2;
		mainWindowFullWidth = Screen.width;
	}
	
	/// <summary>
	/// A subclass that overrides Update must call base.Update to keep the Escape-to-quit behaviour.
	/// </summary>
	protected virtual void Update () 
	{
		//Pressing "Esc" key. Normally it's used to exit a game
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			Application.Quit();
    	} 
	}
	
	//basic UI drawing functions
	protected void DrawActionBar()
	{
		// The style is created here and not in Awake because GUI.skin can only be read during
		// OnGUI.
		if(actionBarStyle == null){
			actionBarStyle = new GUIStyle(GUI.skin.box);
			actionBarStyle.margin = new RectOffset(0, 0, 0, 0);
			actionBarStyle.padding = new RectOffset(0, 0, contentMarginTop, contentMarginTop);
			actionBarStyle.alignment = TextAnchor.UpperCenter;
			// A small solid texture is enough because GUIStyle stretches the background across the
			// whole box.
			actionBarStyle.normal.background = CreateTexture(2, 2, Color.black);
			actionBarStyle.normal.textColor = Color.white;
			actionBarStyle.fontStyle = FontStyle.Bold;
			actionBarStyle.fontSize = defaultFontSize;
		}
		
		// A minimum width of Screen.width makes the bar span the full screen, ignoring the side
		// margins the other widgets use.
		GUILayout.Box("Jalnorex SDK Unity Demo", actionBarStyle, new GUILayoutOption[] {
			GUILayout.MinWidth(Screen.width)
		});
	}
	
	/// <summary>
	/// Returns true only during the GUI event in which the button is clicked, so callers act on a
	/// click exactly once.
	/// </summary>
	protected bool DrawButton(string text)
	{
		if(buttonStyle == null){
			buttonStyle = new GUIStyle(GUI.skin.button);
			// RectOffset takes left, right, top and bottom, so each button gets side margins and a
			// top gap but no bottom gap.
			buttonStyle.margin = new RectOffset(mainWindowMargin, mainWindowMargin, buttonMarginTop, 0);
			// Three shades of one colour, from light to dark, for the normal, hover and pressed
			// states.
			buttonStyle.normal.background = CreateTexture(2, 2, new Color32(250, 153, 9, 255));
			buttonStyle.hover.background = CreateTexture(2, 2, new Color32(213, 130, 8, 255));
			buttonStyle.active.background = CreateTexture(2, 2, new Color32(175, 107, 6, 255));
			buttonStyle.normal.textColor = Color.white;
			buttonStyle.fontStyle = FontStyle.Bold;
			buttonStyle.fontSize = defaultFontSize;
		}
		
		return GUILayout.Button(text, buttonStyle, new GUILayoutOption[] {
			GUILayout.MinHeight(buttonHeight),
			GUILayout.MaxWidth(mainWindowWidth)
		});
	}
	
	/// <summary>
	/// DrawLabelAndTextField and DrawLabelAndTextArea also use this as the caption above their
	/// value.
	/// </summary>
	protected void DrawLabel(string text)
	{
		if(labelStyle == null){
			labelStyle = new GUIStyle(GUI.skin.label);
			labelStyle.margin = new RectOffset(mainWindowMargin, mainWindowMargin, contentMarginTop, 0);
			labelStyle.stretchHeight = true;
			labelStyle.stretchWidth = false;
			labelStyle.wordWrap = true;
			labelStyle.alignment = TextAnchor.UpperLeft;
			labelStyle.normal.textColor = Color.blue;
			labelStyle.fontSize = defaultFontSize;
		}
		
		GUILayout.Label(text, labelStyle, new GUILayoutOption[] {
			GUILayout.MaxWidth(mainWindowWidth)
		});
	}
	
	/// <summary>
	/// Uses sectionMarginTop, which is larger than contentMarginTop, so each section title sits
	/// further from the content above it.
	/// </summary>
	protected void DrawTitleLabel(string text)
	{
		if(titleLabelStyle == null){
			titleLabelStyle = new GUIStyle(GUI.skin.label);
			titleLabelStyle.margin = new RectOffset(mainWindowMargin, mainWindowMargin, sectionMarginTop, 0);
			titleLabelStyle.stretchHeight = true;
			titleLabelStyle.stretchWidth = false;
			titleLabelStyle.wordWrap = true;
			titleLabelStyle.alignment = TextAnchor.UpperLeft;
			titleLabelStyle.normal.textColor = Color.red;
			titleLabelStyle.fontStyle = FontStyle.Bold;
			titleLabelStyle.fontSize = titleFontSize;
		}
		
		GUILayout.Label(text, titleLabelStyle, new GUILayoutOption[] {
			GUILayout.MaxWidth(mainWindowWidth)
		});
	}
	
	/// <summary>
	/// GUILayout.TextField returns the edited text, and assigning it through ref writes it back to
	/// the caller's field. Without that assignment, keystrokes would be lost on the next frame.
	/// </summary>
	protected void DrawLabelAndTextField(string labelText, ref string textFieldRefText)
	{
		if(textFieldStyle == null){
			textFieldStyle = new GUIStyle(GUI.skin.textField);
			textFieldStyle.margin = new RectOffset(mainWindowMargin, mainWindowMargin, contentMarginTop, 0);
			textFieldStyle.fontSize = defaultFontSize;
		}
		
		GUILayout.BeginVertical();
		DrawLabel(labelText);
		// The caption and the field go in one vertical group so they stack as a single unit.
		textFieldRefText = GUILayout.TextField(textFieldRefText, textFieldStyle, new GUILayoutOption[]{
			GUILayout.MinHeight(textFieldHeight),
			GUILayout.MaxWidth(mainWindowWidth)
		});
		GUILayout.EndVertical();
	}
	
	/// <summary>
	/// refText is only read here. The value is drawn as wrapped black label text with a minimum
	/// height, so the user cannot edit it.
	/// </summary>
	protected void DrawLabelAndTextArea(string text, ref string refText)
	{
		if(textAreaStyle == null){
			// Built from the label skin, not the text-area skin, so the value can be displayed but
			// not typed into.
			textAreaStyle = new GUIStyle(GUI.skin.label);
			textAreaStyle.margin = new RectOffset(mainWindowMargin, mainWindowMargin, contentMarginTop, 0);
			textAreaStyle.stretchHeight = true;
			textAreaStyle.stretchWidth = false;
			textAreaStyle.wordWrap = true;
			textAreaStyle.alignment = TextAnchor.UpperLeft;
			textAreaStyle.normal.textColor = Color.black;
			textAreaStyle.fontSize = defaultFontSize;
		}
		
		GUILayout.BeginVertical();
		DrawLabel(text);
		GUILayout.Label(refText, textAreaStyle, new GUILayoutOption[] {
			GUILayout.MinHeight(textAreaHeight),
			GUILayout.MaxWidth(mainWindowWidth)
		});
		GUILayout.EndVertical();
	}
	
	/// <summary>
	/// Draws a button followed by a coloured status label on the same row, and returns true only on
	/// the click event.
	/// </summary>
	protected bool DrawLabelAndButton(string buttonText, string labelText, Color labelColor)
	{
		if(inlineButtonStyle == null){
			inlineButtonStyle = new GUIStyle(GUI.skin.button);
			inlineButtonStyle.margin = new RectOffset(mainWindowMargin, mainWindowMargin, contentMarginTop, 0);
			inlineButtonStyle.normal.background = CreateTexture(2, 2, new Color32(250, 153, 9, 255));
			inlineButtonStyle.hover.background = CreateTexture(2, 2, new Color32(213, 130, 8, 255));
			inlineButtonStyle.active.background = CreateTexture(2, 2, new Color32(175, 107, 6, 255));
			inlineButtonStyle.normal.textColor = Color.white;
			inlineButtonStyle.fontStyle = FontStyle.Bold;
			inlineButtonStyle.fontSize = defaultFontSize;
		}
		
		if(inlineLabelStyle == null){
			inlineLabelStyle = new GUIStyle(GUI.skin.label);
			// The extra top offset of a quarter of the button height lowers the label next to the
			// taller button. With the default sizes, 10 + 48/4 gives 22, using integer division.
			inlineLabelStyle.margin = new RectOffset(mainWindowMargin, mainWindowMargin, contentMarginTop + buttonHeight/4, 0);
			inlineLabelStyle.stretchHeight = true;
			inlineLabelStyle.stretchWidth = false;
			inlineLabelStyle.alignment = TextAnchor.UpperRight;
			inlineLabelStyle.fontStyle = FontStyle.Bold;
			inlineLabelStyle.fontSize = defaultFontSize;
		}
		// The colour is set on every call because one shared style draws rows with different
		// colours, such as the blue domain text and the red or green sandbox text.
		inlineLabelStyle.normal.textColor = labelColor;
		
		GUILayout.BeginHorizontal();
		
		// Unlike the other sizes, this width is a fixed pixel value that Awake does not scale by
		// density.
		int buttonWidth = 350;
		
		// The click result is stored so the label can still be drawn and the horizontal group
		// closed before returning.
		bool result = GUILayout.Button(buttonText, inlineButtonStyle, new GUILayoutOption[] {
			GUILayout.MinHeight(buttonHeight),
			GUILayout.MaxWidth(buttonWidth)
		});
		
		GUILayout.Label(labelText, inlineLabelStyle, new GUILayoutOption[] {
			GUILayout.MaxWidth(mainWindowWidth)
		});
		
		// Must match the BeginHorizontal above, because GUILayout reports an error when groups are
		// left unbalanced.
		GUILayout.EndHorizontal();
		
		return result;
	}
	
	/// <summary>
	/// Draws a one-pixel-high empty box with a semi-transparent black background, which appears as
	/// a thin divider.
	/// </summary>
	protected void DrawSeperatorLine()
	{
		if(seperatorLineStyle == null) {
			seperatorLineStyle = new GUIStyle();
			seperatorLineStyle.margin = new RectOffset(mainWindowMargin, mainWindowMargin, sectionMarginTop, 0);
			seperatorLineStyle.normal.background = CreateTexture(1, 1, new Color(0, 0, 0, 0.5f));
		}
		
		GUILayout.Box(string.Empty, seperatorLineStyle, new GUILayoutOption[] {
			GUILayout.MinHeight(1),
			GUILayout.MaxWidth(mainWindowWidth)
		});
	}
	
	/// <summary>
	/// Fills a width × height array with one colour, because SetPixels needs exactly one entry per
	/// pixel. Apply then uploads the pixels so the texture can be drawn. Each call allocates a new
	/// texture, so the helpers call this only while building their cached styles.
	/// </summary>
	private Texture2D CreateTexture(int width, int height, Color color)
	{
		Texture2D texture = new Texture2D(width, height);
		
		Color[] pixels = new Color[width * height];
		for(int i = 0; i < pixels.Length; ++i)
		{
			pixels[i] = color;
		}
		
		texture.SetPixels(pixels);
		texture.Apply();
		
		return texture;
	}
	
	/// <summary>
	/// The action bar is drawn outside the scroll view so it stays at the top while the sections
	/// below it scroll. The scroll position returned by BeginScrollView is stored back so scrollbar
	/// and wheel input carry over to the next frame.
	/// </summary>
	protected void DrawView()
	{
		GUILayout.BeginVertical();
		
		//Enable Scroll View to swipe touch
		if (Input.touchCount > 0) 
		{
			// IMGUI scroll views do not follow finger drags by default, so the first touch's
			// movement is added to the scroll offset here, once a frame: OnGUI runs for several
			// events in a frame, and only the Layout one adds it. This must happen before
			// BeginScrollView so the new offset takes effect this frame.
			if (Input.GetTouch(0).phase == TouchPhase.Moved && Event.current.type == EventType.Layout) 
			{
				// Screen y grows upward, so dragging a finger up by 30 pixels adds 30 to the
				// offset and moves the content up with the finger.
				scrollPosition.y += Input.GetTouch(0).deltaPosition.y;	
			}
		}
		
		// Stays above the scroll view and is never scrolled.
		DrawActionBar();
		
		//Begin of ScrollView Component ---------------------------------------------------------------------------
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, new GUILayoutOption[] {
			GUILayout.MinWidth(mainWindowFullWidth)
		});
		
		//Begin of Configuration Section -------------------------------------------------------------------------
		DrawTitleLabel("Configuration");
					
		// Each field writes the user's input back into its config string through ref.
		DrawLabelAndTextField("Partner Code:", ref textPartnerCode);
		DrawLabelAndTextField("Wallet Payment Merchant Code:", ref textWalletPaymentMerchantCode);
		DrawLabelAndTextField("Wallet Payment Merchant Key:", ref textWalletPaymentMerchantKey);
		DrawLabelAndTextField("Direct Payment Merchant Code:", ref textPaymentMerchantCode);
		DrawLabelAndTextField("Direct Payment Merchant Key:", ref textPaymentMerchantKey);
		
		// The enum member name is shown as the status text beside the button.
		string domainTypeText = domainType.ToString();
		if(DrawLabelAndButton("Domain:", domainTypeText, Color.blue))
		{
			// Advances to the next domain and wraps after Guest, the last of the members numbered
			// from 0.
			int nextDomain = (int)domainType + 1;
			// When the current value is the last member, adding one goes past Guest and the value
			// is reset to 0.
			if(nextDomain > (int)VELLABEXConstants.DomainType.Guest)
			{
				nextDomain = 0;
			}
			domainType = (VELLABEXConstants.DomainType)nextDomain;
			// domainType is updated before the callback runs, so the listener receives the newly
			// chosen domain.
			if(onClickDomainTypeButton != null) onClickDomainTypeButton(domainType);
		}
		
		string webTopUpModeText = webTopUpMode.ToString();
		if(DrawLabelAndButton("Web Top-up Mode:", webTopUpModeText, Color.blue))
		{
			// Same wrap-around as the domain button, after WebView.
			int nextMode = (int)webTopUpMode + 1;
			// From WebView, the incremented value is past the last member, so the mode goes back
			// to 0.
			if(nextMode > (int)VELLABEXConstants.WebTopUpMode.WebView)
			{
				nextMode = 0;
			}
			webTopUpMode = (VELLABEXConstants.WebTopUpMode)nextMode;
			if(onClickWebTopUpModeButton != null) onClickWebTopUpModeButton(webTopUpMode);
		}
		
		// The status text and its colour both follow isSandboxMode: FALSE in red, TRUE in green.
		string useSandboxText = "FALSE";
		Color useSandboxFontColor = Color.red;
		if(isSandboxMode)
		{
			useSandboxText = "TRUE";
			useSandboxFontColor = Color.green;
		}
		if(DrawLabelAndButton("Use Sandbox:", useSandboxText, useSandboxFontColor))
		{
			// The flag flips before the callback, so the listener receives the new state. The
			// label switches colour on the next redraw.
			isSandboxMode = !isSandboxMode;
			if(onClickSandboxButton != null) onClickSandboxButton(isSandboxMode);
		}
		
		if(DrawButton("Init"))
		{
			// Init only calls the delegate. Reading the configuration fields is up to the
			// listener.
			if(onClickInitButton != null) onClickInitButton();
		}
		
		DrawSeperatorLine();
		//End of Configuration Section -------------------------------------------------------------------------
		
		//Begin of Authentication Section ----------------------------------------------------------------------
		DrawTitleLabel("Authentication");
		
		// The authentication results are shown as read-only areas, which stay empty until a
		// subclass fills these fields.
		DrawLabelAndTextArea("User ID:", ref textUserId);
		DrawLabelAndTextArea("Token:", ref textAuthToken);
		DrawLabelAndTextArea("Message:", ref textAuthMessage);
		
		if(DrawButton("Check Login Status"))
		{
			if(onClickCheckLoginStatusButton != null) onClickCheckLoginStatusButton();
		}
		if(DrawButton("Login"))
		{
			if(onClickLoginButton != null) onClickLoginButton();
		}
		
		if(DrawButton("Auto Login"))
		{
			if(onClickAutoLoginButton != null) onClickAutoLoginButton();
		}
		
		if(DrawButton("Switch Account"))
		{
			if(onClickSwitchAccountButton != null) onClickSwitchAccountButton();
		}
		
		if(DrawButton("Bind Account"))
		{
			if(onClickBindAccountButton != null) onClickBindAccountButton();
		}
		
		DrawTitleLabel("Verify Authentication");
		DrawLabelAndTextArea("Message:", ref textVerifyAuthMessage);
		// Shares the section with login but shows its outcome in a separate message field.
		if(DrawButton("Verify Authentication"))
		{
			if(onClickVerifyAuthButton != null) onClickVerifyAuthButton();
		}
		//End of Authentication Section ------------------------------------------------------------------------
		DrawSeperatorLine();
		
		//Begin of Web Top-up Section --------------------------------------------------------------------------
		DrawTitleLabel("Web Top-up");
		// The web top-up outcome is shown here, and the mode chosen in the configuration section
		// is kept in webTopUpMode.
		DrawLabelAndTextArea("Message:", ref textWebTopUpMessage);
		
		if(DrawButton("Web Top-up"))
		{
			if(onClickWebTopUpButton != null) onClickWebTopUpButton();
		}
		//End of Web Top-up Section ----------------------------------------------------------------------------
		DrawSeperatorLine();
		
		//Begin of Wallet Payment Section -------------------------------------------------------------------
		DrawTitleLabel("Wallet Payment");
		// The wallet payment token and message areas show only what a subclass writes after
		// onClickWalletPaymentButton runs.
		DrawLabelAndTextArea("Token:", ref textWalletPaymentToken);
		DrawLabelAndTextArea("Message:", ref textWalletPaymentMessage);
		if(DrawButton("Open Wallet Payment"))
		{
			if(onClickWalletPaymentButton != null) onClickWalletPaymentButton();
		}
		
		DrawTitleLabel("Verify Wallet Payment");
		DrawLabelAndTextArea("Message:", ref textVerifyWalletPaymentMessage);
		// Wallet payment verification has its own message field, separate from the message for
		// opening the payment.
		if(DrawButton("Verify Wallet Payment"))
		{
			if(onClickVerifyWalletPaymentButton != null) onClickVerifyWalletPaymentButton();
		}
		
		DrawSeperatorLine();
		//End of Wallet Payment Section -------------------------------------------------------------------
		
		//Begin of Direct Payment Section
		DrawTitleLabel("Direct Payment");
		// The direct payment section mirrors the wallet payment section, with its own token and
		// message fields and its own callbacks.
		DrawLabelAndTextArea("Token:", ref textPaymentToken);
		DrawLabelAndTextArea("Message:", ref textPaymentMessage);
		if(DrawButton("Open Direct Payment"))
		{
			if(onClickPaymentButton != null) onClickPaymentButton();
		}
		
		DrawTitleLabel("Verify Direct Payment");
		DrawLabelAndTextArea("Message:", ref textVerifyPaymentMessage);
		if(DrawButton("Verify Direct Payment"))
		{
			if(onClickVerifyPaymentButton != null) onClickVerifyPaymentButton();
		}
		//End of Direct Payment Section -------------------------------------------------------------------
		
		GUILayout.EndScrollView();
		//End of ScrollView Component -----------------------------------------------------------------------------
		
		GUILayout.Space(mainWindowMargin);
		// Closes the vertical group opened at the start of DrawView, after a bottom space the size
		// of the main margin.
		GUILayout.EndVertical();
	}
}
