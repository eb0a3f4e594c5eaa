/*
 * Drives a demo screen for the PlayparkSDK login and payment flows. Start restores settings saved
 * in PlayerPrefs, finds the three verification request components in the scene and hooks each
 * button delegate to a handler below, and OnGUI redraws the view on every GUI event. Pressing init
 * saves the current settings and initialises login and both payment kinds with them. Login,
 * auto-login and bind store the returned user ID and token, which the verify-auth button later
 * sends to the server, while each payment button creates a fresh transaction ID that the matching
 * verify button then checks. Every SDK and request callback writes its outcome into the displayed
 * message text and the log.
 */
using UnityEngine;
using System;
using System.Net;
using VELLABEX;
using VELLABEX.Constants;

public class DemoController : BaseController
{
	// PlayerPrefs keys
	private const string PrefPartnerCode = "partnerCode";
	private const string PrefWalletPaymentMerchantCode = "walletPaymentMerchantCode";
	private const string PrefWalletPaymentMerchantKey = "walletPaymentMerchantKey";
	private const string PrefPaymentMerchantCode = "paymentMerchantCode";
	private const string PrefPaymentMerchantKey = "paymentMerchantKey";
	private const string PrefDomainType = "domainType";
	private const string PrefWebTopUpMode = "webTopUpMode";
	private const string PrefIsSandBox = "isSandBox";

	/// <summary>
	/// Each request component is found once in Start and stays null when the scene has none, in
	/// which case the matching verify handler returns without doing anything.
	/// </summary>
	VerifyAuthHttpRequest verifyAuthHttpRequest;
	VerifyWalletPaymentHttpRequest verifyWalletPaymentHttpRequest;
	VerifyPaymentHttpRequest verifyPaymentHttpRequest;

	// Sandbox test data
	public string PartnerCode = "MOBILEGAME";
	public string WalletPaymentMerchantCode = "PGW";
	/// <summary>
	/// These defaults are used only when PlayerPrefs holds no value or an empty one for the
	/// matching key, so any saved non-empty value wins over them.
	/// </summary>
	public string WalletPaymentMerchantKey = "YOUR_WALLET_PAYMENT_MERCHANT_KEY";
	public string PaymentMerchantCode = "PGR";
	public string PaymentMerchantKey = "YOUR_PAYMENT_MERCHANT_KEY";

	/// <summary>
	/// Filled by a successful login, auto-login or bind, and cleared at the start of login or bind
	/// and by a successful account switch; verify-auth sends whatever is held here, empty strings
	/// included.
	/// </summary>
	string authUserId = string.Empty;
	string authToken = string.Empty;
	/// <summary>
	/// Set when a payment is requested, before its result is known, so a verify button checks the
	/// most recent request even if that request failed; empty until the first request.
	/// </summary>
	string walletPaymentTransactionId = string.Empty;
	string paymentTransactionId = string.Empty;

	#region MonoBehaviour callback methods

	protected override void Awake()
	{
		base.Awake();
	}

