// Stand-in for Unity's value types and stored data: vectors, colours, textures, PlayerPrefs (a
// file in the folder of the setting UNITY_PREFS_DIR), Resources (files under the folder of the
// setting UNITY_RESOURCES_DIR, default the Resources folder beside the program), TextAsset and
// audio (a clip only has a length; nothing is heard).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0f, 0f, 0f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Both calls do nothing here, so the texture keeps no pixels, while Unity sets the pixels
		/// and uploads them.
		/// </summary>
		public void SetPixels(Color[] colors) { }
		public void Apply() { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		private float m_EndTime = -1f;
		public AudioClip clip { get; set; }
		public bool isPlaying { get { return Time.time < m_EndTime; } }
		public void Play() { m_EndTime = Time.time + (clip != null ? clip.length : 0f); }
		public void Stop() { m_EndTime = -1f; }
	}

	public static class Resources
	{
		public static string Folder
		{
			get { return Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR") ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
			// Only a T of exactly TextAsset finds a file, the first of that name with any
			// extension, and any other type gives null, where Unity loads assets of that type.
			if (file == null || typeof(T) != typeof(TextAsset)) return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> s_Values;

		private static string FilePath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("UNITY_PREFS_DIR")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player-prefs");
				return Path.Combine(dir, "prefs.json");
			}
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
					s_Values = File.Exists(FilePath)
						? LitJson.JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				return s_Values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key, string defaultValue = "") { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Ints are kept as text, so GetInt also reads a SetString value that parses, which Unity,
		/// keeping each type apart, does not.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { int v; return int.TryParse(GetString(key), out v) ? v : defaultValue; }
		/// <summary>
		/// Every change is written to disk at once, while Unity writes only on Save or when the
		/// player quits.
		/// </summary>
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, LitJson.JsonMapper.ToJson(Values));
		}
	}
}
