/*
 * Holds shared SDK constants: error message strings and enums for login domain, error codes, login
 * state and top-up display mode.
 */
using System;

public class VELLABEXConstants
{
	public const string ErrorMessageInvalidJsonFormat = "Invalid Json Format";
	public const string ErrorMessageTimeOut = "Http Timeout";
	public const string ErrorMessageHttpAbort = "Http request is abort";

	public enum DomainType
	{
		None,
		PlayID,
		Facebook,
		Line,
		GooglePlus,
		Guest
	}

	public enum ErrorCode
	{
		/// <summary>
		/// Negative codes fall in ranges: -10x for an uninitialized SDK, -30x for exceptions and
		/// cancellation, -50x for network problems.
		/// </summary>
		UninitializedSDKLogin = -101,
		UninitializedSDKWalletPayment = -102,
		UninitializedSDKPayment = -103,
		Exception = -300,
		UserCancelled = -301,
		NoInternetConnection = -500,
		TimeOut = -501,
		HttpAbort = -502
	}
	
	public enum LoginStatus
	{
		Uninitialized,
		LoggedIn,
		LoggedOut
	}
	
	public enum WebTopUpMode
	{
		WebBrowser,
		WebView
	}

}