	void Start()
	{
		verifyAuthHttpRequest = FindObjectOfType<VerifyAuthHttpRequest>();
		verifyWalletPaymentHttpRequest = FindObjectOfType<VerifyWalletPaymentHttpRequest>();
		verifyPaymentHttpRequest = FindObjectOfType<VerifyPaymentHttpRequest>();

		// Restore saved state
		textPartnerCode = string.IsNullOrEmpty(PlayerPrefs.GetString(PrefPartnerCode)) ? PartnerCode : PlayerPrefs.GetString(PrefPartnerCode);
		textWalletPaymentMerchantCode = string.IsNullOrEmpty(PlayerPrefs.GetString(PrefWalletPaymentMerchantCode)) ? WalletPaymentMerchantCode : PlayerPrefs.GetString(PrefWalletPaymentMerchantCode);
		textWalletPaymentMerchantKey = string.IsNullOrEmpty(PlayerPrefs.GetString(PrefWalletPaymentMerchantKey)) ? WalletPaymentMerchantKey : PlayerPrefs.GetString(PrefWalletPaymentMerchantKey);
		textPaymentMerchantCode = string.IsNullOrEmpty(PlayerPrefs.GetString(PrefPaymentMerchantCode)) ? PaymentMerchantCode : PlayerPrefs.GetString(PrefPaymentMerchantCode);
		textPaymentMerchantKey = string.IsNullOrEmpty(PlayerPrefs.GetString(PrefPaymentMerchantKey)) ? PaymentMerchantKey : PlayerPrefs.GetString(PrefPaymentMerchantKey);

		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run both enums start at
		// their 0 value and sandbox mode is off.
		domainType = (VELLABEXConstants.DomainType)PlayerPrefs.GetInt(PrefDomainType);
		webTopUpMode = (VELLABEXConstants.WebTopUpMode)PlayerPrefs.GetInt(PrefWebTopUpMode);

		isSandboxMode = PlayerPrefs.GetInt(PrefIsSandBox) == 1;
		// The saved sandbox flag is applied to the SDK here, before any init button press.
		PlayparkSDK.UseSandbox(isSandboxMode);

		// From here on, each button delegate routes its press to the matching private handler
		// below.
		onClickSandboxButton = OnClickSandboxButton;
		onClickDomainTypeButton = OnClickDomainTypeButton;
		onClickWebTopUpModeButton = OnClickWebTopUpModeButton;
		onClickInitButton = OnClickInitButton;
		onClickCheckLoginStatusButton = OnClickCheckLoginStatusButton;
		onClickLoginButton = OnClickLoginButton;
		onClickAutoLoginButton = OnClickAutoLoginButton;
		onClickSwitchAccountButton = OnClickSwitchAccountButton;
		onClickBindAccountButton = OnClickBindAccountButton;
		onClickVerifyAuthButton = OnClickVerifyAuthButton;
		onClickWebTopUpButton = OnClickWebTopUpButton;
		onClickWalletPaymentButton = OnClickWalletPaymentButton;
		onClickVerifyWalletPaymentButton = OnClickVerifyWalletPaymentButton;
		onClickPaymentButton = OnClickPaymentButton;
		onClickVerifyPaymentButton = OnClickVerifyPaymentButton;
	}

	/// <summary>
	/// Runs for every GUI event, so the view is rebuilt from the current text fields each time and
	/// the callbacks only need to update those fields.
	/// </summary>
	void OnGUI()
	{
		DrawView();
	}

	/// <summary>
	/// Persists every setting under the keys above; it is called only from the init handler, so
	/// settings changed afterwards are kept only when init is pressed again.
	/// </summary>
	private void SaveVariableState()
	{
		PlayerPrefs.SetString(PrefPartnerCode, textPartnerCode);
		PlayerPrefs.SetString(PrefWalletPaymentMerchantCode, textWalletPaymentMerchantCode);
		PlayerPrefs.SetString(PrefWalletPaymentMerchantKey, textWalletPaymentMerchantKey);
		PlayerPrefs.SetString(PrefPaymentMerchantCode, textPaymentMerchantCode);
		PlayerPrefs.SetString(PrefPaymentMerchantKey, textPaymentMerchantKey);

		// Enums are stored as their int values, matching the casts used when Start reads them
		// back.
		PlayerPrefs.SetInt(PrefDomainType, (int)domainType);
		PlayerPrefs.SetInt(PrefWebTopUpMode, (int)webTopUpMode);

		PlayerPrefs.SetInt(PrefIsSandBox, isSandboxMode ? 1 : 0);
	}

	#endregion

	#region BaseController callback methods

	/// <summary>
	/// Only switches the SDK right away; what gets saved is isSandboxMode at the time init is
	/// pressed, which this handler does not set.
	/// </summary>
	private void OnClickSandboxButton(bool isOn)
	{
		Debug.Log("OnClickSandboxButton: " + isOn);
		PlayparkSDK.UseSandbox(isOn);
	}

	/// <summary>
	/// Only logs; the login and switch handlers read the chosen domain from domainType when they
	/// run.
	/// </summary>
	private void OnClickDomainTypeButton(VELLABEXConstants.DomainType domain)
	{
		Debug.Log("OnClickDomainTypeButton: " + domain);
	}

	private void OnClickWebTopUpModeButton(VELLABEXConstants.WebTopUpMode mode)
	{
		Debug.Log("OnClickWebTopUpModeButton: " + mode);
	}

	/// <summary>
	/// Saves settings first, then initialises login with the partner code and payments with the
	/// four merchant values, passing the payment code and key before the wallet code and key.
	/// </summary>
	private void OnClickInitButton()
	{
		Debug.Log("PlayparkSDK already initialized ==> partnerCode: " + textPartnerCode);
		SaveVariableState();

		PlayparkSDK.InitLogin(textPartnerCode);

		PlayparkSDK.InitPaymentAndWalletPayment(textPaymentMerchantCode, textPaymentMerchantKey,
			textWalletPaymentMerchantCode, textWalletPaymentMerchantKey);
	}

