// Stands in for the Facebook SDK for Unity (namespace Facebook.Unity). Sign-in is not rebuilt: the
// stand-in answers as one signed-in stand-in user, whose id, name and friends the Graph API queries
// fetch from the stand-in web server (http://graph.facebook.com/..., reached only through an
// http_proxy that points at this machine; otherwise the result carries an Error). As with the SDK,
// callbacks come on a later frame (through a hidden runner object), never inside the call.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isUnityShown);
	public delegate void FacebookDelegate<T> (T result) where T : IResult;

	public enum HttpMethod { GET, POST, DELETE }

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}
	public interface ILoginResult : IResult { }
	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult { }

	class FBResult : ILoginResult, IGraphResult, IAppRequestResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public bool Cancelled { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }

		public static FBResult FromJson (string raw) {
			return new FBResult { RawResult = raw, ResultDictionary = Facebook.MiniJSON.Json.Deserialize(raw) as IDictionary<string, object> };
		}
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string TokenString { get; internal set; }
		public string UserId { get; internal set; }
	}

	public static class FB
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp () { }

		/// <summary>Signs in as the stand-in server's user; the token is a fresh session id.</summary>
		public static void LogInWithReadPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			Later(() => Get("me?fields=id"), me => {
				object id = null;
				if (me.Error == null && (me.ResultDictionary == null || !me.ResultDictionary.TryGetValue("id", out id)))
					me.Error = "no user id in the answer";
				FBResult result;
				if (me.Error != null) {
					result = new FBResult { Error = me.Error };
				} else {
					AccessToken.CurrentAccessToken = new AccessToken { UserId = id.ToString(), TokenString = Guid.NewGuid().ToString("N") };
					result = FBResult.FromJson(Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object> {
						{ "user_id", AccessToken.CurrentAccessToken.UserId }, { "access_token", AccessToken.CurrentAccessToken.TokenString } }));
				}
				if (callback != null) callback(result);
			});
		}

		public static void LogOut () { AccessToken.CurrentAccessToken = null; }

		public static void API (string query, HttpMethod method, FacebookDelegate<IGraphResult> callback) {
			Later(() => method == HttpMethod.GET ? Get(query.TrimStart('/')) : new FBResult { Error = "only GET is served" },
				result => { if (callback != null) callback(result); });
		}

		/// <summary>No dialog headless: the stand-in user sends the request to the given ids.</summary>
		public static void AppRequest (string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
			int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback) {
			FBResult result = !IsLoggedIn ? new FBResult { Error = "not logged in" }
				: FBResult.FromJson(Facebook.MiniJSON.Json.Serialize(new Dictionary<string, object> {
					{ "request", Guid.NewGuid().ToString("N") }, { "to", string.Join(",", to ?? new string[0]) } }));
			Later(() => result, r => { if (callback != null) callback(r); });
		}

		/// <summary>Runs work off the frame loop and hands its result to done on a later frame.</summary>
		static void Later (Func<FBResult> work, Action<FBResult> done) {
			FBRunner.Ensure();
			Task.Run(work).ContinueWith(t => FBRunner.Post(() => done(t.IsFaulted ? new FBResult { Error = t.Exception.InnerException.Message } : t.Result)));
		}

		static FBResult Get (string path) {
			Uri uri = new Uri("http://graph.facebook.com/" + path);
			// Only a proxy on this machine (the stand-in server) is ever contacted.
			IWebProxy proxy = HttpClient.DefaultProxy;
			Uri via = proxy.IsBypassed(uri) ? null : proxy.GetProxy(uri);
			if (via == null || !(via.IsLoopback))
				return new FBResult { Error = "no stand-in server: http_proxy does not point at this machine" };
			try {
				using (HttpResponseMessage response = http.GetAsync(uri).GetAwaiter().GetResult()) {
					string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) return new FBResult { Error = (int)response.StatusCode + " " + body, RawResult = body };
					return FBResult.FromJson(body);
				}
			} catch (Exception ex) {
				return new FBResult { Error = ex.Message };
			}
		}
	}

	class FBRunner : MonoBehaviour
	{
		static FBRunner runner;
		static readonly Queue<Action> pending = new Queue<Action>();

		internal static void Ensure () {
			if (runner != null) return;
			GameObject go = new GameObject("~FacebookCallbacks");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<FBRunner>();
		}

		internal static void Post (Action action) { lock (pending) pending.Enqueue(action); }

		void Update () {
			int n;
			lock (pending) n = pending.Count;
			// Only what was waiting at the frame's start; callbacks posted meanwhile run next frame.
			for (int i = 0; i < n; i++) {
				Action action;
				lock (pending) action = pending.Dequeue();
				action();
			}
		}
	}

	public static class Utilities
	{
		public static bool TryGetValue<T> (IDictionary<string, object> dictionary, string key, out T value) {
			object found;
			if (dictionary != null && dictionary.TryGetValue(key, out found) && found is T) {
				value = (T)found;
				return true;
			}
			value = default(T);
			return false;
		}
	}
}
