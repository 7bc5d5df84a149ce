/*
 * Dispatches login-phase server packets and builds the outgoing login requests. Awake fills a
 * 10000-slot table that maps packet ids, offset from 1001, to handler methods. Update drains
 * S_Process's shared PacketList each frame. Req_Login, Req_GuestLogin and Req_InfoConnect send at
 * once if GameSocket is active. Otherwise they connect, and the 1001 packet triggers the send. A
 * 1003 reply reconnects GameSocket to the address it carries. Then 2001 sends the info request,
 * and the 2003 reply stores account data and moves to the main home scene.
 */
using UnityEngine;
using CS;

public class LoginSocketProcess : MonoBehaviour
{
	/// <summary>
	/// Packet ids from 1001 to 11000 fit in the table.
	/// </summary>
	private const int eventMaxLimited = 10000;

	public static LoginSocketProcess Instance;

	public delegate void ConnectedEventHandler(bool bRealease);

	public event ConnectedEventHandler OnConnectedEvent;

	/// <summary>
	/// Indexed by packet id minus 1001. Empty slots mean the packet is left in the queue.
	/// </summary>
	private ProtocolEventCallWithPacket[] ptFunc;

	private S_LOGIN_INSERTMEMBERSHIP regist = new S_LOGIN_INSERTMEMBERSHIP();

	void Awake() {
		Instance = this;
		ptFunc = new ProtocolEventCallWithPacket[eventMaxLimited];

		InitializeDelegate ();
	}

	void Start() {
		Screen.sleepTimeout = -1; // -1 마이너스가 정지없음
	}

	/// <summary>
	/// Subtracts the base id and rejects anything outside the table. For example, 4002 lands in
	/// slot 3001, while 1000 gives -1 and returns false. Registering the same id twice replaces the
	/// earlier handler.
	/// </summary>
	bool SetPEHandler(int index, ProtocolEventCallWithPacket pEvent) {
		index -= 1001;

		if (index < 0 || index >= eventMaxLimited) {
			return false;
		}

		ptFunc [index] = pEvent;

		return true;
	}

	void InitializeDelegate() {
		for (int i = 0; i < eventMaxLimited; ++i) {
			ptFunc [i] = null;
		}

		SetPEHandler(1001,	new ProtocolEventCallWithPacket(_rec_Connected));
		SetPEHandler(1003,	new ProtocolEventCallWithPacket(_rec_ConnectRequest));
		SetPEHandler(1021,	new ProtocolEventCallWithPacket(_rec_ShopState));
		SetPEHandler(1004,	new ProtocolEventCallWithPacket(_rec_ReqError));
		SetPEHandler(1016,	new ProtocolEventCallWithPacket(_rec_GuestLoginReqError));
		SetPEHandler(1017,	new ProtocolEventCallWithPacket(_rec_GuestLoginOk));
		SetPEHandler(1010,	new ProtocolEventCallWithPacket(_rec_message));
		SetPEHandler(1011,	new ProtocolEventCallWithPacket(_rec_Update));
		SetPEHandler(1013,	new ProtocolEventCallWithPacket(_rec_Check_Config));
		SetPEHandler(1014,	new ProtocolEventCallWithPacket(_rec_CheckUp));

		// Ids 2001 to 2004 go to the info-server handlers, and 4001 and 4002 go to admin messages.
		SetPEHandler(2001,	new ProtocolEventCallWithPacket(_rec_Info_Connected));
		SetPEHandler(2003,	new ProtocolEventCallWithPacket(_rec_Info_ConnectRequest));
		SetPEHandler(2004,	new ProtocolEventCallWithPacket(_rec_Info_ConnectRequestError));
		SetPEHandler(4001,	new ProtocolEventCallWithPacket(_rec_AdminMsg));
		SetPEHandler(4002,	new ProtocolEventCallWithPacket(_rec_AdminDisconnect));

		SetPEHandler(1019,	new ProtocolEventCallWithPacket(_rec_SingnUpForFaceBook));
		SetPEHandler(1020,	new ProtocolEventCallWithPacket(_rec_SingnUpForFaceBook_Error));
	}

