// Stand-in for the Playpark sign-in and billing SDK (the native plug-in and its Unity wrapper).
// Sign-in keeps its state in memory: Uninitialized until InitLogin, then LoggedOut/LoggedIn, with a
// user id kept per domain and a fresh token at each login. Billing answers unpaid (failure) unless a
// test sets TestPaymentToken. Callbacks are answered at once, within the call.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

namespace VELLABEX.Constants { }

public class PlayparkSDK : MonoBehaviour
{
	public delegate void OnRequestLoginSuccessCallback(string userId, string token);
	public delegate void OnRequestSwitchAccountSuccessCallback();
	public delegate void OnRequestBindAccountSuccessCallback(string userId, string token);
	public delegate void OnRequestWebTopUpSuccessCallback();
	public delegate void OnRequestPaymentSuccessCallback(string token);
	public delegate void OnRequestFailureCallback(string message);

	// Test switch: when a test sets a token, top-up and payments succeed with it. Null: unpaid.
	public static string TestPaymentToken = null;

	static bool s_IsSandbox;
	static string s_PartnerCode;
	static string s_PaymentMerchantCode;
	static string s_WalletMerchantCode;
	static int s_UserCount;
	static readonly Dictionary<VELLABEXConstants.DomainType, string> s_UserIds = new Dictionary<VELLABEXConstants.DomainType, string>();
	static VELLABEXConstants.DomainType s_Domain;
	static string s_UserId;
	static string s_Token;

	// Back to the state of a fresh start (for tests, which share static state).
	public static void Reset()
	{
		TestPaymentToken = null;
		s_IsSandbox = false;
		s_PartnerCode = null;
		s_PaymentMerchantCode = null;
		s_WalletMerchantCode = null;
		s_UserCount = 0;
		s_UserIds.Clear();
		s_UserId = null;
		s_Token = null;
	}

	public static void UseSandbox(bool isSandbox)
	{
		Debug.Log("PlayparkSDK.UseSandbox(" + isSandbox + ")");
		s_IsSandbox = isSandbox;
	}

	public static bool IsSandbox()
	{
		return s_IsSandbox;
	}

	public static void InitLogin(string partnerCode)
	{
		Debug.Log("PlayparkSDK.InitLogin(" + partnerCode + ")" + (s_IsSandbox ? " sandbox" : ""));
		s_PartnerCode = partnerCode;
	}

	public static void InitPaymentAndWalletPayment(string paymentMerchantCode, string paymentMerchantKey,
		string walletMerchantCode, string walletMerchantKey)
	{
		Debug.Log("PlayparkSDK.InitPaymentAndWalletPayment(" + paymentMerchantCode + ", " + walletMerchantCode + ")");
		s_PaymentMerchantCode = paymentMerchantCode;
		s_WalletMerchantCode = walletMerchantCode;
	}

	public static VELLABEXConstants.LoginStatus GetLoginStatus()
	{
		if (s_PartnerCode == null)
			return VELLABEXConstants.LoginStatus.Uninitialized;
		return s_UserId != null ? VELLABEXConstants.LoginStatus.LoggedIn : VELLABEXConstants.LoginStatus.LoggedOut;
	}

	public static bool IsLoggedIn()
	{
		return GetLoginStatus() == VELLABEXConstants.LoginStatus.LoggedIn;
	}

