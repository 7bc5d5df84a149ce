// Stand-in for the game's web endpoints (login-server lookup, JSON tables, bundle XML files, Facebook desktop
// login and Graph queries, receipt check, images). A small HTTP/1.1 server on 127.0.0.1 that takes both the
// proxy form ("GET http://host/path HTTP/1.1", as sent through http_proxy) and the origin form of a request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	public static class Web
	{
		// A 1x1 transparent PNG: the placeholder for every picture the client asks for.
		static readonly byte[] BlankPng = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

		static int s_port;
		static string s_dataDir;
		static Dictionary<string, string> s_files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public static void Start(int port, string dataDir)
		{
			s_port = port;
			s_dataDir = dataDir;
			if (dataDir != null && Directory.Exists(dataDir))
				foreach (string f in Directory.GetFiles(dataDir, "*", SearchOption.AllDirectories))
					s_files[Path.GetFileName(f)] = f;
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("listening web http://127.0.0.1:" + port + " (data " + (dataDir ?? "none") + ", " + s_files.Count + " files)");
			Task.Run(async () =>
			{
				while (true)
				{
					TcpClient c = await listener.AcceptTcpClientAsync();
					_ = Task.Run(() => Serve(c));
				}
			});
		}

		static void Serve(TcpClient client)
		{
			try
			{
				using (client)
				{
					NetworkStream ns = client.GetStream();
					while (true)
					{
						string line = ReadLine(ns);
						if (string.IsNullOrEmpty(line)) return;
						string[] parts = line.Split(' ');
						if (parts.Length < 2) return;
						string method = parts[0], target = parts[1], host = null;
						int length = 0;
						bool close = parts.Length > 2 && parts[2] == "HTTP/1.0";
						string h;
						while (!string.IsNullOrEmpty(h = ReadLine(ns)))
						{
							int colon = h.IndexOf(':');
							if (colon < 0) continue;
							string name = h.Substring(0, colon).Trim().ToLowerInvariant(), value = h.Substring(colon + 1).Trim();
							if (name == "host") host = value;
							else if (name == "content-length") int.TryParse(value, out length);
							else if (name == "connection" || name == "proxy-connection") close = value.Equals("close", StringComparison.OrdinalIgnoreCase);
						}
						byte[] body = new byte[length];
						for (int got = 0; got < length; )
						{
							int n = ns.Read(body, got, length - got);
							if (n <= 0) return;
							got += n;
						}
						// Proxy form carries the host in the request line; origin form in the Host header.
						string path = target, query = string.Empty;
						if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
						{
							var uri = new Uri(target);
							host = uri.Authority;
							path = uri.AbsolutePath;
							query = uri.Query;
						}
						else
						{
							int q = target.IndexOf('?');
							if (q >= 0) { query = target.Substring(q); path = target.Substring(0, q); }
						}
						if (method == "CONNECT") { Write(ns, 405, "text/plain", Encoding.UTF8.GetBytes("no tunnels here"), true); return; }
						string type;
						int status = 200;
						byte[] reply = Route(host ?? string.Empty, Uri.UnescapeDataString(path), ParseQuery(query), ref status, out type);
						Console.WriteLine("web " + method + " " + (host ?? "") + path + query + " -> " + status + " " + reply.Length + "B");
						Write(ns, status, type, method == "HEAD" ? new byte[0] : reply, close);
						if (close) return;
					}
				}
			}
			catch (IOException) { }
			catch (Exception e) { Console.WriteLine("web error: " + e.Message); }
		}

		static Dictionary<string, string> ParseQuery(string query)
		{
			var d = new Dictionary<string, string>();
			foreach (string kv in query.TrimStart('?').Split('&'))
			{
				if (kv.Length == 0) continue;
				int eq = kv.IndexOf('=');
				if (eq < 0) d[Uri.UnescapeDataString(kv)] = string.Empty;
				else d[Uri.UnescapeDataString(kv.Substring(0, eq))] = Uri.UnescapeDataString(kv.Substring(eq + 1).Replace('+', ' '));
			}
			return d;
		}

		static byte[] Text(string s, string t, out string type) { type = t; return Encoding.UTF8.GetBytes(s); }

		static byte[] Route(string host, string path, Dictionary<string, string> q, ref int status, out string type)
		{
			string file = path.Substring(path.LastIndexOf('/') + 1);
			string lower = path.ToLowerInvariant();
			// Login-server lookup (webServerSet): "host|port|channel".
			if (lower.EndsWith("get_loginserver_info.php"))
				return Text("127.0.0.1|" + Program.LoginPort + "|" + Program.LoginChannel, "text/plain", out type);
			// JSON table index (AssetBundleManager.LoadPath): the folder the tables and their .md5 files are read from.
			if (lower.EndsWith("get_jsonurl_real.php") || lower.EndsWith("get_jsonurl_test.php"))
				return Text("http://127.0.0.1:" + s_port + "/json/", "text/plain", out type);
			// Facebook desktop login (FBManager.WinLogin): the authorize page and the redirect just say done;
			// the token poll answers as the stand-in user.
			if (lower.EndsWith("/oauth/authorize") || lower.EndsWith("fb_reg_account.php"))
				return Text("<html><body>Logged in as " + State.FbName + ". You can close this window.</body></html>", "text/html", out type);
			if (lower.EndsWith("fb_check_account.php"))
				return Text("{\"id\":" + State.FbId + ",\"name\":\"" + State.FbName + "\",\"gender\":1,\"email\":\"" + State.FbEmail
					+ "\",\"access_token\":\"" + State.FbToken + "\"}", "application/json", out type);
			// Receipt check (MainHomePopupManager.CheckIAB / IABConfirm): never paid.
			if (lower.EndsWith("google_iap.php"))
			{
				if (q.ContainsKey("purchase_receipt") || q.ContainsKey("userid"))
					return Text("{\"result\":0}", "application/json", out type);
				return Text("<html><body>2</body></html>", "text/html", out type);
			}
			if (lower.EndsWith(".png") || lower.EndsWith(".jpg") || lower.EndsWith("/picture")) { type = "image/png"; return BlankPng; }
			// Graph API (FB.API and the SDK stand-in): the stand-in user, friends and invitable friends.
			if (host.StartsWith("graph.facebook.com", StringComparison.OrdinalIgnoreCase))
				return Text(Graph(lower), "application/json", out type);
			// Data files that ship with the main code: JSON tables, UpdateFile.xml, CommonInfo.xml and others.
			string found;
			if (s_files.TryGetValue(file, out found))
			{
				type = file.EndsWith(".json") ? "application/json" : file.EndsWith(".xml") ? "text/xml" : "application/octet-stream";
				return File.ReadAllBytes(found);
			}
			if (file.EndsWith(".md5", StringComparison.OrdinalIgnoreCase) && s_files.TryGetValue(file.Substring(0, file.Length - 4), out found))
			{
				using (var md5 = System.Security.Cryptography.MD5.Create())
					return Text(Convert.ToHexString(md5.ComputeHash(File.ReadAllBytes(found))).ToLowerInvariant(), "text/plain", out type);
			}
			// Asset bundles: blank.
			if (lower.Contains("/assetbundles/") && !lower.EndsWith(".xml"))
			{
				type = "application/octet-stream";
				return new byte[0];
			}
			status = 404;
			return Text("not found", "text/plain", out type);
		}

		static string Graph(string path)
		{
			string me = "{\"id\":\"" + State.FbId + "\",\"name\":\"" + State.FbName + "\",\"gender\":\"male\",\"email\":\"" + State.FbEmail + "\"}";
			if (path.EndsWith("/me/friends"))
				return FriendList(State.FbFriends);
			if (path.EndsWith("/me/invitable_friends"))
				return FriendList(State.FbInvitable);
			if (path.EndsWith("/me") || path.EndsWith("/" + State.FbId))
				return me;
			// Any other Graph path gets an empty data list here, where the real Graph API answers
			// an unknown path with an error object.
			return "{\"data\":[]}";
		}

		static string FriendList(string[][] list)
		{
			var sb = new StringBuilder("{\"data\":[");
			for (int i = 0; i < list.Length; i++)
			{
				if (i > 0) sb.Append(',');
				sb.Append("{\"id\":\"").Append(list[i][0]).Append("\",\"name\":\"").Append(list[i][1])
					.Append("\",\"picture\":{\"data\":{\"url\":\"http://graph.facebook.com/").Append(list[i][0]).Append("/picture\"}}}");
			}
			return sb.Append("]}").ToString();
		}

		static void Write(NetworkStream ns, int status, string type, byte[] body, bool close)
		{
			string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : status == 404 ? " Not Found" : " Error") + "\r\nContent-Type: " + type
				+ "\r\nContent-Length: " + body.Length + "\r\nConnection: " + (close ? "close" : "keep-alive") + "\r\n\r\n";
			byte[] h = Encoding.ASCII.GetBytes(head);
			ns.Write(h, 0, h.Length);
			ns.Write(body, 0, body.Length);
			ns.Flush();
		}

		static string ReadLine(Stream s)
		{
			var sb = new StringBuilder();
			while (true)
			{
				int b = s.ReadByte();
				if (b < 0) return sb.Length == 0 ? null : sb.ToString();
				if (b == '\n') return sb.ToString().TrimEnd('\r');
				sb.Append((char)b);
			}
		}
	}
}
