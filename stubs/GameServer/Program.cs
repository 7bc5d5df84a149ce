// Stand-in for the game's servers: one console program that runs the login server, the info server, the
// Baduki and Capsa channel servers (TCP, the project's own ByteBuffer/PKMAKER codec and GameSocket framing)
// and the web endpoints (HTTP), all on 127.0.0.1. Replies are built from the request and the small
// in-memory state below (users, money, friends, messages, gifts, rooms).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
	public static class Program
	{
		public static int WebPort = 8080, LoginPort = 9001, InfoPort = 9002, BadukiPort = 9003, CapsaPort = 9004;
		public static int LoginChannel = 1;
		public static int MinVersion = 0;	// logins from an older client version (gPTBuffer.thisVer) get the update message 1011
		public const string Host = "127.0.0.1";

		public static int Main(string[] args)
		{
			string data = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
			WebPort = Port(args, "web", "GAME_WEB_PORT", WebPort);
			LoginPort = Port(args, "login", "GAME_LOGIN_PORT", LoginPort);
			InfoPort = Port(args, "info", "GAME_INFO_PORT", InfoPort);
			BadukiPort = Port(args, "baduki", "GAME_BADUKI_PORT", BadukiPort);
			CapsaPort = Port(args, "capsa", "GAME_CAPSA_PORT", CapsaPort);
			MinVersion = Port(args, "minver", "GAME_MIN_VERSION", MinVersion);
			foreach (string a in args)
				if (a.StartsWith("data=")) data = a.Substring(5);
			if (string.IsNullOrEmpty(data)) data = FindData();
			State.Load(data);
			if (Port(args, "seed", "GAME_SEED_ROOMS", 1) != 0) Channels.Seed();	// seed=0: no waiting bot tables (quick start then creates one)
			Web.Start(WebPort, data);
			Listen("login", LoginPort, () => new LoginServer());
			Listen("info", InfoPort, () => new InfoServer());
			Listen("baduki", BadukiPort, () => new ChannelServer(false));
			Listen("capsa", CapsaPort, () => new ChannelServer(true));
			Operator.Run();		// operator lines on standard input (Operator.cs); without input it just serves
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		static int Port(string[] args, string name, string env, int def)
		{
			foreach (string a in args)
				if (a.StartsWith(name + "=")) return int.Parse(a.Substring(name.Length + 1));
			string e = Environment.GetEnvironmentVariable(env);
			return string.IsNullOrEmpty(e) ? def : int.Parse(e);
		}

		// src/Data of the repository: walk up from the executable (and the working folder) to the folder holding Game.sln.
		static string FindData()
		{
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
				for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (File.Exists(Path.Combine(d.FullName, "Game.sln")))
						return Path.Combine(d.FullName, "src", "Data");
			return null;
		}

		static void Listen(string name, int port, Func<Session> make)
		{
			var l = new TcpListener(IPAddress.Loopback, port);
			l.Start();
			Console.WriteLine("listening " + name + " tcp 127.0.0.1:" + port);
			Task.Run(async () =>
			{
				while (true)
				{
					TcpClient c = await l.AcceptTcpClientAsync();
					var conn = new Conn(c, name, make());
					var t = new Thread(conn.Run);
					t.IsBackground = true;
					t.Start();
				}
			});
		}
	}

	/// <summary>One server side of a client connection; Accept runs first, then Packet for each request.</summary>
	public abstract class Session
	{
		public Conn C;
		public abstract void Accept();
		public abstract void Packet(int id, ByteBuffer[] b);
		public virtual void Closed() { }
	}

	/// <summary>A client connection: reads framed requests and writes framed replies (GameSocket's framing).</summary>
	public class Conn
	{
		readonly TcpClient m_client;
		readonly NetworkStream m_ns;
		readonly object m_lock = new object();
		public readonly string Name;
		public readonly Session S;
		public bool Open = true;

		public Conn(TcpClient c, string name, Session s)
		{
			m_client = c;
			m_ns = c.GetStream();
			Name = name;
			S = s;
			s.C = this;
		}

		public void Run()
		{
			try
			{
				lock (State.Lock) S.Accept();
				while (true)
				{
					int id;
					ByteBuffer[] body;
					if (!GameSocket.ReadFrame(m_ns, out id, out body)) break;
					Console.WriteLine(Name + " <- " + id);
					try { lock (State.Lock) S.Packet(id, body); }
					catch (Exception e) { Console.WriteLine(Name + " error on " + id + ": " + e); }
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			Open = false;
			try { lock (State.Lock) S.Closed(); } catch (Exception e) { Console.WriteLine(Name + " close error: " + e.Message); }
			m_client.Close();
			Console.WriteLine(Name + " closed");
		}

		public void Send(int id, Action<ByteBuffer> fill = null)
		{
			if (!Open) return;
			var b = new ByteBuffer();
			if (fill != null) fill(b);
			byte[] frame = GameSocket.Frame(id, b);
			try
			{
				lock (m_lock) m_ns.Write(frame, 0, frame.Length);
				Console.WriteLine(Name + " -> " + id);
			}
			catch (Exception) { Open = false; }
		}

		public void Close() { Open = false; try { m_client.Close(); } catch (Exception) { } }
	}

	/// <summary>Runs an action later under the state lock (bots and the table's clock).</summary>
	public static class Later
	{
		public static void Run(int ms, Action a)
		{
			Task.Delay(ms).ContinueWith(_ =>
			{
				try { lock (State.Lock) a(); }
				catch (Exception e) { Console.WriteLine("timer error: " + e); }
			});
		}
	}
}
