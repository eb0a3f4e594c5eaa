// Stand-in for Unity's player and device facts: Application, Time, Screen, SystemInfo,
// QualitySettings, Random, Mathf, Debug, Input, Network. Settings: UNITY_PLATFORM (a RuntimePlatform
// name, default LinuxPlayer).
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		public static RuntimePlatform platform
		{
			get
			{
				RuntimePlatform p;
				return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out p) ? p : RuntimePlatform.LinuxPlayer;
			}
		}

		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static int targetFrameRate { get; set; } = -1;

		public static void LoadLevel(string name) { Engine.RequestScene(name); }

		public static void Quit() { Engine.QuitRequested = true; }

		internal static void Log(string message, LogType type)
		{
			string prefix = type == LogType.Log ? string.Empty : type.ToString().ToUpperInvariant() + ": ";
			Console.WriteLine(prefix + message);
			if (logMessageReceived != null) logMessageReceived(message, string.Empty, type);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Log(Convert.ToString(message), LogType.Log); }
		public static void LogError(object message) { Application.Log(Convert.ToString(message), LogType.Error); }
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			// realtimeSinceStartup grows by the simulated step rather than by wall-clock time as
			// in Unity, and unlike time it ignores timeScale.
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 160f;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// .NET seeds string hashing per process, so this value changes from run to run, while
		/// Unity's stays fixed for a device.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return Environment.MachineName.GetHashCode().ToString("x8"); } }
		public static string deviceModel { get { return "Player stand-in"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string graphicsDeviceName { get { return "None"; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class Random
	{
		private static System.Random s_Random = new System.Random();
		private static int s_Seed;

		public static int seed { get { return s_Seed; } set { s_Seed = value; s_Random = new System.Random(value); } }
		public static float value { get { return (float)s_Random.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public enum KeyCode { None, Escape, Return, Space, Backspace }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static KeyCode? s_KeyDown;
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index"); }
		public static bool GetKeyDown(KeyCode key) { return s_KeyDown == key; }
	}

	public struct NetworkPlayer
	{
		public string ipAddress
		{
			get
			{
				IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
				return (address ?? IPAddress.Loopback).ToString();
			}
		}
	}

	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}
}
