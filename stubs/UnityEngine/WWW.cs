// Stand-in for the Unity engine: WWW. Real HTTP through System.Net.Http.HttpClient (which honours the standard
// http_proxy setting) and file:// reads, started in the constructor on a background task; isDone flips when done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		volatile bool m_Done;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		Dictionary<string, string> m_Headers = new Dictionary<string, string>();

		public string url { get; private set; }

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Task.Run(() => Fetch(postData, headers));
		}

		async Task Fetch(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
				{
					string path = uri.LocalPath;
					if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
					else m_Error = "Couldn't open file " + path;
					return;
				}
				using (HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri))
				{
					if (postData != null)
					{
						req.Content = new ByteArrayContent(postData);
						req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					}
					if (headers != null)
						foreach (var h in headers)
							if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null) { req.Content.Headers.Remove(h.Key); req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
					using (HttpResponseMessage resp = await s_Client.SendAsync(req, m_Cancel.Token).ConfigureAwait(false))
					{
						Dictionary<string, string> hs = new Dictionary<string, string>();
						hs["STATUS"] = "HTTP/" + resp.Version + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
						foreach (var h in resp.Headers) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						foreach (var h in resp.Content.Headers) hs[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						m_Headers = hs;
						m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
					}
				}
			}
			catch (OperationCanceledException) { m_Error = m_Cancel.IsCancellationRequested ? "aborted" : "Request timeout"; }
			catch (Exception e) { m_Error = e.InnerException != null ? e.InnerException.Message : e.Message; }
			finally { m_Done = true; }
		}

		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Progress only jumps from 0 to 1 in this stub, whereas Unity reports intermediate
		/// download progress.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }
		public float uploadProgress { get { return m_Done ? 1f : 0f; } }
		public int bytesDownloaded { get { return m_Done ? m_Bytes.Length : 0; } }
		public string error { get { return m_Done ? m_Error : null; } }
		public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }
		public string text { get { return m_Done ? Engine.DecodeText(m_Bytes) : ""; } }
		public Dictionary<string, string> responseHeaders { get { return m_Headers; } }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); LoadImageIntoTexture(t); return t; } }
		public Texture2D textureNonReadable { get { return texture; } }
		/// <summary>
		/// A new empty clip is returned and the downloaded bytes are ignored, unlike Unity, which
		/// builds the clip from the response data.
		/// </summary>
		public AudioClip audioClip { get { return new AudioClip(); } }
		public AudioClip GetAudioClip(bool threeD) { return audioClip; }
		public AudioClip GetAudioClip(bool threeD, bool stream) { return audioClip; }
		public void LoadImageIntoTexture(Texture2D tex) { if (tex != null) tex.LoadImage(bytes); }
		public AssetBundle assetBundle
		{
			get
			{
				if (!m_Done || m_Error != null) return null;
				// The bundle is made from no downloaded data and only takes its name from the URL,
				// unlike Unity, which loads the bundle from the response bytes.
				AssetBundle b = new AssetBundle();
				string p = url; int q = p.IndexOf('?'); if (q >= 0) p = p.Substring(0, q);
				b.name = Path.GetFileNameWithoutExtension(p);
				return b;
			}
		}
		public void Dispose() { if (!m_Done) m_Cancel.Cancel(); }

		/// <summary>
		/// The version and crc are ignored and no cache is used in this stub, unlike Unity, which
		/// caches bundles by version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s ?? ""); }
	}

	public class WWWForm
	{
		readonly StringBuilder m_Data = new StringBuilder();
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
		public byte[] data { get { return Encoding.UTF8.GetBytes(m_Data.ToString()); } }
		public void AddField(string fieldName, string value) { if (m_Data.Length > 0) m_Data.Append('&'); m_Data.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}
}
