/*
 * Asks a payment endpoint, picked by the SDK's sandbox flag, about one merchant transaction by
 * posting a form with a fixed command value, the merchant code and key, and the transaction ID.
 * The error code and description, the gateway's transaction data and the merchant IDs are read
 * from the JSON reply one field at a time and handed to the stored success callback. Callbacks
 * live in single fields set by VerifyPayment, so a second call made before a reply arrives
 * replaces the first call's callbacks, and ClearCallback resets them.
 */
using System.Collections.Generic;
using UnityEngine;

public class VerifyPaymentHttpRequest : HttpRequest
{
	private const string CommandFieldName = "command";
	private const string MerchantCodeFieldName = "merchant_code";
	private const string MerchantKeyFieldName = "merchant_key";
	/// <summary>
	/// This key is used both to send the transaction ID and to read it back from the reply.
	/// </summary>
	private const string MerchantTransactionIdFieldName = "merchant_transaction_id";
	private const string ErrorcodeFieldName = "error_code";
	private const string ErrorDescriptionFieldName = "error_description";
	private const string TokenFieldName = "token";
	private const string PgwTransactionIdFieldName = "pgw_transaction_id";
	private const string PgwTransactionDateTimeFieldName = "pgw_transaction_datetime";
	private const string PgwAmountFieldName = "pgw_amount";
	private const string PgwCurrencyFieldName = "pgw_currency";
	private const string PgwProductcodeFieldName = "pgw_productcode";
	private const string PgwSerialFieldName = "pgw_serial";
	/// <summary>
	/// Looked up by exact key, so the reply must use this spelling for the channel name to be
	/// found.
	/// </summary>
	private const string PgwChannelNameFieldName = "pgwChannelName";
	private const string MerchantCustomerIdFieldName = "merchant_customer_id";

	private OnSuccessCallback onSuccessCallback;

	#region Public Methods

	/// <summary>
	/// Parameters arrive in the same order in which ParseJsonResponse reads the fields, with the
	/// amount passed as a float.
	/// </summary>
	public delegate void OnSuccessCallback(int code, string message, string token, string pgwTransactionId,
		string pgwTransactionDateTime, float pgwAmount, string pgwCurrency, string pgwProductcode, string pgwSerial,
		string pgwChannelName,string mechantTransactionId, string merchantCustomerId);

	public void VerifyPayment(string merchantCode, string merchantKey, string merchantTransactionId,
		OnSuccessCallback onSuccessCallback, OnFailureCallback onFailureCallback = null)
	{
		this.onSuccessCallback = onSuccessCallback;
		this.onFailureCallback = onFailureCallback;

		// The sandbox flag is checked on each call, so the endpoint follows the current mode.
		string url = PlayparkSDK.IsSandbox()
				? "http://203.0.113.10/ewallet_agent_mobile/api/"
				: "https://sdk.playpark.net/refill/agent/api/";
		
		WWW www = CreateWWW(merchantCode, merchantKey, merchantTransactionId, url);
		StartCoroutine(LoadCoroutine(www));
	}
	
	#endregion
	
	private WWW CreateWWW(string merchantCode, string merchantKey, string merchantTransactionId, string url)
	{
		WWWForm form = CreateWWWForm(merchantCode, merchantKey, merchantTransactionId);
		return CreateWWW(url, form);
	}

	/// <summary>
	/// Adds four fields, where the command value is fixed and the other three come from the caller.
	/// </summary>
	private WWWForm CreateWWWForm(string merchantCode, string merchantKey, string merchantTransactionId)
	{
		WWWForm form = new WWWForm();
		form.AddField(CommandFieldName, "CMD-3005");
		form.AddField(MerchantCodeFieldName, merchantCode);
		form.AddField(MerchantKeyFieldName, merchantKey);
		form.AddField(MerchantTransactionIdFieldName, merchantTransactionId);
		return form;
	}

	/// <summary>
	/// Reads every field whether or not the code signals an error, leaving the caller to check the
	/// code.
	/// </summary>
	protected override void ParseJsonResponse(Dictionary<string, string> dataDic)
	{
		int code = VELLABEX.Util.JsonUtil.GetIntFromDataDict(dataDic, ErrorcodeFieldName);
		string message = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, ErrorDescriptionFieldName);
		string token = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, TokenFieldName);
		string pgwTransactionId = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, PgwTransactionIdFieldName);
		string pgwTransactionDateTime = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, PgwTransactionDateTimeFieldName);
		// The amount is read through the integer helper and then stored as a float.
		float pgwAmount = VELLABEX.Util.JsonUtil.GetIntFromDataDict(dataDic, PgwAmountFieldName);
		string pgwCurrency = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, PgwCurrencyFieldName);
		string pgwProductCode = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, PgwProductcodeFieldName);
		string pgwSerial = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, PgwSerialFieldName);
		string pgwChannelName = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, PgwChannelNameFieldName);
		string mechantTransactionId = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, MerchantTransactionIdFieldName);
		string merchantCustomerId = VELLABEX.Util.JsonUtil.GetStringFromDataDict(dataDic, MerchantCustomerIdFieldName);

		// Called for every parsed reply; the caller treats code 0 as no error.
		onSuccessCallback(code, message, token, pgwTransactionId, pgwTransactionDateTime,
			pgwAmount, pgwCurrency, pgwProductCode, pgwSerial, pgwChannelName,
			mechantTransactionId, merchantCustomerId);
	}

	/// <summary>
	/// Drops this class's success callback before the base class clears its own callbacks.
	/// </summary>
	protected override void ClearCallback()
	{
		onSuccessCallback = null;
		base.ClearCallback();
	}
}
