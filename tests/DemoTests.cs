/*
 * Drives the Demo scene by pressing buttons and typing into fields, then reads the screen text to
 * check saved configuration, sign-in flows, authentication checks and payment answers. Each test
 * starts with Open. Open reads TestEnv.Server first, resets the engine and the SDK, can clear the
 * saved keys, and runs one frame so the scene's Start has run. Click sets the pending button and
 * runs two frames. Field and Shown read lines of Engine.ScreenText; Shown also keeps stepping
 * frames until a web answer appears. The failure theory points the HttpClient.DefaultProxy address
 * at a TcpListener and restores it in finally.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The SDK demo screen, driven through its buttons on the Player's Demo scene, with the
/// server stand-in behind the proxy setting.
/// </summary>
public class DemoTests
{
	/// <summary>
	/// These are the keys Open deletes before loading the scene. Open(false) keeps them, which is
	/// how the restore test sees what Init wrote.
	/// </summary>
	private static readonly string[] PrefKeys = { "partnerCode", "walletPaymentMerchantCode", "walletPaymentMerchantKey",
		"paymentMerchantCode", "paymentMerchantKey", "domainType", "webTopUpMode", "isSandBox" };

	// A fresh SDK and the Demo scene after its first frame (Start restores the saved configuration).
	private static void Open(bool clearPrefs = true)
	{
		SandboxServer server = TestEnv.Server; // before any request: routes the sandbox URLs to loopback
		TestEnv.Fresh();
		PlayparkSDK.Reset();
		// The keys are cleared before LoadScene because Start reads them on the first frame.
		if (clearPrefs)
			foreach (string key in PrefKeys) PlayerPrefs.DeleteKey(key);
		Engine.LoadScene("Demo");
		Engine.Frame(1f / 60f);
	}

	// The button answers on the next pass; the pass after shows what its handler wrote.
	private static void Click(string button)
	{
		Engine.Click = button;
		Engine.Frame(1f / 60f);
		Engine.Frame(1f / 60f);
	}

	/// <summary>
	/// The text is split again on every access, so each read shows the latest frame. Field reads it
	/// twice: once to find the label and once to take the line after it.
	/// </summary>
	private static string[] Lines { get { return Engine.ScreenText.Split('\n'); } }

	// The text shown under a field label (first such label on the screen).
	private static string Field(string label)
	{
		return Lines[Array.IndexOf(Lines, label) + 1];
	}

	// The shown line that starts with prefix, waiting for a web answer.
	private static string Shown(string prefix)
	{
		// RunUntil steps frames until some line starts with prefix or the 15f limit runs out. On a
		// timeout, the message carries the whole screen.
		Assert.True(Engine.RunUntil(() => Lines.Any(l => l.StartsWith(prefix)), 15f), "no '" + prefix + "' on screen:\n" + Engine.ScreenText);
		// This takes the first matching line. The prefix "VerifyAuth." matches both the onSuccess
		// and the onFailure line.
		return Lines.First(l => l.StartsWith(prefix));
	}

	[Fact]
	public void Configuration_IsSavedOnInitAndRestoredAtTheNextStart()
	{
		Open();
		// On a fresh start, field 1 shows MOBILEGAME and sandbox is off. Fields render as {index:
		// text} and toggles as [label]  value.
		Assert.Contains("{1: MOBILEGAME}", Engine.ScreenText);
		Assert.Contains("[Use Sandbox:]  FALSE", Engine.ScreenText);

		// Fills the five text fields by index, then runs a frame so the scene picks the values up
		// before any click.
		for (int i = 1; i <= 5; i++) Engine.Typed[i] = "XYZ" + i;
		Engine.Frame(1f / 60f);
		// Domain is clicked twice because each click steps once; the reload later expects
		// Facebook.
		Click("Domain:");
		Click("Domain:");
		Click("Web Top-up Mode:");
		Click("Use Sandbox:");
		Click("Init");
		// This change comes after Init, so the reload must still show XYZ1 in field 1. Only Init's
		// press stored the values.
		Engine.Typed[1] = "NOT SAVED";
		Engine.Frame(1f / 60f);

		// Reopens without clearing the keys, so Start restores what Init stored.
		Open(false);
		for (int i = 1; i <= 5; i++) Assert.Contains("{" + i + ": XYZ" + i + "}", Engine.ScreenText);
		Assert.Contains("[Domain:]  Facebook", Engine.ScreenText);
		Assert.Contains("[Web Top-up Mode:]  WebView", Engine.ScreenText);
		Assert.Contains("[Use Sandbox:]  TRUE", Engine.ScreenText);
		// After the restore, the SDK itself is in sandbox mode, not only the label.
		Assert.True(PlayparkSDK.IsSandbox());
	}

	[Fact]
	public void SignIn_StatusLoginAutoLoginSwitchAndBind()
	{
		Open();
		Click("Check Login Status");
		// Before Init, the status check reports the SDK as uninitialized and Login fails with code
		// -101.
		Assert.Equal("Login Status ==> Playpark SDK for Authentication not initialized", Field("Message:"));
		Click("Login");
		Assert.Equal("RequestLogin.onFailure ==> message: UninitializedSDKLogin (-101)", Field("Message:"));

		Click("Init");
		Click("Check Login Status");
		Assert.Equal("Login Status ==> Logged Out", Field("Message:"));
		Click("Login");
		// Login fills both the user and the token. Auto Login while logged in keeps the same pair.
		string user = Field("User ID:"), token = Field("Token:");
		Assert.NotEqual("", user);
		Assert.NotEqual("", token);
		Assert.Equal("Success", Field("Message:"));
		Click("Check Login Status");
		Assert.Equal("Login Status ==> Logged In", Field("Message:"));
		Click("Auto Login");
		Assert.Equal(user, Field("User ID:"));
		Assert.Equal(token, Field("Token:"));

		// Binding keeps the user id but gives a new token.
		Click("Bind Account");
		Assert.Equal(user, Field("User ID:"));
		Assert.NotEqual(token, Field("Token:"));
		Assert.Equal("Success", Field("Message:"));

		// Switch Account logs the user out. A second switch is refused because no one is logged
		// in.
		Click("Switch Account");
		Assert.Equal("Success", Field("Message:"));
		Click("Check Login Status");
		Assert.Equal("Login Status ==> Logged Out", Field("Message:"));
		Click("Switch Account");
		Assert.Equal("RequestSwitchAccount ==> Can't switch account because user isn't logged in", Field("Message:"));
		Click("Auto Login"); // logged out: a login, another account of the domain
		Assert.NotEqual("", Field("User ID:"));
		Assert.NotEqual(user, Field("User ID:"));
	}

	[Fact]
	public void VerifyAuthentication_ServerErrorBeforeLoginAndMasterIdAfter()
	{
		Open();
		// The toggle is set before Init, the press that applies the settings.
		Click("Use Sandbox:");
		Click("Init");
		Click("Verify Authentication");
		// Without a login, the server's error code 1001 still arrives through onSuccess.
		Assert.Equal("VerifyAuth.onSuccess ==> message: Invalid master_id or token (1001)", Shown("VerifyAuth."));

		Click("Login");
		string user = Field("User ID:");
		Click("Verify Authentication");
		string shown = Shown("VerifyAuth.");
		Assert.StartsWith("VerifyAuth.onSuccess ==> masterId: " + user + " ,reference: ", shown);
		// Only the form of the reference is checked: at least 15 digits ending the line.
		Assert.Matches("reference: [0-9]{15,}$", shown);
	}

	[Fact]
	public void Payments_AnswerUnpaidAndTheirVerifyFindsNoPayment()
	{
		Open();
		Click("Web Top-up");
		// Web top-up before Init fails with -102, the wallet-payment uninitialized code.
		Assert.Equal("RequestWebTopUp.onFailure ==> message: UninitializedSDKWalletPayment (-102)", Shown("RequestWebTopUp."));

		Click("Use Sandbox:");
		Click("Init");
		Click("Web Top-up");
		// StartsWith is used because the failure line goes on past the message. For wallet and
		// direct payments, that tail carries the transaction id.
		Assert.StartsWith("RequestWebTopUp.onFailure ==> message: UserCancelled (-301)", Shown("RequestWebTopUp."));

		Click("Open Wallet Payment");
		string wallet = Shown("RequestWalletPayment.");
		Assert.StartsWith("RequestWalletPayment.onFailure ==> message: UserCancelled (-301)", wallet);
		// Takes the first space-separated word starting with TR; the verify answer must echo it.
		string walletId = wallet.Split(' ').First(w => w.StartsWith("TR"));
		Click("Verify Wallet Payment");
		// Verify gets the server's 2002 answer through onSuccess, as VerifyAuth got 1001.
		Assert.Equal("VerifyWalletPayment.onSuccess ==> message: Transaction " + walletId + " not found or not paid (2002)", Shown("VerifyWalletPayment."));

		Click("Open Direct Payment");
		string direct = Shown("RequestPayment.");
		Assert.StartsWith("RequestPayment.onFailure ==> message: UserCancelled (-301)", direct);
		string directId = direct.Split(' ').First(w => w.StartsWith("TR"));
		Click("Verify Direct Payment");
		Assert.Equal("VerifyPayment.onSuccess ==> message: Transaction " + directId + " not found or not paid (2002)", Shown("VerifyPayment."));
	}

	// HttpRequest's failure paths: the proxy setting points at a loopback port that is closed (the
	// server stopped), never answers, answers an HTTP error or answers what is not JSON.
	[Theory]
	[InlineData(null, "Connection refused")]
	[InlineData("", "Http Timeout")]
	[InlineData("HTTP/1.1 500 Internal Server Error\r\nContent-Length: 0\r\n\r\n", "500 Internal Server Error")]
	[InlineData("HTTP/1.1 200 OK\r\nContent-Length: 9\r\n\r\n<html>404", "Invalid Json Format")]
	public void VerifyAuthentication_FailureReachesOnFailure(string answer, string message)
	{
		Open();
		Click("Use Sandbox:");
		Click("Init");
		Click("Login");

		// Port 0 lets the system pick a free loopback port, which is read back from LocalEndpoint.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Socket accepted = null;
		// For a null answer the listener stops at once, so connections to the port are refused.
		if (answer == null) listener.Stop();
		else Task.Run(async () =>
		{
			// Accepts one connection and reads the request once. An empty answer sends nothing and
			// leaves the socket open, which the client reports as a timeout.
			accepted = await listener.AcceptSocketAsync();
			accepted.Receive(new byte[4096]);
			if (answer != "") accepted.Send(Encoding.ASCII.GetBytes(answer));
		});

		// The cast requires DefaultProxy to be a WebProxy. Its address is kept so finally can put
		// it back.
		WebProxy proxy = (WebProxy)HttpClient.DefaultProxy;
		Uri server = proxy.Address;
		proxy.Address = new Uri("http://127.0.0.1:" + port);
		try
		{
			Click("Verify Authentication");
			Assert.StartsWith("VerifyAuth.onFailure ==> message: " + message, Shown("VerifyAuth."));
		}
		finally
		{
			// The proxy is restored first because HttpClient.DefaultProxy is shared by every later
			// request in the process.
			proxy.Address = server;
			listener.Stop();
			// accepted is set only after the task accepts a connection, so it stays null in the
			// refused case.
			if (accepted != null) accepted.Close();
		}
	}
}