	void Update() {
		if (S_Process.Instance.PacketList.Count > 0) {
			// The index advances only when a packet is skipped. A handled packet is removed in the
			// finally block, so the next one shifts into slot i. A handler that throws still has
			// its packet removed before the exception propagates. Packets with unknown or
			// unhandled ids stay in the list.
			for (int i = 0; i < S_Process.Instance.PacketList.Count; ) {
				int eventIndex = S_Process.Instance.PacketList [i].m_iData [0] - 1001;
				if (eventIndex < 0 || eventIndex >= eventMaxLimited) {
					++i;
					continue;
				}
				
				if (ptFunc [eventIndex] == null) {
					++i;
					continue;
				}

				try {
					ptFunc [eventIndex].Invoke (S_Process.Instance.PacketList [i]);
				} finally {
					S_Process.Instance.PacketList.Remove (S_Process.Instance.PacketList [i]);
				}
			}
		}
	}

	/// <summary>
	/// Starts the WaitForDownload coroutine by name, ignores any exception, and always returns
	/// null.
	/// </summary>
	private byte[] _Download(stDownload down) {
		try {
			StartCoroutine ("WaitForDownload", down);
		} catch (System.Exception) {
		}
		return null;
	}

	/// <summary>
	/// Acts only while the socket is active. The flags are checked in order, so a pending guest
	/// registration wins over the social flag, and a plain login is the fallback.
	/// </summary>
	private void _rec_Connected(S_Process.Packet packet) {
		if (isReadyConnection ()) {
            Common_Popup.Instance.ShowPopup (false);

            // Guest 로긴인지 아닌지 체크
            if (LoginManager.Instance.b_Guest)
            {
                SendRegistGuest();
            }
            else if (gPTBuffer.bIsFaceBookLogin)
            {
                SendFaceBookLoginRequest();
            }
            else
            {
                SendLoginRequest();
            }
        }
	}

	private void _rec_ConnectRequest(S_Process.Packet packet) {
		R_LOGIN_CONNECTREQUEST	p = new R_LOGIN_CONNECTREQUEST(packet.m_bytebuffer);

		// Info server details are recorded only when the connect succeeds. A failure leaves them
		// unchanged and shows nothing here.
		if (GameSocket.Connect (p.szSERVERIP, p.nPORT)) {
			gPTBuffer.Info_serverIP = p.szSERVERIP;
			gPTBuffer.Info_serverPort = p.nPORT;
			gPTBuffer.Info_loginChannel = p.nCHANNELNO;
		}
	}

	private void _rec_ShopState(S_Process.Packet packet) {
		R_SHOPSTATE	p = new R_SHOPSTATE(packet.m_bytebuffer);

		gPTBuffer.openThirdPG = p.openThirdPG;
	}