	/// <summary>
	/// Maps the SDK login status to a message and clears the shown user ID and token; a status
	/// outside the three cases leaves only the prefix.
	/// </summary>
	private void OnClickCheckLoginStatusButton()
	{
		VELLABEXConstants.LoginStatus loginStatus = PlayparkSDK.GetLoginStatus();
		string message = "Login Status ==> ";
		switch (loginStatus)
		{
		case VELLABEXConstants.LoginStatus.LoggedIn:
			message += "Logged In";
			break;
		case VELLABEXConstants.LoginStatus.LoggedOut:
			message += "Logged Out";
			break;
		case VELLABEXConstants.LoginStatus.Uninitialized:
			message += "Playpark SDK for Authentication not initialized";
			break;
		}
		textUserId = string.Empty;
		textAuthToken = string.Empty;
		textAuthMessage = message;
	}

	/// <summary>
	/// Stored and shown credentials are cleared before the request, so after a failed login no
	/// earlier user ID or token is left for verify-auth.
	/// </summary>
	private void OnClickLoginButton()
	{
		authUserId = string.Empty;
		authToken = string.Empty;
		textUserId = string.Empty;
		textAuthToken = string.Empty;
		textAuthMessage = string.Empty;
		PlayparkSDK.RequestLogin(domainType,
			(string userId, string token) =>
			{
				Debug.Log("RequestLogin.onSuccess ==> userId: " + userId);
				authUserId = userId;
				authToken = token;
				textUserId = userId;
				textAuthToken = token;
				textAuthMessage = "Success";
			},
			(string message) =>
			{
				string errorMessage = "RequestLogin.onFailure ==> message: " + message;
				Debug.Log(errorMessage);
				textAuthMessage = errorMessage;
			}
		);
	}

	/// <summary>
	/// Builds the same handlers as the login button, then tries auto-login when the SDK reports a
	/// logged-in user and falls back to a full login with the chosen domain otherwise. Nothing is
	/// cleared first, so a failure keeps the earlier credentials.
	/// </summary>
	private void OnClickAutoLoginButton()
	{
		PlayparkSDK.OnRequestLoginSuccessCallback successCallback =
			(string userId, string token) =>
			{
				Debug.Log("RequestLogin.onSuccess ==> userId: " + userId);
				authUserId = userId;
				authToken = token;
				textUserId = userId;
				textAuthToken = token;
				textAuthMessage = "Success";
			};
		PlayparkSDK.OnRequestFailureCallback failureCallback =
			(string message) =>
			{
				string errorMessage = "RequestLogin.onFailure ==> message: " + message;
				Debug.Log(errorMessage);
				textAuthMessage = errorMessage;
			};
		
		if (PlayparkSDK.IsLoggedIn())
		{
			PlayparkSDK.RequestAutoLogin(successCallback, failureCallback);
		}
		else
		{
			PlayparkSDK.RequestLogin(domainType, successCallback, failureCallback);
		}
	}

	/// <summary>
	/// With nobody logged in it only shows an error; on success it clears the stored credentials
	/// without setting new ones, so verify-auth sends empty values until the next login.
	/// </summary>
	private void OnClickSwitchAccountButton()
	{
		textUserId = string.Empty;
		textAuthToken = string.Empty;
		if (PlayparkSDK.IsLoggedIn())
		{
			textAuthMessage = string.Empty;
			PlayparkSDK.RequestSwitchAccount(domainType,
				() =>
				{
					Debug.Log("RequestSwitchAccount.onSuccess");
					authUserId = string.Empty;
					authToken = string.Empty;
					textAuthMessage = "Success";
				},
				(string message) =>
				{
					string errorMessage = "RequestSwitchAccount.onFailure ==> message: " + message;
					Debug.Log(errorMessage);
					textAuthMessage = errorMessage;
				}
			);
			
		}
		else
		{
			string errorMessage = "RequestSwitchAccount ==> Can't switch account because user isn't logged in";
			Debug.Log(errorMessage);
			textAuthMessage = errorMessage;
		}
	}

	/// <summary>
	/// Follows the login button's pattern, clearing everything first and storing the user ID and
	/// token returned by the bind request.
	/// </summary>
	private void OnClickBindAccountButton()
	{
		authUserId = string.Empty;
		authToken = string.Empty;
		textUserId = string.Empty;
		textAuthToken = string.Empty;
		textAuthMessage = string.Empty;
		PlayparkSDK.RequestBindAccount(
			(string userId, string token) =>
			{
				Debug.Log("RequestBindAccount.onSuccess ==> userId: " + userId);
				authUserId = userId;
				authToken = token;
				textUserId = userId;
				textAuthToken = token;
				textAuthMessage = "Success";
			},
			(string message) =>
			{
				string errorMessage = "RequestBindAccount.onFailure ==> message: " + message;
				Debug.Log(errorMessage);
				textAuthMessage = errorMessage;
			}
		);
	}
	
