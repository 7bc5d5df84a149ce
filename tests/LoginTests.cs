// Logging in: the login screen's ID and password go out in the login request (with the version and the
// login kind), and the login server's 1003 makes the client connect to the info server that it names.
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[Collection("GameSocket")]
public class LoginTests
{
	// One frame, with the time that the bytes need to cross the loopback.
	static void Step()
	{
		Engine.Step(1f / 30f);
		System.Threading.Thread.Sleep(10);
	}

	[Fact]
	public void ClickLoginSendsTheFieldsAnd1003ConnectsToTheNamedInfoServer()
	{
		TcpListener login = new TcpListener(IPAddress.Loopback, 0), info = new TcpListener(IPAddress.Loopback, 0);
		login.Start();
		info.Start();
		int infoPort = ((IPEndPoint)info.LocalEndpoint).Port;
		GameObject go = new GameObject("LoginTests");
		try
		{
			if (S_Process.Instance == null) go.AddComponent<S_Process>();
			if (Common_Popup.Instance == null)
			{
				Common_Popup popup = go.AddComponent<Common_Popup>();
				popup.S_Edge = new GameObject("S_Edge");
				popup.sprWScreen = new GameObject("sprWScreen").AddComponent<UISprite>();
			}
			go.AddComponent<FBManager>();
			go.AddComponent<LoginSocketProcess>();
			// The login-server lookup has answered (its object is not started, so it asks nothing).
			GameObject web = new GameObject("web");
			web.SetActive(false);
			webServerSet.Instance = web.AddComponent<webServerSet>();
			webServerSet.Instance.serverSetEnd = true;
			webServerSet.Instance.getStateOK = 1;
			// The login screen, not started (no downloads): only its button handler runs.
			LoginManager screen = go.AddComponent<LoginManager>();
			screen.enabled = false;
			screen.I_ID = new GameObject("I_ID").AddComponent<UIInput>();
			screen.I_PW = new GameObject("I_PW").AddComponent<UIInput>();
			screen.I_ID.value = "tester7";
			screen.I_PW.value = "pw1234";
			gPTBuffer.Login_serverIP = "127.0.0.1";
			gPTBuffer.Login_serverPort = ((IPEndPoint)login.LocalEndpoint).Port;
			gPTBuffer.bAssetLoading = true;

			screen.ClickLogin();

			Socket server = null;
			for (int i = 0; i < 30 * 10 && server == null; i++)
			{
				Step();
				if (login.Pending()) server = login.AcceptSocket();
			}
			Assert.NotNull(server);
			server.Send(GameSocket.Frame(1001, new byte[0], 0));
			NetworkStream stream = new NetworkStream(server);
			stream.ReadTimeout = 5000;
			for (int i = 0; i < 30 * 2 && !server.Poll(0, SelectMode.SelectRead); i++) Step();

			int opcode;
			ByteBuffer[] req;
			Assert.True(GameSocket.ReadFrame(stream, out opcode, out req));
			Assert.Equal((int)PROTOCOL.SENDTYPE.PK_T_INFO_LOGINCONNECTREQUEST, opcode);
			Assert.Equal("tester7", PKMAKER.get_String(req));
			Assert.Equal("pw1234", PKMAKER.get_String(req));
			PKMAKER.get_Int32(req);                              // channel
			Assert.Equal(gPTBuffer.thisVer, PKMAKER.get_Int32(req));
			Assert.Equal(11, gPTBuffer.thisVer);
			PKMAKER.get_Byte(req);                               // OS type
			Assert.Equal((int)LOGIN_KIND.IDPASSWORD, PKMAKER.get_Byte(req));
			Assert.Equal(string.Empty, screen.I_PW.value);      // the password field is cleared

			ByteBuffer reply = new ByteBuffer();
			PKMAKER.make_String(reply, "tester7");
			PKMAKER.make_String(reply, "pw1234");
			PKMAKER.make_String(reply, "cert");
			PKMAKER.make_String(reply, "127.0.0.1");
			PKMAKER.make_Int32(reply, infoPort);
			PKMAKER.make_Byte(reply, 3);
			server.Send(GameSocket.Frame(1003, reply));
			bool reached = false;
			for (int i = 0; i < 30 * 5 && !reached; i++)
			{
				Step();
				reached = info.Pending();
			}
			Assert.True(reached);
			Assert.Equal(infoPort, gPTBuffer.Info_serverPort);
			Assert.Equal(3, gPTBuffer.Info_loginChannel);
			server.Close();
		}
		finally
		{
			GameSocket.End();
			login.Stop();
			info.Stop();
			UnityEngine.Object.DestroyImmediate(go);
		}
	}
}