	public static void RequestLogin(VELLABEXConstants.DomainType domain, OnRequestLoginSuccessCallback onSuccess, OnRequestFailureCallback onFailure)
	{
		Debug.Log("PlayparkSDK.RequestLogin(" + domain + ")");
		if (s_PartnerCode == null)
		{
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UninitializedSDKLogin, null));
			return;
		}
		string userId;
		if (!s_UserIds.TryGetValue(domain, out userId))
		{
			s_UserCount++;
			userId = domain + "-" + s_UserCount;
			s_UserIds[domain] = userId;
		}
		s_Domain = domain;
		s_UserId = userId;
		s_Token = NewToken();
		onSuccess(s_UserId, s_Token);
	}

	public static void RequestAutoLogin(OnRequestLoginSuccessCallback onSuccess, OnRequestFailureCallback onFailure)
	{
		Debug.Log("PlayparkSDK.RequestAutoLogin()");
		if (s_PartnerCode == null)
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UninitializedSDKLogin, null));
		else if (s_UserId == null)
			onFailure("No saved login");
		else
			onSuccess(s_UserId, s_Token);
	}

	// Logs out and forgets the domain's account, so the next login there issues another user.
	public static void RequestSwitchAccount(VELLABEXConstants.DomainType domain, OnRequestSwitchAccountSuccessCallback onSuccess, OnRequestFailureCallback onFailure)
	{
		Debug.Log("PlayparkSDK.RequestSwitchAccount(" + domain + ")");
		if (s_PartnerCode == null)
		{
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UninitializedSDKLogin, null));
			return;
		}
		s_UserIds.Remove(domain);
		s_UserId = null;
		s_Token = null;
		onSuccess();
	}

	// Binds the signed-in (guest) user to an account: same user id, a fresh token.
	public static void RequestBindAccount(OnRequestBindAccountSuccessCallback onSuccess, OnRequestFailureCallback onFailure)
	{
		Debug.Log("PlayparkSDK.RequestBindAccount()");
		if (s_PartnerCode == null)
		{
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UninitializedSDKLogin, null));
			return;
		}
		if (s_UserId == null)
		{
			onFailure("User isn't logged in");
			return;
		}
		s_Token = NewToken();
		Debug.Log("PlayparkSDK: " + s_UserId + " (" + s_Domain + ") bound to an account");
		onSuccess(s_UserId, s_Token);
	}

	public static void RequestWebTopUp(VELLABEXConstants.WebTopUpMode mode, OnRequestWebTopUpSuccessCallback onSuccess, OnRequestFailureCallback onFailure)
	{
		Debug.Log("PlayparkSDK.RequestWebTopUp(" + mode + ")");
		if (s_WalletMerchantCode == null)
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UninitializedSDKWalletPayment, null));
		else if (TestPaymentToken == null)
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UserCancelled, "top-up not paid"));
		else
			onSuccess();
	}

	public static void RequestWalletPayment(string transactionId, string productCode, string productName, string amount, string currency,
		OnRequestPaymentSuccessCallback onSuccess, OnRequestFailureCallback onFailure)
	{
		Debug.Log("PlayparkSDK.RequestWalletPayment(" + transactionId + ", " + productCode + ", " + productName + ", " + amount + " " + currency + ")");
		if (s_WalletMerchantCode == null)
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UninitializedSDKWalletPayment, null));
		else if (TestPaymentToken == null)
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UserCancelled, "payment " + transactionId + " not paid"));
		else
			onSuccess(TestPaymentToken);
	}

	public static void RequestPayment(string transactionId, string productCode, OnRequestPaymentSuccessCallback onSuccess, OnRequestFailureCallback onFailure)
	{
		Debug.Log("PlayparkSDK.RequestPayment(" + transactionId + ", " + productCode + ")");
		if (s_PaymentMerchantCode == null)
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UninitializedSDKPayment, null));
		else if (TestPaymentToken == null)
			onFailure(GetFailureMessage((int)VELLABEXConstants.ErrorCode.UserCancelled, "payment " + transactionId + " not paid"));
		else
			onSuccess(TestPaymentToken);
	}

	// The SDK's own codes by name, e.g. "UninitializedSDKLogin (-101)"; a server's code with its message.
	public static string GetFailureMessage(int code, string message)
	{
		if (Enum.IsDefined(typeof(VELLABEXConstants.ErrorCode), code))
		{
			string text = (VELLABEXConstants.ErrorCode)code + " (" + code + ")";
			return string.IsNullOrEmpty(message) ? text : text + ": " + message;
		}
		return message + " (" + code + ")";
	}

	static string NewToken()
	{
		return Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
	}
}