	/// <summary>
	/// Sends the stored user ID and token with the device address and a new reference code. The
	/// first callback gets the server reply: code 0 shows the master ID and reference, and any
	/// other code shows the SDK's failure text for that code. The second callback receives a
	/// failure message instead.
	/// </summary>
	private void OnClickVerifyAuthButton()
	{
		if (verifyAuthHttpRequest == null)
		{
			return;
		}
		
		textVerifyAuthMessage = string.Empty;
		verifyAuthHttpRequest.VerifyAuth(authUserId, authToken, GetLocalIPAddress(), GenerateReferenceCode(),
			(int code, string message, string masterId, string reference) =>
			{
				string logMessage = null;
				if (code == 0) // No error
				{
					logMessage = "VerifyAuth.onSuccess ==> masterId: " + masterId + " ,reference: " + reference;
				}
				else
				{
					logMessage = "VerifyAuth.onSuccess ==> message: " + PlayparkSDK.GetFailureMessage(code, message);
				}
				Debug.Log(logMessage);
				textVerifyAuthMessage = logMessage;
			},
			(string message) =>
			{
				string logMessage = "VerifyAuth.onFailure ==> message: " + message;
				Debug.Log(logMessage);
				textVerifyAuthMessage = logMessage;
			}
		);
	}
	
	/// <summary>
	/// Opens the top-up in the mode chosen last; the result only updates the shown message.
	/// </summary>
	private void OnClickWebTopUpButton()
	{
		textWebTopUpMessage = string.Empty;
		PlayparkSDK.RequestWebTopUp(webTopUpMode,
			() =>
			{
				Debug.Log("RequestWebTopUp.onSuccess");
				textWebTopUpMessage = "Success";
			},
			(string message) =>
			{
				string logMessage = "RequestWebTopUp.onFailure ==> message: " + message;
				Debug.Log(logMessage);
				textWebTopUpMessage = logMessage;
			}
		);
	}
	
	/// <summary>
	/// Requests a wallet payment for a fixed test product at 0.25 THB under a new transaction ID,
	/// which is kept for the verify button.
	/// </summary>
	private void OnClickWalletPaymentButton()
	{
		walletPaymentTransactionId = GenerateTransactionId();
		textWalletPaymentToken = string.Empty;
		textWalletPaymentMessage = string.Empty;
		PlayparkSDK.RequestWalletPayment(
			walletPaymentTransactionId, 		// Transaction ID
			"THPP.playid001", 					// Product Code
			"GoldRing",							// Product Name
			"0.25",								// Product Amount
			"THB",								// Currency
			(string token) =>
			{
				Debug.Log("RequestWalletPayment.onSuccess ==> token: " + token);
				textWalletPaymentToken = token;
				textWalletPaymentMessage = "Success";
			},
			(string message) =>
			{
				string logMessage = "RequestWalletPayment.onFailure ==> message: " + message;
				Debug.Log(logMessage);
				textWalletPaymentMessage = logMessage;
			}
		);
	}

	/// <summary>
	/// Checks the last wallet transaction with the wallet merchant code and key as they are
	/// currently typed, not as they were saved.
	/// </summary>
	private void OnClickVerifyWalletPaymentButton()
	{
		if (verifyWalletPaymentHttpRequest == null)
		{
			return;
		}

		textVerifyWalletPaymentMessage = string.Empty;
		verifyWalletPaymentHttpRequest.VerifyWalletPayment(textWalletPaymentMerchantCode, textWalletPaymentMerchantKey,
			walletPaymentTransactionId,
			(int code, string message, string token, string pgwTransactionId, string pgwTransactionDateTime, int pgwAmount, string pgwPayer,
				int pgwBalanceBefore, int pgwBalanceAfter, string mechantTransactionId, string merchantCustomerId,
				string merchantItemName, float merchantItemAmount, string merchantItemCurrency) =>
			{
				string logMessage = null;
				if (code == 0) // No error
				{
					logMessage = "VerifyWalletPayment.onSuccess ==> pgwPayer: " + pgwPayer + " ,pgwAmount: " + pgwAmount + " ,pgwBalanceAfter: " + pgwBalanceAfter;
				}
				else
				{
					logMessage = "VerifyWalletPayment.onSuccess ==> message: " + PlayparkSDK.GetFailureMessage(code, message);
				}
				Debug.Log(logMessage);
				textVerifyWalletPaymentMessage = logMessage;
			},
			(string message) =>
			{
				string logMessage = "VerifyWalletPayment.onFailure ==> message: " + message;
				Debug.Log(logMessage);
				textVerifyWalletPaymentMessage = logMessage;
			}
		);
	}

