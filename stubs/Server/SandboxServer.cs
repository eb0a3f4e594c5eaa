// Stand-in for the sign-in/billing SDK's sandbox servers and for the game server:
// answers VerifyAuth on "/", VerifyPayment (CMD-3005) and VerifyWalletPayment (CMD-2005) on
// "/ewallet_agent_mobile/api/" (billing: always unpaid), and acks the game server calls under "/game/".
// Requests may arrive through an HTTP proxy setting (absolute-form request lines); routing is by path only.
using System.Net;
using System.Net.Sockets;
using System.Text;

public class SandboxServer
{
	public const int DefaultPort = 41180;

	HttpListener m_Listener;
	Task m_Loop;

	public int Port { get; private set; }

	public void Start(int port)
	{
		Port = port;
		m_Listener = new HttpListener();
		m_Listener.Prefixes.Add("http://+:" + port + "/");
		m_Listener.Start();
		Console.WriteLine("SandboxServer listening on http://+:" + port + "/");
		m_Loop = Task.Run(Loop);
	}

	// A free loopback port for tests that start the server in-process.
	public static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	public void Stop()
	{
		if (m_Listener == null)
			return;
		m_Listener.Close();
		m_Listener = null;
		try { m_Loop.Wait(2000); } catch (AggregateException) { }
	}

	async Task Loop()
	{
		HttpListener listener = m_Listener;
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			try { Handle(context); }
			catch (Exception e) { Console.WriteLine("SandboxServer error: " + e.Message); }
		}
	}

	void Handle(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		string body;
		using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
			body = reader.ReadToEnd();
		Console.WriteLine(request.HttpMethod + " " + request.RawUrl);

		Dictionary<string, string> form = ParseForm(body);
		string path = request.Url.AbsolutePath;
		string json = Route(path, form);
		if (json == null)
		{
			context.Response.StatusCode = 404;
			json = "{\"error_code\":404,\"error_desc\":\"Unknown path " + Escape(path) + "\"}";
		}
		Console.WriteLine("  -> " + json);

		byte[] data = Encoding.UTF8.GetBytes(json);
		context.Response.ContentType = "application/json";
		context.Response.ContentLength64 = data.Length;
		context.Response.OutputStream.Write(data, 0, data.Length);
		context.Response.Close();
	}

	// The JSON answer for a path and its form; null for an unknown path.
	public static string Route(string path, Dictionary<string, string> form)
	{
		if (path == "/")
			return VerifyAuth(form);
		if (path.TrimEnd('/') == "/ewallet_agent_mobile/api")
			return Agent(form);
		if (path.StartsWith("/game/"))
		{
			Console.WriteLine("  game server call " + path.Substring("/game/".Length) + ": " + string.Join("&", form.Select(p => p.Key + "=" + p.Value)));
			return "{\"result\":0}";
		}
		return null;
	}

	static string VerifyAuth(Dictionary<string, string> form)
	{
		string masterId = Get(form, "master_id");
		string token = Get(form, "token");
		if (masterId == "" || token == "")
			return "{\"error_code\":1001,\"error_desc\":\"Invalid master_id or token\"}";
		return "{\"error_code\":0,\"error_desc\":\"\",\"master_id\":\"" + Escape(masterId) + "\",\"ref\":\"" + Escape(Get(form, "ref")) + "\"}";
	}

	// Billing: no transaction is ever paid here.
	static string Agent(Dictionary<string, string> form)
	{
		string command = Get(form, "command");
		string transactionId = Escape(Get(form, "merchant_transaction_id"));
		if (command == "CMD-3005" || command == "CMD-2005")
			return "{\"error_code\":2002,\"error_description\":\"Transaction " + transactionId + " not found or not paid\",\"merchant_transaction_id\":\"" + transactionId + "\"}";
		return "{\"error_code\":1000,\"error_description\":\"Unknown command " + Escape(command) + "\"}";
	}

	static string Get(Dictionary<string, string> form, string key)
	{
		string value;
		return form.TryGetValue(key, out value) ? value : "";
	}

	static Dictionary<string, string> ParseForm(string body)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = pair.IndexOf('=');
			string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
			form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
		}
		return form;
	}

	static string Escape(string s)
	{
		return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
	}
}
