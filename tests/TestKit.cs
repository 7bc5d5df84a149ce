// What the test classes share: one frame loop at a time, a data folder of their own, blank scene
// objects, the downloaded tables, the main home as the start builds it, replies handed to the client,
// and a loopback server for the client's GameSocket.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide frame loop, so tests that step it must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestKit
{
	// What the tests save (PlayerPrefs, the table cache) goes to a folder of their own, not the user's.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init() { Engine.DataDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Environment.ProcessId); }

	internal static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	internal static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	internal static void Step(float seconds)
	{
		for (int i = 0; i < (int)(seconds * 60); i++) Engine.Step(1f / 60f);
	}

	// A reply as GameSocket hands it to S_Process: the id and the body the server wrote.
	internal static void Receive(int id, Action<ByteBuffer> write)
	{
		var body = new ByteBuffer();
		write(body);
		var p = new S_Process.Packet();
		p.m_iData[(int)EPacketSize.TYPE] = id;
		p.m_iData[(int)EPacketSize.SIZE] = body._nAddPos;
		p.m_bytebuffer[0] = body;
		S_Process.Instance.PacketList.Add(p);
	}

	// The downloaded tables (src/Data/json) as the loading screen leaves them: copied beside the player, then read by
	// AssetBundleManager's own LoadingJsonFile, run up to the frame after its loaders, each of which reads its file at once.
	internal static void LoadTables([CallerFilePath] string here = "")
	{
		AssetBundleManager abm = AssetBundleManager.Instance;
		foreach (string name in abm.LoadJsonFile)
			abm.writeStringToFile(File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), "..", "src", "Data", "json", name)), name);
		var run = (IEnumerator)typeof(AssetBundleManager).GetMethod("LoadingJsonFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(abm, null);
		while (run.MoveNext() && run.Current != null) { }
	}

	// The main home as a login leaves it: the start's "Logo" scene, the socket on a loopback server, the main home
	// shown. The scene goes with the server.
	internal static Loopback MainHome()
	{
		Host.PointAtThisMachine();
		Start.RegisterScenes();
		Engine.Reset();
		GameSocket.m_bfaileMsg = GameSocket.m_bdisMessage = false;   // what an earlier connect left
		LoadTables();
		Engine.LoadScene("Logo");
		Engine.Step(1f / 60f);
		var server = new Loopback { Scene = true };
		GameSceneManager.Instance.RightNowSceneMove(SCENE_LEVEL.MAINHOME);
		Step(0.5f);
		return server;
	}

	// A Baduki table (GameMain) past the main home, as the lobby leaves it when the channel server answers the join
	// (3502), with me ("test", the host) and a bot seated by the server (3503, 3505).
	internal static Loopback BadukiTable(out stSESSIONUSERINFO me, out stSESSIONUSERINFO bot)
	{
		Loopback server = MainHome();
		gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.BADUKI;
		gPTBuffer.Channel_serverIP = "127.0.0.1";
		gPTBuffer.stMyInfo.szID = "test";
		gPTBuffer.stMyInfo.szNick = "Tester";
		gPTBuffer.stMyInfo.szLANG = "En";
		Action<ByteBuffer> room = w =>
		{
			PKMAKER.make_Int32(w, 3); PKMAKER.make_String(w, "Table"); PKMAKER.make_String(w, string.Empty);
			PKMAKER.make_Byte(w, 2); PKMAKER.make_Byte(w, 5); PKMAKER.make_Byte(w, 0); PKMAKER.make_Byte(w, 0);
			PKMAKER.make_Byte(w, 1); PKMAKER.make_Byte(w, 0); PKMAKER.make_Int32(w, 0);
			for (int i = 0; i < 5; i++) PKMAKER.make_Byte(w, 0);
			PKMAKER.make_Int64(w, 10000); PKMAKER.make_Int64(w, 100000000); PKMAKER.make_Int64(w, 1000);
		};
		var into = new ByteBuffer();
		room(into);
		gPTBuffer.intoRoomInfo = new R_INTOSESSIONOK(new[] { into });
		GameSceneManager.Instance.RightNowSceneMove(SCENE_LEVEL.GAME);
		Step(0.5f);

		stSESSIONUSERINFO Seat(string id, string nick, int serial, int host, int isBot)
		{
			var s = new stSESSIONUSERINFO();
			s.stUSER = new stUSERID { szID = id, nSERIAL = serial }; s.nISHOST = host; s.szUSERIP = "127.0.0.1";
			s.stUserInfo = new stUSERINFO();
			s.stUserInfo.szID = id; s.stUserInfo.szNick = nick; s.stUserInfo.nMONEY = 1000000; s.stUserInfo.szLANG = "En";
			s.stUserInfo.szFacebookID = string.Empty; s.stUserInfo.isBot = isBot;
			return s;
		}
		stSESSIONUSERINFO mine = me = Seat("test", "Tester", 0, 1, 0), his = bot = Seat("bot_1", "Agus", 1, 0, 1);
		his.stUserInfo.nMONEY = 5000000;
		Receive(3502, room);                   // the channel server's join answer (titles the table)
		Receive(3503, w => { PKMAKER.make_Int32(w, 2); mine.get(w); his.get(w); });
		Receive(3505, w => mine.get(w));
		Step(0.5f);
		return server;
	}
}

// A one-connection loopback server that GameSocket is connected to.
sealed class Loopback : IDisposable
{
	readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
	public readonly Socket Client;
	public readonly NetworkStream Stream;
	public bool Scene;                     // the start's scene ends with it
	public Loopback()
	{
		m_listener.Start();
		Assert.True(GameSocket.Connect("127.0.0.1", ((IPEndPoint)m_listener.LocalEndpoint).Port));
		Client = m_listener.AcceptSocket();
		Client.NoDelay = true;
		Stream = new NetworkStream(Client);
		Stream.ReadTimeout = 5000;
	}
	// The next request with this id that the client sent, past the others.
	public ByteBuffer[] Next(int id)
	{
		int got;
		ByteBuffer[] body;
		do Assert.True(GameSocket.ReadFrame(Stream, out got, out body)); while (got != id);
		return body;
	}
	public void Dispose()
	{
		GameSocket.End();
		Client.Close();
		m_listener.Stop();
		if (Scene) Engine.Reset();
	}
}
