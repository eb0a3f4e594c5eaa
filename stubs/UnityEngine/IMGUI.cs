// Stand-in for Unity's immediate-mode GUI (GUI.skin, GUIStyle, GUILayout), drawn as text: one line
// an element, a horizontal group on one line. Buttons print as [text], text fields as {n: text};
// Engine.Click and Engine.Typed answer them on the next pass.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public enum EventType { Layout }

	/// <summary>The event an OnGUI pass handles. The stand-in runs one pass a frame that lays out and
	/// draws at once, so its event is Layout.</summary>
	public class Event
	{
		public static Event current { get; } = new Event();
		public EventType type { get { return EventType.Layout; } }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public RectOffset margin = new RectOffset();
		public RectOffset padding = new RectOffset();
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public FontStyle fontStyle;
		public int fontSize;
		public bool stretchHeight, stretchWidth, wordWrap;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			// The copy shares other's margin and padding objects and leaves normal, hover and
			// active new and empty, while Unity's copy constructor gives a separate style with
			// every setting copied.
			margin = other.margin; padding = other.padding; alignment = other.alignment; fontStyle = other.fontStyle;
			fontSize = other.fontSize; stretchHeight = other.stretchHeight; stretchWidth = other.stretchWidth; wordWrap = other.wordWrap;
		}
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin();
	}

	public class GUILayoutOption
	{
		internal GUILayoutOption() { }
	}

	public static class GUILayout
	{
		private static readonly StringBuilder s_Screen = new StringBuilder();
		private static readonly List<string> s_Line = new List<string>();
		private static int s_Horizontal;
		private static int s_TextFields;

		internal static void BeginPass() { s_Screen.Length = 0; s_Line.Clear(); s_Horizontal = 0; s_TextFields = 0; }

		internal static string EndPass() { Flush(); return s_Screen.ToString(); }

		private static void Put(string element)
		{
			s_Line.Add(element);
			if (s_Horizontal == 0) Flush();
		}

		private static void Flush()
		{
			if (s_Line.Count == 0) return;
			s_Screen.AppendLine(string.Join("  ", s_Line));
			s_Line.Clear();
		}

		public static GUILayoutOption MinWidth(float w) { return new GUILayoutOption(); }
		public static GUILayoutOption MinHeight(float h) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxWidth(float w) { return new GUILayoutOption(); }

		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { Put(text.Length == 0 ? "----" : "== " + text + " =="); }

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Put(text); }

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			Put("[" + text + "]");
			// Every button whose text equals Engine.Click returns true in that pass, not only the
			// one button a click in Unity would hit.
			return Engine.Click == text;
		}

		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			int n = ++s_TextFields;
			string typed;
			if (Engine.Typed.TryGetValue(n, out typed)) text = typed;
			Put("{" + n + ": " + text + "}");
			return text;
		}

		public static void Space(float pixels) { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { s_Horizontal++; }
		public static void EndHorizontal() { if (--s_Horizontal == 0) Flush(); }
		/// <summary>
		/// The scroll position comes back unchanged, while Unity returns the position after the
		/// user scrolls.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
