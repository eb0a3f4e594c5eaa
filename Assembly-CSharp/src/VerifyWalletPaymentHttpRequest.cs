/*
 * Sends one wallet-payment verification request to a payment gateway and passes the parsed reply
 * to a caller-supplied callback. VerifyWalletPayment stores the callbacks and picks a sandbox or
 * live endpoint. It builds a form POST through CreateWWW and CreateWWWForm and starts the
 * inherited LoadCoroutine on it. ParseJsonResponse overrides the base hook that receives the reply
 * as a string dictionary, reads each field and forwards them all to onSuccessCallback.
 * ClearCallback drops the stored delegate.
 */
using System.Collections.Generic;
using VELLABEX.Util;

public class VerifyWalletPaymentHttpRequest : HttpRequest
{
	/// <summary>
	/// Request field names come first and the response keys follow; merchant_transaction_id is used
	/// both when sending and when reading the reply.
	/// </summary>
	const string CommandFieldName = "command";
	const string MerchantCodeFieldName = "merchant_code";
	const string MerchantKeyFieldName = "merchant_key";
	const string MerchantTransactionIdFieldName = "merchant_transaction_id";

	const string ErrorcodeFieldName = "error_code";
	const string ErrorDescriptionFieldName = "error_description";
	const string TokenFieldName = "token";
	const string PgwTransactionIdFieldName = "pgw_transaction_id";
	const string PgwTransactionDateTimeFieldName = "pgw_transaction_datetime";
	const string PgwAmountFieldName = "pgw_amount";
	const string PgwPayerFieldName = "pgw_payer";
	const string PgwBalanceBeforeFieldName = "pgw_balance_before";
	const string PgwBalanceAfterFieldName = "pgw_balance_after";
	const string MerchantCustomerIdFieldName = "merchant_customer_id";
	const string MerchantItemNameFieldName = "merchant_item_name";
	const string MerchantItemAmountFieldName = "merchant_item_amount";
	const string MerchantItemCurrencyFieldName = "merchant_item_currency";




	/// <summary>
	/// The code argument carries the gateway's error_code, and ParseJsonResponse always calls this
	/// delegate, so the receiver must check code itself.
	/// </summary>
	public delegate void OnSuccessCallback(int code,string message, string token,
	                                       string pgwTransactionId, string pgwTransactionDateTime, int pgwAmount, string pgwPayer, int pgwBalanceBefore, int pgwBalanceAfter, string mechantTransactionId,
	                                       string merchantCustomerId,
	                                       string merchantItemName,
	                                       float merchantItemAmount,
	                                       string merchantItemCurrency);


	/// <summary>
	/// Set on each call by VerifyWalletPayment and cleared by ClearCallback; onFailureCallback is
	/// the inherited counterpart.
	/// </summary>
	OnSuccessCallback onSuccessCallback;

	public VerifyWalletPaymentHttpRequest()
	{
	}


	public void VerifyWalletPayment
	(
		string merchantCode,
		string merchantKey,
		string merchantTransactionId,
		OnSuccessCallback onSuccessCallback,
		OnFailureCallback onFailureCallback = null
	)
	{
		// Callbacks are stored before the coroutine starts so they are in place when the response
		// arrives.
		this.onSuccessCallback = onSuccessCallback;
		this.onFailureCallback = onFailureCallback;

		// IsSandbox selects the test endpoint over plain HTTP, otherwise the live one over HTTPS.
		string url = PlayparkSDK.IsSandbox() ? "http://203.0.113.10/ewallet_agent_mobile/api/" : "https://sdk.paygate.example/refill/agent/api/";
		
		var request = CreateWWW(merchantCode, merchantKey, merchantTransactionId,url);
		// The request proceeds in a coroutine, so this method returns before any callback runs.
		this.StartCoroutine(LoadCoroutine(request));
	}
	
	UnityEngine.WWW CreateWWW(
		string merchantCode,
		string merchantKey,
		string merchantTransactionId,
		string url
	)
	{
		UnityEngine.WWWForm postData = CreateWWWForm(
			merchantCode,
			merchantKey,
			merchantTransactionId
		);
		
		// Delegates to the inherited overload that takes a URL and a form.
		return CreateWWW(url, postData);
	}
	UnityEngine.WWWForm CreateWWWForm(
		string merchantCode,
		string merchantKey,
		string merchantTransactionId
	)
	{
		UnityEngine.WWWForm postData = new UnityEngine.WWWForm();
		// Fixed command value sent with every verification request.
		postData.AddField(CommandFieldName, "CMD-2005");
		postData.AddField(MerchantCodeFieldName, merchantCode);
		postData.AddField(MerchantKeyFieldName, merchantKey);
		postData.AddField(MerchantTransactionIdFieldName, merchantTransactionId);
		return postData;
	}


	protected override void ParseJsonResponse(Dictionary<string, string> dataDic)
	{
		// Absent or non-numeric fields fall back to 0 or an empty string through JsonUtil, so a
		// partial reply still reaches the callback.
		int errorCode = JsonUtil.GetIntFromDataDict(dataDic, ErrorcodeFieldName);
		string description = JsonUtil.GetStringFromDataDict(dataDic, ErrorDescriptionFieldName);
		string token = JsonUtil.GetStringFromDataDict(dataDic, TokenFieldName);
		string pgwTransactionId = JsonUtil.GetStringFromDataDict(dataDic, PgwTransactionIdFieldName);
		string pgwTransactionDatetime = JsonUtil.GetStringFromDataDict(dataDic, PgwTransactionDateTimeFieldName);
		int pgwAmount = JsonUtil.GetIntFromDataDict(dataDic, PgwAmountFieldName);
		string pgwPayer = JsonUtil.GetStringFromDataDict(dataDic, PgwPayerFieldName);
		int pgwBalanceBefore = JsonUtil.GetIntFromDataDict(dataDic, PgwBalanceBeforeFieldName);
		int pgwBalanceAfter = JsonUtil.GetIntFromDataDict(dataDic, PgwBalanceAfterFieldName);

		string merchantTransactionId = JsonUtil.GetStringFromDataDict(dataDic, MerchantTransactionIdFieldName);
		string merchantCustomerId = JsonUtil.GetStringFromDataDict(dataDic, MerchantCustomerIdFieldName);
		string merchantItemName = JsonUtil.GetStringFromDataDict(dataDic, MerchantItemNameFieldName);
		// Read as a float with invariant culture, so "9.99" gives 9.99, whereas the integer pgw
		// fields would turn "9.99" into 0.
		float merchantItemAmount = JsonUtil.GetFloatFromDataDict(dataDic, MerchantItemAmountFieldName);
		string merchantItemCurrency = JsonUtil.GetStringFromDataDict(dataDic, MerchantItemCurrencyFieldName);

		onSuccessCallback(
			errorCode,
			description,
			token,
			pgwTransactionId,
			pgwTransactionDatetime,
			pgwAmount,
			pgwPayer,
			pgwBalanceBefore,
			pgwBalanceAfter,
			merchantTransactionId,
			merchantCustomerId,
			merchantItemName,
			merchantItemAmount,
			merchantItemCurrency
		);
	}

	protected override void ClearCallback()
	{
		onSuccessCallback = null;
		// Clears this class's delegate first, then lets the base clear its own.
		base.ClearCallback();
	}
}
