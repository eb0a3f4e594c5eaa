using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shared set-up: the stand-ins' settings point at fresh folders, the Player's scenes are known,
/// log lines are kept, and the server stand-in runs in-process on a free port behind the proxy
/// setting, as the README's start does with http_proxy.
/// </summary>
public static class TestEnv
{
	public static readonly List<string> Logs = new List<string>();
	private static SandboxServer s_Server;

	[ModuleInitializer]
	internal static void Init()
	{
		Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N")));
		Environment.SetEnvironmentVariable("FB_GRAPH_DIR", Path.Combine(AppContext.BaseDirectory, "data", "FacebookGraph"));
		Application.logMessageReceived += (message, stack, type) => { lock (Logs) Logs.Add(message); };
		Scenes.Register();
		// Before any web request: WWW's HttpClient keeps the proxy it sees at its first request,
		// so a request made earlier would send the sandbox URLs to 203.0.113.10 itself.
		_ = Server;
	}

	/// <summary>Starts the server stand-in once and routes plain HTTP through it.</summary>
	public static SandboxServer Server
	{
		get
		{
			if (s_Server == null)
			{
				s_Server = new SandboxServer();
				s_Server.Start(SandboxServer.FreePort());
				HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + s_Server.Port);
				GeneralDefine.m_GameServerURL = "http://127.0.0.1:" + s_Server.Port + "/game/";
			}
			return s_Server;
		}
	}

	/// <summary>A fresh engine and log, for a test that starts from nothing.</summary>
	public static void Fresh()
	{
		Engine.Reset();
		lock (Logs) Logs.Clear();
	}

	public static bool Logged(string part)
	{
		lock (Logs) return Logs.Exists(l => l.Contains(part));
	}
}
