// Stand-in for the Unity player loop: the host's part that keeps the objects of the open scene,
// loads scenes by name from builders the host registers, and runs frames (Start, Update,
// coroutines, OnGUI, destruction, pending scene loads). Not a Unity API; the Player and the tests
// drive it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<GameObject> s_ToDestroy = new List<GameObject>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		private static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		private static string s_PendingScene;

		/// <summary>Text of the last OnGUI pass, one line an element; empty when nothing drew.</summary>
		public static string ScreenText { get; internal set; } = string.Empty;
		/// <summary>The button with this text returns true on the next OnGUI pass.</summary>
		public static string Click;
		/// <summary>Text field n (1-based, as printed) returns this text on the next OnGUI pass.</summary>
		public static readonly Dictionary<int, string> Typed = new Dictionary<int, string>();
		/// <summary>Input.GetKeyDown is true for this key during the next frame.</summary>
		public static KeyCode? Key;
		public static bool QuitRequested { get; internal set; }

		/// <summary>True while a coroutine or a web request is still running.</summary>
		public static bool Busy { get { return WWW.s_Pending > 0 || s_Coroutines.Exists(c => !c.m_Done); } }

		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

		internal static void RequestScene(string name) { s_PendingScene = name; }

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the builder runs.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.transform.root.gameObject.m_KeepOnLoad) DestroyNow(go);
			Application.loadedLevelName = name;
			Action build;
			if (s_Scenes.TryGetValue(name, out build)) build();
			else Debug.Log("Scene '" + name + "' is not known to the Player: loaded empty");
		}

		/// <summary>Destroys every object and coroutine, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) DestroyNow(go);
			s_Coroutines.Clear();
			s_PendingScene = null;
			Click = null;
			Typed.Clear();
			Key = null;
			QuitRequested = false;
			ScreenText = string.Empty;
		}

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Frame(float dt)
		{
			Time.Advance(dt);
			Input.s_KeyDown = Key;
			Key = null;

			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabled && mb.m_Awoken) live.Add(mb);
				}
			}
			foreach (MonoBehaviour mb in live)
				if (!mb.m_Started && mb.gameObject.activeInHierarchy) { mb.m_Started = true; mb.Invoke("Start"); }
			foreach (MonoBehaviour mb in live)
				if (mb.gameObject.activeInHierarchy && !mb.gameObject.m_Destroyed) mb.Invoke("Update");

			foreach (Coroutine co in s_Coroutines.ToArray())
				if (!co.m_Done && co.Ready()) co.Step();
			s_Coroutines.RemoveAll(c => c.m_Done);

			GUILayout.BeginPass();
			foreach (MonoBehaviour mb in live)
				if (mb.gameObject.activeInHierarchy && !mb.gameObject.m_Destroyed) mb.Invoke("OnGUI");
			ScreenText = GUILayout.EndPass();
			Click = null;
			Typed.Clear();
			Input.s_KeyDown = null;

			foreach (GameObject go in s_ToDestroy.ToArray()) DestroyNow(go);
			s_ToDestroy.Clear();

			if (s_PendingScene != null)
			{
				string scene = s_PendingScene;
				s_PendingScene = null;
				LoadScene(scene);
			}
		}

		/// <summary>Runs frames of 1/60 s for that long in simulated time.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds; t += 1f / 60f) Frame(1f / 60f);
		}

		/// <summary>Runs frames until the condition holds, waiting on real time for web requests; false on time-out.</summary>
		public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f)
		{
			DateTime end = DateTime.Now.AddSeconds(timeoutSeconds);
			while (!condition())
			{
				if (DateTime.Now > end) return false;
				Frame(1f / 60f);
				if (WWW.s_Pending > 0) System.Threading.Thread.Sleep(5);
			}
			return true;
		}

		private static void DestroyNow(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
			go.m_Destroyed = true;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb is not null && mb.m_Awoken) mb.Invoke("OnDestroy");
			}
			if (go.transform.parent != null) go.transform.parent = null;
			s_Objects.Remove(go);
		}
	}
}
