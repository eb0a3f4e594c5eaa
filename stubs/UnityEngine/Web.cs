// Stand-in for Unity's web and bundle classes: WWW and WWWForm over HttpClient (which honours
// the standard http_proxy setting) and file:// URLs, AssetBundle (a downloaded file kept as
// bytes) and Caching (bundles kept in memory by URL and version).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
	}

	public class WWW : IDisposable
	{
		private static readonly HttpClient s_Client = new HttpClient();
		internal static int s_Pending;

		private readonly Task m_Task;
		private byte[] m_Bytes;
		private string m_Error;
		private int m_Version = -1;

		public string url { get; private set; }

		public WWW(string url) : this(url, (WWWForm)null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Interlocked.Increment(ref s_Pending);
			m_Task = Task.Run(() => Fetch(form));
		}

		private WWW(string url, byte[] cached, int version)
		{
			this.url = url;
			m_Bytes = cached;
			m_Version = version;
			m_Task = Task.CompletedTask;
		}

		private async Task Fetch(WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://"))
				{
					m_Bytes = File.ReadAllBytes(new Uri(url).LocalPath);
					return;
				}
				HttpResponseMessage response = form == null
					? await s_Client.GetAsync(url)
					: await s_Client.PostAsync(url, new FormUrlEncodedContent(form.m_Fields));
				byte[] body = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
				else m_Bytes = body;
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				Interlocked.Decrement(ref s_Pending);
			}
		}

		public bool isDone { get { return m_Task.IsCompleted; } }
		/// <summary>
		/// Progress jumps from 0 to 1 when the request finishes, where Unity reports the fraction
		/// received so far.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? m_Error : null; } }
		public byte[] bytes { get { return isDone ? m_Bytes : null; } }
		public string text { get { return bytes == null ? string.Empty : System.Text.Encoding.UTF8.GetString(bytes); } }

		public AssetBundle assetBundle
		{
			get
			{
				if (bytes == null) return null;
				// A LoadFromCacheOrDownload bundle enters Caching only when this property is read,
				// and only in memory for this process, while Unity writes it to its disk cache as
				// the download completes.
				if (m_Version >= 0) Caching.s_Bundles[url + "#" + m_Version] = bytes;
				return new AssetBundle { name = Path.GetFileName(url), bytes = bytes };
			}
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			byte[] cached;
			if (Caching.s_Bundles.TryGetValue(url + "#" + version, out cached)) return new WWW(url, cached, version);
			WWW www = new WWW(url);
			www.m_Version = version;
			return www;
		}

		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		public byte[] bytes { get; internal set; }
		public bool unloaded { get; private set; }
		public void Unload(bool unloadAllLoadedObjects) { unloaded = true; bytes = null; }
	}

	public static class Caching
	{
		internal static readonly Dictionary<string, byte[]> s_Bundles = new Dictionary<string, byte[]>();
		public static bool ready { get { return true; } }
		public static int expirationDelay { get; set; }
	}
}