	private void _rec_ReqError(S_Process.Packet packet) {
		R_LOGIN_CONNECTREQUESTERROR	p = new R_LOGIN_CONNECTREQUESTERROR(packet.m_bytebuffer);

		LoadingManager.Instance.CloseLoding ();

		// Code -1 restarts the social login. Code -2 shows the message, wipes the saved
		// credentials, logs out, ends the socket, clears its message flags and reloads the login
		// scene. Any other code only shows the message.
		if (p.errorCode == -1) {
			//로그아웃시 DEFAULT
			FBManager.Instance.FaceBookLogin ();
		} else if (p.errorCode == -2) {
			Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, p.szERRMSG);
			// 로그인에러(PW or ID 가 맞지않을 경우) : 로그인 ID, PW 초기화
            Config.setString (CONFIGIDX.LOGIN_ID, string.Empty);
            Config.setString (CONFIGIDX.LOGIN_PASS, string.Empty);
            Config.setString (CONFIGIDX.NICKNAME, string.Empty);
            Config.setInt (CONFIGIDX.LOGIN_KIND, (int)LOGIN_KIND.DEFAULT);
            FBManager.Instance.LogOut();

			GameSocket.End ();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;
			GameSceneManager.Instance.SceneMove (SCENE_LEVEL.LOGIN);
		} else {
			Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, p.szERRMSG);
		}
	}

	private void _rec_Update(S_Process.Packet packet) {
		R_LOGIN_UPDATE	p = new R_LOGIN_UPDATE (packet.m_bytebuffer);

		Common_Popup.Instance.SetPopup(COMMON_POPUP.UPDATE, p.szCMSG);
	}

	private void _rec_GuestLoginReqError(S_Process.Packet packet)
	{
		R_LOGIN_SIGNUPFORGUESTERROR p = new R_LOGIN_SIGNUPFORGUESTERROR (packet.m_bytebuffer);

		// The error code itself is passed as the popup content.
		Common_Popup.Instance.SetPopup (COMMON_POPUP.NOTICE, p.errorCode);

		GameSocket.End();
	}

	private void _rec_GuestLoginOk(S_Process.Packet packet)
	{
		R_LOGIN_SIGNUPFORGUESTOK p = new R_LOGIN_SIGNUPFORGUESTOK (packet.m_bytebuffer);

		// Closing the popup also clears the typed name.
		LoginManager.Instance.OnClose ();

		//게스트로긴 성공시 서버로부터 받아오는 정보로 아디와 비번을 셋팅한다
		gPTBuffer.szLoginID = p.szID;
		gPTBuffer.szLoginPW = p.szPW;
		gPTBuffer.szNickName = p.szNICK;
		// The server-issued credentials are saved as the DEFAULT kind, both in memory and in
		// Config. After ServerSet_Check restarts, the next connection therefore logs in with them
		// instead of registering again.
		gPTBuffer.IsLoginKind = (int)LOGIN_KIND.DEFAULT;

		Config.setString (CONFIGIDX.LOGIN_ID, gPTBuffer.szLoginID);
		Config.setString (CONFIGIDX.LOGIN_PASS , gPTBuffer.szLoginPW);
		Config.setString (CONFIGIDX.NICKNAME, gPTBuffer.szNickName);
		Config.setInt (CONFIGIDX.LOGIN_KIND, gPTBuffer.IsLoginKind);

		GameSocket.End();

		//게스트로긴 끝남!!
		LoginManager.Instance.b_Guest = false;

		//게스트 가입이 완료되었으니 다시 접속한다
		StartCoroutine(LoginManager.Instance.ServerSet_Check ());
	}

	private void _rec_message(S_Process.Packet packet) {
		R_LOGIN_MESSAGE	p = new R_LOGIN_MESSAGE(packet.m_bytebuffer);
		GameSocket.End ();
		PANMsgBox.Instance.MessageBox(p.szCMSG);
	}

	/// <summary>
	/// Registered with an empty body so that packet 1013 is consumed instead of staying in the
	/// queue forever.
	/// </summary>
	private void _rec_Check_Config(S_Process.Packet packet) {

	}

	private void _rec_CheckUp(S_Process.Packet packet) {
		R_LOGIN_CHECKUP p = new R_LOGIN_CHECKUP (packet.m_bytebuffer);
		PANMsgBox.Instance.Set_MsgType (MSG_TYPE.QUIT);
		PANMsgBox.Instance.MessageBox(p.szCMSG);
	}

	private void _rec_Info_Connected(S_Process.Packet packet) {
		// Sends the info request, then saves the current credentials so that ConfigSetup can
		// restore them on the next launch.
		Req_InfoConnect ();

		Config.setString (CONFIGIDX.LOGIN_ID, gPTBuffer.szLoginID);
		Config.setString (CONFIGIDX.LOGIN_PASS, gPTBuffer.szLoginPW);
		Config.setString (CONFIGIDX.NICKNAME, gPTBuffer.szNickName);
		Config.setInt (CONFIGIDX.LOGIN_KIND, gPTBuffer.IsLoginKind);

		string pwd = Config.getString (CONFIGIDX.LOGIN_PASS);
	}
	private void _rec_Info_ConnectRequest(S_Process.Packet packet) {
		// Keeps the whole reply in gPTBuffer and copies its ID, money and cash into stMyInfo
		// before the loading screen and scene change.
		gPTBuffer.INFO_CONNECT = new R_INFO_CONNECTREQUEST (packet.m_bytebuffer);
		gPTBuffer.bInfoLogin = true;
		gPTBuffer.stMyInfo.szID = gPTBuffer.INFO_CONNECT.szID;
		gPTBuffer.stMyInfo.nMONEY = gPTBuffer.INFO_CONNECT.nMONEY;
		gPTBuffer.stMyInfo.nCASH = gPTBuffer.INFO_CONNECT.nCASH;

		LoadingManager.Instance.ShowLoding (SCENE_LEVEL.MAINHOME, 1f);

		GameSceneManager.Instance.SceneMove (SCENE_LEVEL.MAINHOME);
        GameSceneManager.Instance.MainHomeInit();
        GameSceneManager.b_FirstConnect = false;		
    }

	private void _rec_Info_ConnectRequestError(S_Process.Packet packet) {		
		R_INFO_CONNECTREQUESTERROR	p = new R_INFO_CONNECTREQUESTERROR(packet.m_bytebuffer);

		LoadingManager.Instance.CloseLoding ();
		Common_Popup.Instance.SetPopup(COMMON_POPUP.LOGIN_OUT, p.szERRMSG);

		// Shows the login panel again if it was hidden, so the user can retry after the error.
		if (!LoginManager.Instance.Login_Edge.gameObject.activeSelf)
			LoginManager.Instance.Login_Edge.SetActive (true);
		GameSocket.End ();
	}

	private void _rec_AdminMsg(S_Process.Packet packet) {
		R_ADMIN_INFOMESSAGE	p = new R_ADMIN_INFOMESSAGE(packet.m_bytebuffer);
		PANMsgBox.Instance.MessageBox(p.szINFOMSG);
	}

	private void _rec_AdminDisconnect(S_Process.Packet packet) {
		R_ADMIN_DISCONNECT	p = new R_ADMIN_DISCONNECT(packet.m_bytebuffer);

		PANMsgBox.Instance.MessageBox(p.szINFOMSG);
		GameSocket.End();
	}

	private void _rec_SingnUpForFaceBook(S_Process.Packet packet) {
		R_SIGNUPFORFACEBOOK p = new R_SIGNUPFORFACEBOOK (packet.m_bytebuffer);

		// Saves the current credentials, ends the socket and restarts ServerSet_Check so a fresh
		// login follows the signup.
		Config.setString (CONFIGIDX.LOGIN_ID, gPTBuffer.szLoginID);
		Config.setString (CONFIGIDX.LOGIN_PASS , gPTBuffer.szLoginPW);
		Config.setString (CONFIGIDX.NICKNAME, gPTBuffer.szNickName);
		Config.setInt (CONFIGIDX.LOGIN_KIND, gPTBuffer.IsLoginKind);

		GameSocket.End();

		LoginManager.Instance.b_Guest = false;

		StartCoroutine(LoginManager.Instance.ServerSet_Check ());
	}

	private void _rec_SingnUpForFaceBook_Error(S_Process.Packet packet) {
		R_SIGNUPFORFACEBOOK_ERROR	p = new R_SIGNUPFORFACEBOOK_ERROR(packet.m_bytebuffer);

		// Code -3 falls back to an ordinary login request. Code -4 and all other codes do nothing.
		if (p.errorCode == -3) {
			Req_Login ();
		} else if (p.errorCode == -4) {

		}
	}

	#region [[InfoConnect Process]]

	/// <summary>
	/// If the socket is not active, only a connection is made here, and the 1001 packet later calls
	/// SendLoginRequest. A failed connect closes the loading screen and shows the reconnect popup.
	/// </summary>
	public void Req_Login() {
		if (LoadingManager.Instance != null)
			LoadingManager.Instance.ShowLoding (SCENE_LEVEL.LOGIN, 0.5f);

		if (isReadyConnection ()) {
			SendLoginRequest ();
		} else {
			bool bConnected = ReadyConnection();
			if (bConnected == false){
				LoadingManager.Instance.CloseLoding();
				Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, GameSceneManager.Instance.LanguageConvert(2210));
			}
		}
	}

	public void SendLoginRequest() {
		S_LOGIN_CONNECTREQUEST send = new S_LOGIN_CONNECTREQUEST();

		// The channel comes from the login server settings, unlike SendInfoConnectRequest, which
		// uses the info server's channel.
		send.nCHANNELNO = gPTBuffer.Login_loginChannel;
		send.nOSTYPE = gPTBuffer.deviceType;
		send.szID = gPTBuffer.szLoginID;
		send.szPWD = gPTBuffer.szLoginPW;
        send.nVERSION = gPTBuffer.thisVer;
		send.loginKind = gPTBuffer.IsLoginKind;

		send.send();
	}


	public void Req_FaceBookLogin() {
		{
			// ReadyConnection returns true at once if the socket is already active. In that case
			// nothing is sent here, and the request goes out only when a 1001 packet arrives.
			bool bConnected = ReadyConnection();
			if (bConnected == false){
				LoadingManager.Instance.CloseLoding();
                Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, GameSceneManager.Instance.LanguageConvert(2210));
			}
		}
	}

	public void SendFaceBookLoginRequest()
	{

		S_SIGNUPFORFACEBOOK send = new S_SIGNUPFORFACEBOOK();

		// The ID is sent as a string and the name is empty. A null email is normalized to an empty
		// string before it is sent.
		send.szID = FBManager.Instance.facebookInfo.id.ToString();
		send.szName = "";
		send.szToken = FBManager.Instance.facebookInfo.access_token;

		if( FBManager.Instance.facebookInfo.email == null || FBManager.Instance.facebookInfo.email == string.Empty )
			FBManager.Instance.facebookInfo.email = string.Empty;

		send.szEmail = FBManager.Instance.facebookInfo.email;
		send.bySex = FBManager.Instance.facebookInfo.gender;
		send.szLang = gPTBuffer.stMyInfo.szLANG;
		
		send.send();
	}

	#endregion


    public void Req_GuestLogin() {
        if (isReadyConnection())
        {
            SendRegistGuest ();
        }
        else
        {
            bool bConnected = ReadyConnection();
            if (bConnected == false)
            {
                LoadingManager.Instance.CloseLoding();

                Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, GameSceneManager.Instance.LanguageConvert(2210));
            }
        }        
	}

	public void SendRegistGuest()
	{
		S_LOGIN_SIGNUPFORGUEST send = new S_LOGIN_SIGNUPFORGUEST ();

		send.nOSTYPE = gPTBuffer.deviceType;
		// The country code is a fixed literal. The nickname comes from the label, not from the
		// input field. Sex is the cast of m_Gender.
		send.szCountryCode = "test";
		send.bySex = (int)LoginManager.Instance.m_Gender;
		send.szNickname = LoginManager.Instance.m_NameLabel.text;

		send.send ();
	}

	#region [[InfoConnect Process]]

	/// <summary>
	/// Follows the same send-or-connect pattern as Req_Login, but shows no loading screen of its
	/// own.
	/// </summary>
	public void Req_InfoConnect() {
		if (isReadyConnection ()) {
			SendInfoConnectRequest ();
		} else {
			bool bConnected = ReadyConnection();
			if (bConnected == false){
				LoadingManager.Instance.CloseLoding();
				Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, GameSceneManager.Instance.LanguageConvert(2210));
			}
		}
	}

	public void SendInfoConnectRequest() {
		S_INFO_CONNECTREQUEST send = new S_INFO_CONNECTREQUEST ();

		send.nCHANNELNO = gPTBuffer.Info_loginChannel;
		send.nOSTYPE = gPTBuffer.deviceType;
		// Adds the game code and uses the info server channel stored by _rec_ConnectRequest.
		send.szGCODE = gPTBuffer.GetGameType();
		send.szID = gPTBuffer.szLoginID;
		send.szPWD = gPTBuffer.szLoginPW;
		send.nVERSION = gPTBuffer.thisVer;
		send.loginKind = gPTBuffer.IsLoginKind;
		
		send.send();
	}
	#endregion

	/// <summary>
	/// Returns true without reconnecting when the socket is already active. Otherwise it connects
	/// to the login server address held in gPTBuffer.
	/// </summary>
	public bool ReadyConnection() {
		if (GameSocket.isActive)
			return true;
			
		if (!GameSocket.Connect (gPTBuffer.Login_serverIP, gPTBuffer.Login_serverPort)) {
			return false;
		}

		return true;
	}

	public bool isReadyConnection() {
		return GameSocket.isActive;
	}
}