	/// <summary>
	/// Unlike the wallet payment, this request passes only a transaction ID and a product code.
	/// </summary>
	private void OnClickPaymentButton()
	{
		paymentTransactionId = GenerateTransactionId();
		textPaymentToken = string.Empty;
		textPaymentMessage = string.Empty;
		PlayparkSDK.RequestPayment(
			paymentTransactionId,				// Transaction ID
			"THPP.playid001",					// Product Code
			(string token) =>
			{
				Debug.Log("RequestPayment.onSuccess ==> token: " + token);
				textPaymentToken = token;
				textPaymentMessage = "Success";
			},
			(string message) =>
			{
				string logMessage = "RequestPayment.onFailure ==> message: " + message;
				Debug.Log(logMessage);
				textPaymentMessage = logMessage;
			}
		);
	}

	/// <summary>
	/// Checks the last payment transaction with the payment merchant code and key from the text
	/// fields; code 0 shows the product code, serial and channel name.
	/// </summary>
	private void OnClickVerifyPaymentButton()
	{
		if (verifyPaymentHttpRequest == null)
		{
			return;
		}
		
		textVerifyPaymentMessage = string.Empty;
		verifyPaymentHttpRequest.VerifyPayment(textPaymentMerchantCode, textPaymentMerchantKey, paymentTransactionId,
			(int code, string message, string token, string pgwTransactionId, string pgwTransactionDateTime, float pgwAmount,
				string pgwCurrency, string pgwProductcode, string pgwSerial, string pgwChannelName,
				string mechantTransactionId, string merchantCustomerId) =>
			{
				string logMessage = string.Empty;
				if (code == 0) // No error
				{
					logMessage = "VerifyPayment.onSuccess ==> pgwProductcode: " + pgwProductcode + " ,pgwSerial: " + pgwSerial + " ,pgwChannelName: " + pgwChannelName;
				}
				else
				{
					logMessage = "VerifyPayment.onSuccess ==> message: " + PlayparkSDK.GetFailureMessage(code, message);
				}
				Debug.Log(logMessage);
				textVerifyPaymentMessage = logMessage;
			},
			(string message) =>
			{
				string logMessage = "VerifyPayment.onFailure ==> message: " + message;
				Debug.Log(logMessage);
				textVerifyPaymentMessage = logMessage;
			}
		);
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Parses the device address, looks it up through DNS and returns the last entry of the host's
	/// address list as text. Any exception, such as an unparsable address or a failed lookup, is
	/// logged and an empty string is returned, which is also the result for an empty list.
	/// </summary>
	private string GetLocalIPAddress()
	{
		string localAddress = string.Empty;
		try
		{
			IPAddress ipAddress = IPAddress.Parse(Network.player.ipAddress);
			IPHostEntry entry = Dns.GetHostEntry(ipAddress);
			if (entry.AddressList != null && entry.AddressList.Length > 0)
			{
				IPAddress localAddr = entry.AddressList[entry.AddressList.Length - 1];
				if (localAddr != null)
				{
					localAddress = localAddr.ToString();
				}
			}
		}
		catch (Exception e)
		{
			Debug.LogError("GetLocalIPAddress error: " + e.Message);
		}
		return localAddress;
	}

	/// <summary>
	///  Generates a transaction ID from the current date and time and a random number, so that
	///  payments within the same second get different IDs.
	/// </summary>
	private string GenerateTransactionId()
	{
		// "TR", then a 14-digit local timestamp, then a random number from 0 to 999999 without
		// padding, so a draw of 42 gives 2 + 14 + 2 = 18 characters.
		string transactionId = "TR" + DateTime.Now.ToString("yyyyMMddHHmmss") + UnityEngine.Random.Range(0, 1000000);
		return transactionId;
	}

	/// <summary>
	/// Uses the same timestamp-plus-random form as the transaction ID but without the prefix, so
	/// its length runs from 15 characters for a draw of 0 up to 20 for 999999.
	/// </summary>
	private string GenerateReferenceCode()
	{
		string nowString = DateTime.Now.ToString("yyyyMMddHHmmss");
		int randomInt = UnityEngine.Random.Range(0, 1000000);
		string referenceCode = nowString + randomInt;
		return referenceCode;
	}

	#endregion
}
