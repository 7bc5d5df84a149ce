/*
 * Runs the client's main-home and lobby network traffic for two card games: one uses the plain
 * packet types, the other the CS namespace types. Awake fills a table of handlers indexed by
 * packet type minus 1001. Each Update drains S_Process.Instance.PacketList through that table,
 * then runs the ping timer. Handlers parse packets, copy values into the shared static gPTBuffer
 * state, and drive popups, loading screens and scene changes; several move GameSocket between the
 * Info server and a channel server. Outgoing Req_ methods send at once when GameSocket is active;
 * otherwise they reconnect to the Info server, and some first queue their sender on
 * OnConnectedEvent so it fires once the connect reply arrives.
 */
using UnityEngine;
using System;
using System.Text;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Collections.Generic;
using CS;
using LitJson;

public class MainHomeSocketProcess : MonoBehaviour
{
	/// <summary>
	/// Signature for senders that wait on a reconnect. The bool is true when _rec_ConnectReq raises
	/// the event, which tells each sender to unsubscribe itself. It is false when a Req_ method
	/// calls the sender directly on a live socket.
	/// </summary>
	public delegate void ConnectedEventHandler(bool bRealease);
	/// <summary>
	/// Holds senders queued while the socket was down. _rec_ConnectReq raises it with true after a
	/// clean connect reply, or sets it to null when that reply carries a popup message.
	/// ResetConnection also sets it to null.
	/// </summary>
	public event ConnectedEventHandler OnConnectedEvent = null;

    /// <summary>
    /// Length of ptFunc. Packet types 1001 through 11000 map to slots 0 through 9999; SetPEHandler
    /// and SocketProcess both skip any type outside that range.
    /// </summary>
    private const int eventMaxLimited = 10000;

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awoken instance; other scripts reach
    /// the handlers and Req_ methods through it.
    /// </summary>
    public static MainHomeSocketProcess Instance;
    #region 상속에 필요한 변수 리스트
    //protocol event 함수 관련
    private ProtocolEventCallWithPacket[] ptFunc;

    /// <summary>
    /// ping 관련 변수
    /// </summary>
    float pingTickCount = 0;
    public bool UpdateUserInfo = false;
    
    /// <summary>
    /// Seconds since the last 2007 reply: Update adds Time.deltaTime every frame and _rec_ping sets
    /// it back to zero.
    /// </summary>
    public float ping = 0;
    /// <summary>
    /// Grows in PingCheck only while m_ProcessType is GameLobby, and is reset to zero by _rec_Ping
    /// on packets 3007 and 5007.
    /// </summary>
    public float pingReqCheck = 0;
	private bool bIsDownloadStart = false;

    //초기 부저캐리
    public ProcessType m_ProcessType;
    #endregion

    //치트
    public GameObject _cheat_btn;
    public GameObject _cheat;
    /// <summary>
    /// Cheat_Ok copies this field's value into gPTBuffer.strCheat before the cheat request goes
    /// out.
    /// </summary>
    public UIInput _cheat_input;

    /// <summary>
    /// Start moves this object up by gPTBuffer.ScreenOffset and m_AniDown down by the same amount.
    /// </summary>
    public GameObject m_AniTop;
    public GameObject m_AniLeft;
    public GameObject m_AniCenter;
    public GameObject m_AniDown;
    public GameObject m_AniRight;

    /// <summary>
    /// TapInit sets the startsActive flags of these two toggles from gPTBuffer.GAMECODE.
    /// </summary>
    public GameObject m_TapCapsa;
    public GameObject m_TapPendu;

    /// <summary>
    /// Set true by _rec_intoInputExtrainfo. While it is true, the home-info, channel-list,
    /// main-home, jackpot and friend-list handlers return at once. Their packets are still removed
    /// from the queue, because SocketProcess removes every packet whose handler it invokes.
    /// </summary>
    public bool b_extraInfo =false;

    /// <summary>
    /// _rec_Mainhomeinfo turns these markers on when the server's gift or message list is longer
    /// than the local one.
    /// </summary>
    public GameObject Obj_New_Gift;
    public GameObject Obj_New_Message;


    //바둑이 게임을 하기 위해 공유되는 프로토타입 러
    #region 게임 변수

    /// <summary>
    /// 채널 목록 저장
    /// </summary>
    public List<stCHANNEL> channelList = new List<stCHANNEL>();

    /// <summary>
    /// 충전 금액 리스트
    /// </summary>
    public List<stGOLDITEM> chargeList = new List<stGOLDITEM>();

    /// <summary>
    /// 아이템 구매 리스트
    /// </summary>
    public List<stGOLDITEM> buyList = new List<stGOLDITEM>();


	/// <summary>
	/// 방만들기 정보
	/// </summary>
	private S_ROOMCREATE _stCreateRoom = new S_ROOMCREATE();

	/// <summary>
	/// 채널안을 선택정보
	/// </summary>
	private List<stANTE_INFO> _listANTE = new List<stANTE_INFO>();

    #endregion

	/// <summary>
	/// Facebook ID held for InviteFaceBookFriend, whose bool-only event signature cannot carry it
	/// through a reconnect.
	/// </summary>
	string fbId = string.Empty;
	/// <summary>
	/// Game code held between Req_GameChange and SendGameChange, so the send can run later without
	/// the argument.
	/// </summary>
	string m_GameChangeCode = string.Empty;
    /// <summary>
    /// Held for SendFaceBookAccount for the same reason as fbId. Only the letter case separates
    /// this field from fbId.
    /// </summary>
    string fbID = string.Empty;
    string fbPW = string.Empty;

    #region unity인)벤트 함수
    void Awake()
    {
        enabled = true;
        Instance = this;

        //프로토콜 이벤트 함수 초기화		
        ptFunc = new ProtocolEventCallWithPacket[eventMaxLimited];

        // Must run after ptFunc is allocated, because it writes to every slot of the array.
        InitializeDelegate();
    }
    /// <summary>
    /// Stores a handler in the slot for a packet type. For example, type 2001 goes to slot 1000 and
    /// 9051 to slot 8050. Types below 1001 or above 11000 return false and store nothing. A later
    /// call for the same type replaces the earlier handler.
    /// </summary>
    bool SetPEHandler(int index, ProtocolEventCallWithPacket pEvent)
    {
        index -= 1001;

        if (index < 0 || index >= eventMaxLimited)
            return false;

        ptFunc[index] = pEvent;
        return true;
    }

    /// <summary>
    /// Clears the whole table, then registers handlers. Main-home traffic uses the 2000 and 9000
    /// ranges, the first game's lobby the 3000/3500 codes, and the CS game's lobby the matching
    /// 5000/5500 codes. Most lobby codes share one handler that branches on gPTBuffer.GAMECODE.
    /// </summary>
    void InitializeDelegate()
    {
        // A slot left null makes SocketProcess skip that packet and leave it in the queue.
        for (int i = 0; i < eventMaxLimited; ++i) ptFunc[i] = null;

        //Facebook Info Registeration
        SetPEHandler(2001, _rec_Connect);
        SetPEHandler(2003, _rec_ConnectReq);
        SetPEHandler(2004, _rec_ConnectReqErr);
        SetPEHandler(2007, _rec_ping);
        SetPEHandler(2009, _rec_MainHomeInfoMod);
        SetPEHandler(2013, _rec_refillPointInfo);
        SetPEHandler(2011, _rec_refillPoint);
        SetPEHandler(2012, _rec_refillErr);

        SetPEHandler(2022, _rec_ChargeInfo);
        SetPEHandler(2014, _rec_msgPopUp);

        SetPEHandler(2015, _rec_Update);

        SetPEHandler(9000, _rec_channelList);

        SetPEHandler(2052, _rec_intoChannelKind);

        SetPEHandler(2033, _rec_intoInputExtrainfo);
        SetPEHandler(2035, _rec_NickSetting_Result);

        SetPEHandler(2028, _rec_PushMessage);

        SetPEHandler(2042, _rec_INAPB_checkitem);
        SetPEHandler(2044, _rec_BUYITEM);

        //Common Packet Error : Protocol.ProtocolClassSet.cs
        SetPEHandler(9005, _rec_CommonError);
        

        #region Baduki Basic Packet
        // Packets 3001 and 5001 both start the lobby login through _rec_LobbyConnected, and
        // 3003/5003 both reach _rec_LobbyConnectReq.
        SetPEHandler(3001, _rec_LobbyConnected);
        SetPEHandler(3003, _rec_LobbyConnectReq);
        SetPEHandler(3004, _rec_LobbyConnectReqErr);

        SetPEHandler(4001, _rec_AdminMsg);
        SetPEHandler(4002, _rec_AdminDisconnect);

        SetPEHandler(3025, _rect_rGotoinfo);

        SetPEHandler(3502, _rec_IntoRoomOk);
        //////////////////////////////////////////////////////////////////////////
        #endregion

        //추가
        SetPEHandler(2048, _rec_GameChangeResult);
        SetPEHandler(2046, _rec_Cheat_Error);
        SetPEHandler(2049, _rec_JackPotPoint);
        SetPEHandler(2054, _rec_QuickStart);
        SetPEHandler(2059, _rec_QuickStartError);

        SetPEHandler(3007, _rec_Ping);
        SetPEHandler(3008, _rec_RoomList);
        SetPEHandler(3009, _rec_AddRoom);
        SetPEHandler(3011, _rec_CreateRoomError);
        SetPEHandler(3012, _rec_OneRoomInsert);
        SetPEHandler(3013, _rec_OneRoomDelete);
        SetPEHandler(3014, _rec_RoomInfoMOD);
        SetPEHandler(3015, _rec_Invite);
        SetPEHandler(3020, _rec_UserInfoMOD);
        SetPEHandler(3022, _rec_Ante);
        SetPEHandler(3023, _rec_MsgPopup);
        SetPEHandler(3025, _rec_GoToInfo);
        SetPEHandler(3027, _rec_GoToLobby_B);

        
        //////////////////////////////////////////////////////////////////////////
        //REQ Packet
        SetPEHandler(9051, _rec_Mainhomeinfo);
        // Replies to the requests sent by the Send and Req_ methods further down; each handler
        // forwards the parsed list or result to its manager singleton.
        SetPEHandler(9002, _rec_GiftBoxList);
        SetPEHandler(9004, _rec_GiftBoxItem);
        SetPEHandler(9008, _rec_FortuneCookies);
        SetPEHandler(9010, _rec_MiniSlot);
        SetPEHandler(9031, _rec_RecvMessage);
        SetPEHandler(9029, _rec_GetSendMessage);
        SetPEHandler(9024, _rec_BlockUserList);
        SetPEHandler(9018, _rec_Deletefriend);
        SetPEHandler(9032, _rec_DelMsgBlockUser);
        SetPEHandler(9033, _rec_DelSendMsg);
        SetPEHandler(9034, _rec_DelRecvMsg);
        SetPEHandler(9012, _rec_FriendList);
        SetPEHandler(9016, _rec_FriendResponse);        
        SetPEHandler(9036, _rec_GetProfile);  
        
        SetPEHandler(9040, _rec_LobbyQuickStart);
        SetPEHandler(9041, _rec_disconnectInfo);

        SetPEHandler(9043, _rec_GetPurchaseHistory);
        
        SetPEHandler(9045, _rec_intoChannel);
        SetPEHandler(9046, _rec_intoChannelErr);        

        SetPEHandler(9048, _rec_InviteFaceBook);

        SetPEHandler(9050, _rec_FaceBookAccount);


       // One handler serves several requests; _rec_CommonSucces picks its action from the original
       // packet number carried inside the packet.
       SetPEHandler(9020, _rec_CommonSucces);

        SetPEHandler(3504, _rec_IntoRoomError);
        //////////////////////////////////////////////////////////////////////////

        #region Capsa Basic packet
        SetPEHandler(5001, _rec_LobbyConnected);
        SetPEHandler(5003, _rec_LobbyConnectReq);
        SetPEHandler(5004, _rec_LobbyConnectReqErr);

        SetPEHandler(5007, _rec_Ping);
        SetPEHandler(5008, _rec_RoomList);
        SetPEHandler(5009, _rec_AddRoom);
        SetPEHandler(5011, _rec_CreateRoomError);
        SetPEHandler(5012, _rec_OneRoomInsert);
        SetPEHandler(5013, _rec_OneRoomDelete);
        SetPEHandler(5014, _rec_RoomInfoMOD);
        SetPEHandler(5015, _rec_Invite);

        SetPEHandler(5020, _rec_UserInfoMOD);
        SetPEHandler(5022, _rec_Ante);
        SetPEHandler(5023, _rec_MsgPopup);
        SetPEHandler(5027, _rec_GoToLobby_C);

        SetPEHandler(5502, _rec_IntoRoomOk);
        SetPEHandler(5504, _rec_IntoRoomError);

        SetPEHandler(5025, _rec_GoToInfo);        
        #endregion

    }

    #endregion

    #region Test
    void Start()
    {
        // Shows a reconnect message left by the Info connect reply, then empties it on the next
        // check so the popup appears only once.
        if ((gPTBuffer.INFO_CONNECT != null) && gPTBuffer.INFO_CONNECT.szPOPUPMSG.Length != 0)
		{
			Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, gPTBuffer.INFO_CONNECT.szPOPUPMSG);
		}

		if(gPTBuffer.INFO_CONNECT != null)
		{
			gPTBuffer.INFO_CONNECT.szPOPUPMSG = string.Empty;

		}

        // A notice left in gPTBuffer.szGOTOMsg is shown once and then cleared.
        if (gPTBuffer.szGOTOMsg.Length > 0)
        {
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, gPTBuffer.szGOTOMsg);
            gPTBuffer.szGOTOMsg = string.Empty;
        }

		// The top group moves up and the bottom group moves down by the same
		// gPTBuffer.ScreenOffset.
		m_AniTop.transform.localPosition = new Vector3(m_AniTop.transform.localPosition.x, m_AniTop.transform.localPosition.y + gPTBuffer.ScreenOffset, 0);
		m_AniDown.transform.localPosition = new Vector3(m_AniDown.transform.localPosition.x, m_AniDown.transform.localPosition.y - gPTBuffer.ScreenOffset, 0);

        GameSceneManager.Instance.SetMainBG();
        GameSceneManager.Instance.SetMainCharacter();
        TapInit();

        // The cheat button and panel get the same upward offset as the top group.
        _cheat_btn.transform.localPosition = new Vector3(_cheat_btn.transform.localPosition.x, _cheat_btn.transform.localPosition.y + gPTBuffer.ScreenOffset, 0);
        _cheat.transform.localPosition = new Vector3(_cheat.transform.localPosition.x, _cheat.transform.localPosition.y + gPTBuffer.ScreenOffset, 0);

		// Requests the friend list with status 2. _rec_FriendList stores a reply whose
		// friendStatus is neither 0 nor 1 in gPTBuffer.f_MyList.
		Req_SendFriend(2);
    }
    public void ClickCheatButton()
    {
        if (_cheat.activeSelf == true)
        {
            _cheat.SetActive(false);
        }
        else
        {
            _cheat.SetActive(true);
        }   
    }
    /// <summary>
    /// Copies the input into gPTBuffer.strCheat first, because SendCheat reads it from there,
    /// possibly only after a reconnect.
    /// </summary>
    public void Cheat_Ok()
    {
        gPTBuffer.strCheat = _cheat_input.value;
        _req_cheat();
        _cheat.SetActive(false);
    }
    /// <summary>
    /// For BADUKI the m_TapPendu toggle starts active; for every other game code m_TapCapsa does.
    /// </summary>
    void TapInit()
    {
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            m_TapCapsa.GetComponent<UIToggle>().startsActive = false;
            m_TapPendu.GetComponent<UIToggle>().startsActive = true;
        }
        else
        {
            m_TapCapsa.GetComponent<UIToggle>().startsActive = true;
            m_TapPendu.GetComponent<UIToggle>().startsActive = false;
        }
    }

    /// <summary>
    /// Sends packet S_QUICKSTART. The reply, 2054, runs _rec_QuickStart, which moves the socket to
    /// the chosen channel server.
    /// </summary>
    public void OnGameStart()
    {
        Req_QuickStart();
    }
    /// <summary>
    /// Does nothing when the current game type already reads "B0". Otherwise it asks the server to
    /// switch, and _rec_GameChangeResult updates GAMECODE when the reply comes.
    /// </summary>
    public void Baduki()
    {
        if(gPTBuffer.GetGameType().Equals("B0"))
        { 
            return;
        }
        Req_GameChange("B0");
    }

    /// <summary>
    /// Same as Baduki, but for the "P0" code.
    /// </summary>
    public void Capsasusun()
    {
        if(gPTBuffer.GetGameType().Equals("P0"))
        { 
            return;
        }
        Req_GameChange("P0");
    }

    #endregion

    /// <summary>
    /// Per frame: the ping clock advances, queued packets are dispatched, and then the keep-alive
    /// timer may send a ping.
    /// </summary>
    void Update()
    {
        ping += Time.deltaTime;

		SocketProcess();

        PingCheck();
    }
    #region PingCheck
    
    /// <summary>
    /// ping check according to timer
    /// </summary>
    void PingCheck()
    {
        // GameSocket.timer collects deltaTime until it reaches 0.05, and each frame adds the
        // running timer to pingTickCount. At a steady 60 fps, one 0.05 s window adds about 0.0167
        // + 0.0333 + 0.05 = 0.1 to pingTickCount, plus a further 0.05 in the lobby.
        GameSocket.timer += Time.deltaTime;
        pingTickCount += GameSocket.timer;

        // Returning here skips the reset below, so the timer keeps growing across frames until the
        // window closes.
        if (GameSocket.timer < 0.05f)
            return;

        if (m_ProcessType == ProcessType.GameLobby) //in loobby scene check request ping flag
        {
            pingTickCount += GameSocket.timer;

            pingReqCheck += GameSocket.timer;
        }

        // The counter rises once per closed window, not once per frame.
        GameSocket.counter++;
        GameSocket.timer = 0.0f;

        //do Ping Request in every 10 second
        if (pingTickCount >= 10f)
        {
            // The keep-alive is sent through gPTBuffer, and the tick count starts again from zero.
            gPTBuffer.req_Info_Ping();
            pingTickCount = 0;
        }
    }

    #endregion

    #region MainHome Socket Process
    /// <summary>
    /// Exposes GameSocket's static receive buffers without copying the array.
    /// </summary>
    public ByteBuffer[] GS_ByteBuffer
    {
        get
        {
            return GameSocket.m_bytebuffer;
        }
    }    
   
    /// <summary>
    /// Dispatches queued packets in order. A packet with a registered handler is invoked and then
    /// removed. A packet whose type is out of range or has no handler stays in the list for a later
    /// frame.
    /// </summary>
    void SocketProcess()
    {
        if (S_Process.Instance.PacketList.Count > 0)
        {
            // The loop has no increment, because removing the packet at i moves the next one into
            // slot i; i grows only when a packet is skipped.
            for (int i = 0; i < S_Process.Instance.PacketList.Count; )
            {
                // Reads the type word from the packet header and maps it to a table slot, so 9051
                // becomes 8050.
                int nData = S_Process.Instance.PacketList[i].m_iData[(int)EPacketSize.TYPE] - 1001;
                if (nData < 0 || nData >= eventMaxLimited)
                {
                    ++i;
                    continue;
                }

                if (ptFunc[nData] != null)
                {
                    // The finally block removes the packet even if the handler throws. The
                    // exception still leaves Update, but that packet is not dispatched again.
                    try
                    {
                        ptFunc[nData].Invoke(S_Process.Instance.PacketList[i]);
                    }
                    finally
                    {
						S_Process.Instance.PacketList.Remove(S_Process.Instance.PacketList[i]);
                    }
                }
                else
                {
                    // Unhandled packets are kept in place and the loop moves past them.
                    ++i;
                    continue;
                }
            }
        }
    }

	/// <summary>
	/// Returns the field itself, not a copy, so callers see and share later changes to the list.
	/// </summary>
	public List<stANTE_INFO> GetAnte()
	{
		return _listANTE;
	}
	/// <summary>
	/// Returns the first ante whose inclusive range holds the player's money. For example, 5000
	/// matches an entry with nDEF_MIN 1000 and nDEF_MAX 9999. A balance of exactly zero, or one
	/// outside every range, returns null.
	/// </summary>
	public stANTE_INFO FindDefultAnte()
	{
		long nMoney = gPTBuffer.stMyInfo.nMONEY;
		if (nMoney == 0)
		{
			return null;
		}

		for (int i = 0; i < _listANTE.Count; ++i)
		{
			if (nMoney <= _listANTE[i].nDEF_MAX && nMoney >= _listANTE[i].nDEF_MIN)
			{
				return _listANTE[i];
			}
		}
		return null;
	}
	#endregion

	#region 데이터 Download
	/// <summary>
	/// Socket을 통해 받은 URL로 다운로드 시작
	/// </summary>
	byte[] _Download(string sURL)
	{				
		// Starts the WaitForDownload coroutine by name with the URL. This method returns null in
		// every case, so it yields no bytes itself.
		try
		{
			StartCoroutine("WaitForDownload", sURL);
		}
		catch (Exception) 
		{
		}
		return null;
	}

    //프로토콜 이벤트 함수 설정
    #region 프로토콜 이벤트 함수들

    private void _rec_Connect(S_Process.Packet packet)
    {
        // Answers packet 2001 with the Info login request; the server replies with 2003 on success
        // or 2004 on error.
        SendInfoConnectRequest();
    }
    //받지 못할 시 패킷 다시 받기
    private void _rec_ConnectReq(S_Process.Packet packet)
    {
        // Copies the ID and both balances from the login reply into the shared stMyInfo before
        // choosing between the popup and the success path.
        R_INFO_CONNECTREQUEST packetBuffer = new R_INFO_CONNECTREQUEST(packet.m_bytebuffer);
        gPTBuffer.stMyInfo.szID = packetBuffer.szID;
		gPTBuffer.stMyInfo.nMONEY = packetBuffer.nMONEY;
		gPTBuffer.stMyInfo.nCASH = packetBuffer.nCASH;

        // A non-empty popup message means the login did not complete normally. It shows a
        // reconnect popup instead of entering the main home.
        if (packetBuffer.szPOPUPMSG.Length > 0)
        {
            // Drops every queued sender, so none of them fires on this connection.
            if (OnConnectedEvent != null)
            {
                OnConnectedEvent = null;
            }
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, packetBuffer.szPOPUPMSG);
        }
        else
        {
            // Raises the queued senders with true. Each sender unsubscribes itself during the
            // call, which does not disturb the running invocation because delegate lists are
            // immutable.
            if (OnConnectedEvent != null)
            {
                OnConnectedEvent(true);
            }
            //TEST : Login Ok           
            GameSceneManager.Instance.ChangeMainHome(MAIN_TYPE.MAIN);
        }
    }
    /// <summary>
    /// Shows the server's error text, closes the socket and hides the loading screen, leaving the
    /// client disconnected.
    /// </summary>
    private void _rec_ConnectReqErr(S_Process.Packet packet)
    {
        R_INFO_CONNECTREQUESTERROR packetBuffer = new R_INFO_CONNECTREQUESTERROR(packet.m_bytebuffer);
		Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, packetBuffer.szERRMSG);

        GameSocket.End();

        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
    }
    /// <summary>
    /// Resets the elapsed-ping clock that Update keeps adding to.
    /// </summary>
    private void _rec_ping(S_Process.Packet packet)
    {
        ping = 0.0f;
    }
    private void _rec_MainHomeInfoMod(S_Process.Packet packet)
    {
        // Skipped while extra-info entry is active, so a refresh cannot overwrite what the player
        // is editing.
        if (b_extraInfo == true)
        {
            return;
        }
        R_INFO_USERINFOMOD packetBuffer = new R_INFO_USERINFOMOD(packet.m_bytebuffer);

        gPTBuffer.stMyInfo = packetBuffer.stUSER;

        //신규
        Config.setInt(CONFIGIDX.BLOCK_ROOM_INVITE, gPTBuffer.stMyInfo.nBlockInviteGame);
        Config.setInt(CONFIGIDX.BLOCK_FRIEND_REQ, gPTBuffer.stMyInfo.nBLockRequestFriend);
        Config.setInt(CONFIGIDX.BLOCK_ALLMSG, gPTBuffer.stMyInfo.nBlockMessageALL);

		// An empty or null language falls back to "Id" before it is saved and applied.
		if(gPTBuffer.stMyInfo.szLANG == string.Empty || gPTBuffer.stMyInfo.szLANG == null)
		{
			gPTBuffer.stMyInfo.szLANG = "Id";
		}

		Config.setString(CONFIGIDX.LANGUAGE, gPTBuffer.stMyInfo.szLANG);

        gPTBuffer.stMyInfo.szNick = packetBuffer.stUSER.szNick;
        gPTBuffer.stMyInfo.szID = packetBuffer.stUSER.szID;
        gPTBuffer.stMyInfo.nMONEY = packetBuffer.stUSER.nMONEY;
        gPTBuffer.stMyInfo.nSEX = packetBuffer.stUSER.nSEX;
        gPTBuffer.stMyInfo.nCASH = packetBuffer.stUSER.nCASH;
        // Refreshes the main-home interface, its slot display and the language after stMyInfo has
        // been replaced.
        MainHomeInterface_New.Instance.UpdateMainHomeInterface();
        MainHomeInterface_New.Instance.SetSlot();

		GameSceneManager.Instance.ChangeLanguage();

		// The shop is refreshed only when its singleton exists.
		if (ShopManager.Instance != null)
		{
			ShopManager.Instance.UpdateChipCandy();
		}


        // A pending exit notice is shown once and then cleared.
        if (gPTBuffer.Exit_Msg != string.Empty)
        {
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, gPTBuffer.Exit_Msg);
            gPTBuffer.Exit_Msg = string.Empty;
        }

    }

    private void _rec_refillPointInfo(S_Process.Packet packet)
    { 
		R_INFO_REFILLINFO packetBuffer = new R_INFO_REFILLINFO(packet.m_bytebuffer);

    }
    /// <summary>
    /// Only the money field is taken from the refill reply. UpdateServerInfo(null) then redraws the
    /// channel panel without giving it a new channel list.
    /// </summary>
    private void _rec_refillPoint(S_Process.Packet packet)
    {
        R_INFO_REFILLPOINT packetBuffer = new R_INFO_REFILLPOINT(packet.m_bytebuffer);
        gPTBuffer.stMyInfo.nMONEY = packetBuffer.stUSER.nMONEY;
        MainHomeChannelInfo.Instance.UpdateServerInfo(null);
    }
    private void _rec_refillErr(S_Process.Packet packet)
    {
        // A refill failure only shows the server's message; the stored balances stay as they are.
        R_INFO_REFILLERROR packetBuffer = new R_INFO_REFILLERROR(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szERRMSG);
    }
   
    /// <summary>
    /// Rebuilds both shop lists from one packet. Items typed "candy" go to chargeList, items typed
    /// "item" go to buyList, and any other type is dropped. For example, three items typed candy,
    /// item and other give one entry in each list.
    /// </summary>
    private void _rec_ChargeInfo(S_Process.Packet packet)
    {
        R_INFO_GOLDITEM packetBuffer = new R_INFO_GOLDITEM(packet.m_bytebuffer);

        List<stGOLDITEM> goldItem = new List<stGOLDITEM>();
        chargeList.Clear();
        
        //신규 : 인앱 구매를 위해
        buyList.Clear();

        goldItem.Clear();
        goldItem = packetBuffer.lITEM;

		
        //신규 : 인앱 구매를 위함
        foreach (var it in goldItem)
        {
            if (it.szITEMTYPE == "candy")
            {
                chargeList.Add(it);
            }
            else if (it.szITEMTYPE == "item")
            {
                buyList.Add(it);
            }
        }
        // Called after both lists are filled, so the purchase popup reads complete data.
        MainHomePopupManager.Instance.InitIABorIAP();
    }

	private void _rec_msgPopUp(S_Process.Packet packet)
	{
		// Shows the server text as a notice and hides any loading screen.
		R_INFO_MSGPOPUP packetBuffer = new R_INFO_MSGPOPUP(packet.m_bytebuffer);
		
		Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szCMSG);

		if (LoadingManager.Instance != null)
		{ 
			LoadingManager.Instance.CloseLoding(); 
		}
	}

	private void _rec_Update(S_Process.Packet packet)
	{
		// Closes loading first, then shows the UPDATE-type popup with the server text.
		R_LOGIN_UPDATE packetBuffer = new R_LOGIN_UPDATE(packet.m_bytebuffer);

		if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
		Common_Popup.Instance.SetPopup(COMMON_POPUP.UPDATE, packetBuffer.szCMSG);
    }
    
    private void _rec_channelList(S_Process.Packet packet)
    {
        // Ignored during extra-info entry, like the other home refresh packets.
        if(b_extraInfo==true)
        {
            return;
        }
        R_COMMON_CHANNELLST packetBuffer = new R_COMMON_CHANNELLST(packet.m_bytebuffer);
        channelList.Clear();
        // Replaces the list reference with the packet's list, so the Clear above affects only the
        // old list.
        channelList = packetBuffer.lCHANNEL;
        // In the MAIN view the list feeds the server panel and closes loading; in any other view
        // it is added to the lobby channel list.
        if (GameSceneManager.Instance.MainHomeType == MAIN_TYPE.MAIN)
        {
            MainHomeChannelInfo.Instance.UpdateServerInfo(channelList);
            LoadingManager.Instance.CloseLoding();
        }
        else
        {
            MainHomeChannel.Instance.LobbyChannelAdd(channelList);
        }
    }
    
    private void _rec_INAPB_checkitem(S_Process.Packet packet)
    {
        // Shows the in-app item-check result text as a notice.
        R_INABP_CHECKITEM packetBuffer = new R_INABP_CHECKITEM(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szMSG);
    }
    

    private void _rec_BUYITEM(S_Process.Packet packet)
    {
        // Stores the new money and cash from the purchase reply before showing its message and
        // closing loading.
        R_BUY_ITEM packetBuffer = new R_BUY_ITEM(packet.m_bytebuffer);
        //memory
        gPTBuffer.stMyInfo.nMONEY = packetBuffer.nMONEY;
        gPTBuffer.stMyInfo.nCASH = packetBuffer.nCASH;

        Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szMSG);

        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
    }
	

	//10.29 확장
	private void _rec_Mainhomeinfo(S_Process.Packet packet)
	{
        // Skipped while extra-info entry is active.
        if (b_extraInfo == true)
        {
            return;
        }

		//서버로부터 OnConnected 후 최초로 받는 패킷으로 판단하여 초기화.
		R_INFO_MAINHOME packetBuffer = new R_INFO_MAINHOME(packet.m_bytebuffer);

		#region 신규 출력물
		// Replaces the Facebook manager's invited-ID list with the server's list.
		FBManager.Instance.inviteFacebookIDList =  packetBuffer.mainHome.inviteFacebookIDList;

        // Event notices are pushed only in the MAIN view.
        if (GameSceneManager.Instance.MainHomeType == MAIN_TYPE.MAIN)
        {
            EventNotiManager.Instance.SetEventNoti(packetBuffer.mainHome.noticeList);
        }
		#endregion

        //신규
		if (packetBuffer.mainHome.giftList.Count > 0 && GiftBoxManager.Instance.m_GiftItemObj.Count < packetBuffer.mainHome.giftList.Count)
        {
            // The marker is shown only when the server has at least one gift and more gifts than
            // the local list holds, such as 3 on the server against 2 local. It is hidden
            // otherwise.
            Obj_New_Gift.SetActive(true);
        }
        else
        {
            Obj_New_Gift.SetActive(false);
        }

		// Same comparison for messages, against the local inbox count.
		if(packetBuffer.mainHome.messagesList.Count > 0 && MessageManager.Instance.inboxMsgList.Count < packetBuffer.mainHome.messagesList.Count)
        {
            Obj_New_Message.SetActive(true);
        }
        else
        {
            Obj_New_Message.SetActive(false);
        }

		// Threshold read from the basic data table: the entry whose Index is 6. The loop keeps
		// going, so the last such entry wins. When no entry matches, the threshold stays 0.
		long nStandard = 0;
		foreach (KeyValuePair<string, BasicDATA> kvp in AssetBundleManager.Instance.json_Basic)
		{
			BasicDATA itemData = AssetBundleManager.Instance.json_Basic[kvp.Key];
			if(itemData.Index == 6)
			{
				// long.Parse throws if the stored value is not a whole number, and that exception
				// stops this handler.
				nStandard = long.Parse(itemData.Value);
			}
		}

		//신규 : 핸드 애니 출력 기준 금액
		if(packetBuffer.mainHome.nMoney < nStandard && gPTBuffer.stMyInfo.nREMAIN_FORTUNE_CNT > 0)
		{
			// Plays the hand animation once when money is below the threshold and the player still
			// has fortune uses left; the sorting order puts it at layer 3.
			MainHomePopupManager.Instance.Spine_HandAni.gameObject.SetActive(true);
			MainHomePopupManager.Instance.Spine_HandAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = 3;
			MainHomePopupManager.Instance.Spine_HandAni.state.SetAnimation(0, "play", false);
			MainHomePopupManager.Instance.SetHandAni();
		}
	}

    
    //서버간 접속 기능 공통 패킷을 받음.
    private void _rec_intoChannelKind(S_Process.Packet packet)
    {
        // Switches to the channel server named in the reply. The Info socket is closed, the
        // address and channel number are stored in gPTBuffer, and the loading screen is shown
        // before connecting.
        R_INTO_CHANNLKIND packetBuffer = new R_INTO_CHANNLKIND(packet.m_bytebuffer);
        GameSocket.End();
        gPTBuffer.Channel_serverIP = packetBuffer.szIP;
        gPTBuffer.Channel_serverPort = packetBuffer.nPORT;
        gPTBuffer.Channel_No = packetBuffer.nCHNO;

        if (LoadingManager.Instance != null)
        {
            LoadingManager.Instance.ShowLoding(SCENE_LEVEL.MAINHOME, 0.8f);
        }
        // After this connect, packet 3001 or 5001 from the channel server continues the login in
        // _rec_LobbyConnected.
        LobbyConnect();
    }
    /// <summary>
    /// Enters extra-info mode, which mutes the home refresh handlers, then closes loading and
    /// starts the Facebook login popup.
    /// </summary>
    private void _rec_intoInputExtrainfo(S_Process.Packet packet)
    {
        //router 공통 패킷 이용
        b_extraInfo = true;
        LoadingManager.Instance.CloseLoding(); 
        MainHomePopupManager.Instance.FaceBookLogin();
    }
    private void _rec_intoChannel(S_Process.Packet packet)
    {
        // Same channel-switch sequence as _rec_intoChannelKind, here driven by the 9045 reply to
        // SendIntoChannel.
        R_REQ_INTO_CHANNEL packetBuffer = new R_REQ_INTO_CHANNEL(packet.m_bytebuffer);
        GameSocket.End();        
        gPTBuffer.Channel_serverIP = packetBuffer.szIP;
        gPTBuffer.Channel_serverPort = packetBuffer.nPORT;
        gPTBuffer.Channel_No = packetBuffer.nCHNO;

        if (LoadingManager.Instance != null)
        {
            LoadingManager.Instance.ShowLoding(SCENE_LEVEL.MAINHOME, 0.8f);
        }
        LobbyConnect();
    }
    /// <summary>
    /// Closes any open socket before connecting to the stored channel server, so callers may call
    /// it while still connected.
    /// </summary>
    public void LobbyConnect()
    {
		GameSocket.End();
        GameSocket.Connect(gPTBuffer.Channel_serverIP, gPTBuffer.Channel_serverPort);
    }
    private void _rec_intoChannelErr(S_Process.Packet packet)
    {
        // On an into-channel error only the loading screen is closed; no message is shown.
        R_REQ_INTO_CHANNEL_ERR packetBuffer = new R_REQ_INTO_CHANNEL_ERR(packet.m_bytebuffer);

        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
    }

    private void _rec_NickSetting_Result(S_Process.Packet packet)
    {
        //router 공통 패킷 이용
        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
        // nISOK of 0 shows the failure text. Any other value stores the returned nickname in
        // stMyInfo.szID and shows the message only if it is not empty.
        R_INFO_INPUT_EXTRAINFO_MSG packetBuffer = new R_INFO_INPUT_EXTRAINFO_MSG(packet.m_bytebuffer);
        // 0.실패. 1.성공.
        if (packetBuffer.nISOK == 0)
        {
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szMSG);
        }
        else//성공 했다면 ,, 메인 홈에 갱신. 
        {
            gPTBuffer.stMyInfo.szID = packetBuffer.szNICK;
            if (packetBuffer.szMSG.Length > 0)
            {
                Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szMSG);
            }
        }
    }

    #region Baduki basic packet : View DBAgent/CSApplication_Common/Packet Removed
    /// <summary>
    /// Clears bInfoLogin and sends the lobby login request.
    /// </summary>
    private void _rec_LobbyConnected(S_Process.Packet packet)
    {
        gPTBuffer.bInfoLogin = false;
        Req_LobbyConnect();
    }

    /// <summary>
    /// Reads the login reply with the packet class for the current game and copies the player's
    /// values, the channel level, the channel name and the user IP into gPTBuffer.
    /// </summary>
    private void _rec_LobbyConnectReq(S_Process.Packet packet)
    {
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_CONNECTREQUEST packetBuffer = new R_CONNECTREQUEST(packet.m_bytebuffer);
            gPTBuffer.stMyInfo.nMONEY = packetBuffer.stINFO.nMONEY;
            gPTBuffer.stMyInfo.nSEX = packetBuffer.stINFO.nSEX;
            gPTBuffer.stMyInfo.szID = packetBuffer.stINFO.szID;
            gPTBuffer.stMyInfo.nCASH = packetBuffer.stINFO.nCASH;            
            gPTBuffer.Channel_Level = packetBuffer.nCHLV;
            SetChannelName(packetBuffer.szCHNNAME);
            gPTBuffer.UserIP = packetBuffer.szUSERIP;        
        }
        else
        {
            CS.R_CONNECTREQUEST packetBuffer = new CS.R_CONNECTREQUEST(packet.m_bytebuffer);
            gPTBuffer.stMyInfo.nMONEY = packetBuffer.stINFO.nMONEY;
            gPTBuffer.stMyInfo.nSEX = packetBuffer.stINFO.nSEX;
            gPTBuffer.stMyInfo.szID = packetBuffer.stINFO.szID;
            gPTBuffer.stMyInfo.nCASH = packetBuffer.stINFO.nCASH;            
            gPTBuffer.Channel_Level = packetBuffer.nCHLV;
            SetChannelName(packetBuffer.szCHNNAME);
            gPTBuffer.UserIP = packetBuffer.szUSERIP;
        }

        // QuickStartType picks the next step. 0 joins the room in Channel_RoomNo, 1 creates a
        // room, and any other value, such as -1, opens the lobby from the MAIN view. For example,
        // a quick start that gave room -1 sets type 1, and the client creates a room.
        if (gPTBuffer.QuickStartType == 0)//혹시 모르니 이전 버전도 체크함.
        {
            GameSceneManager.Instance.MainHomeQuickStart();
            Req_IntoSession();
        }
        else if (gPTBuffer.QuickStartType == 1)
        {
            GameSceneManager.Instance.MainHomeQuickStart();
            OnRoomMake();            
        }
        else
        {
            if (GameSceneManager.Instance.MainHomeType == MAIN_TYPE.MAIN)
            {
                GameSceneManager.Instance.ChangeMainHome(MAIN_TYPE.LOBBY);
            }
        }
    }

    /// <summary>
    /// Builds and sends a room-create request for the current game, using a random name and the
    /// ante the quick start chose.
    /// </summary>
    public void OnRoomMake()
    {
        // Random.Range with int bounds excludes the upper bound, so the key runs from 1 to the
        // name count. The names table must therefore be keyed "1" through "Count".
        int nRandomId = UnityEngine.Random.Range(1, AssetBundleManager.Instance.json_roomname.Count + 1);
        string szName = string.Empty;

        // "En" and "Id" select their own name column; every other language uses Name_KR.
        if (gPTBuffer.stMyInfo.szLANG.Equals("En"))
        {
            szName = AssetBundleManager.Instance.json_roomname[nRandomId.ToString()].Name_EN;
        }
        else if (gPTBuffer.stMyInfo.szLANG.Equals("Id"))
        {
            szName = AssetBundleManager.Instance.json_roomname[nRandomId.ToString()].Name_ID;
        }
        else
        {
            szName = AssetBundleManager.Instance.json_roomname[nRandomId.ToString()].Name_KR;
        }

        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            S_ROOMCREATE create = new S_ROOMCREATE();
            create.nMAX = gPTBuffer.MAX_USER;
            create.szNAME = szName;
            create.szPWD = string.Empty;
            create.nPANMONEY = gPTBuffer.Channel_Ante;

            // nRULE1 gets the nINDEX of the ante entry equal to Channel_Ante. If several match,
            // the last one wins; if none match, nRULE1 keeps its default.
            for (int i = 0; i < gPTBuffer.m_AnteList.Count; ++i)
            {
                if (create.nPANMONEY == gPTBuffer.m_AnteList[i].nANTE)
                {
                    create.nRULE1 = gPTBuffer.m_AnteList[i].nINDEX;                
                }
            }
            // Req_MakeRoom sends only on a live socket; otherwise it just calls CheckConnect and
            // does not queue the send on OnConnectedEvent.
            Req_MakeRoom(create);
        }
        else
        {
            CS.S_ROOMCREATE create = new CS.S_ROOMCREATE();
            create.nMAX = gPTBuffer.MAX_USER;
            create.szNAME = szName;
            create.szPWD = string.Empty;
            create.nPANMONEY = gPTBuffer.Channel_Ante;

            for (int i = 0; i < gPTBuffer.m_AnteList.Count; ++i)
            {
                if (create.nPANMONEY == gPTBuffer.m_AnteList[i].nANTE)
                {
                    create.nRULE1 = gPTBuffer.m_AnteList[i].nINDEX;
                }
            }

            Req_MakeRoomP(create);
        }
        
    }

    /// <summary>
    /// Maps the text before the first '-' to a localized channel name. For example, "Major-2"
    /// yields "Major", which becomes LanguageConvert(1902). Any other prefix leaves Channel_name
    /// unchanged.
    /// </summary>
    private void SetChannelName(string str)
    {
        string[] nameArray;
        nameArray = str.Split('-');
        
        if (nameArray[0].Equals("Beginner"))
        {
            gPTBuffer.Channel_name = GameSceneManager.Instance.LanguageConvert(1901);
        }
        else if (nameArray[0].Equals("Major"))
        {
            gPTBuffer.Channel_name = GameSceneManager.Instance.LanguageConvert(1902);
        }
        else if (nameArray[0].Equals("Prestige"))
        {
            gPTBuffer.Channel_name = GameSceneManager.Instance.LanguageConvert(1903);
        }
        else if (nameArray[0].Equals("Royal"))
        {
            gPTBuffer.Channel_name = GameSceneManager.Instance.LanguageConvert(1904);
        }
    }
    private void _rec_PushMessage(S_Process.Packet packet)
    {
        // Closes loading. An nRECEIVE of 0 then turns push registration off on Android and iOS
        // only.
        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
        R_INFO_DEVICEID packetBuffer = new R_INFO_DEVICEID(packet.m_bytebuffer);

        //1:OK, 0: Error
        if (packetBuffer.nRECEIVE == 0)
        {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                JavaCallTest.Instance.RegPushMsg(false);
        }
    }

    private void _rec_AdminMsg(S_Process.Packet packet)
    {
        // Shows the admin message as a notice without touching the connection.
        R_ADMIN_INFOMESSAGE packetBuffer = new R_ADMIN_INFOMESSAGE(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szINFOMSG);
    }
    private void _rec_AdminDisconnect(S_Process.Packet packet)
    {
        // Closes the socket before showing the admin text in a reconnect popup.
        R_ADMIN_DISCONNECT packetBuffer = new R_ADMIN_DISCONNECT(packet.m_bytebuffer);
        GameSocket.End();
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, packetBuffer.szINFOMSG);
    }
    private void _rec_LobbyConnectReqErr(S_Process.Packet packet)
    {
        // Reads the error with the packet class for the current game, shows it as a reconnect
        // popup, closes the socket and hides loading.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_CONNECTREQUESTERROR packetBuffer = new R_CONNECTREQUESTERROR(packet.m_bytebuffer);
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, packetBuffer.szERRMSG);
        }
        else
        {
            CS.R_CONNECTREQUESTERROR packetBuffer = new CS.R_CONNECTREQUESTERROR(packet.m_bytebuffer);
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, packetBuffer.szERRMSG);
        }
        GameSocket.End();

        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
    }
    private void _rect_rGotoinfo(S_Process.Packet packet)
    {//서버 점검중.

        // Shows the message if there is one, closes the socket and restarts the Info login through
        // LoginSocketProcess.
        R_GOTO_INFO packetBuffer = new R_GOTO_INFO(packet.m_bytebuffer);

        if (packetBuffer.szCMSG.Length > 0)
        {
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szCMSG);
        }

        GameSocket.End();
        LoginSocketProcess.Instance.Req_InfoConnect();
    }
    #endregion

    #region Check packet : View DBAgent/CSApplication_Common/Packet Removed
    private void _rec_GameChangeResult(S_Process.Packet packet)
    {
        // "B0" selects BADUKI; any other code, including an empty one, selects CAPSASUSUN.
        // GameSceneManager then plays the switch animation.
        R_CHANGE_GAMECODE_RESULT packetBuffer = new R_CHANGE_GAMECODE_RESULT(packet.m_bytebuffer);

        if (packetBuffer.szGCODE.Equals("B0"))
        {
            gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.BADUKI;
        }
        else
        {
            gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.CAPSASUSUN;
        }

        GameSceneManager.Instance.GameChangeAniWindows();
    }

    void _rec_Cheat_Error(S_Process.Packet packet)
	{
        R_INFO_CHEAT_ERROR packetBuffer = new R_INFO_CHEAT_ERROR();
	}
    void _rec_JackPotPoint(S_Process.Packet packet)
    {
        // Skipped while extra-info entry is active.
        if (b_extraInfo == true)
        {//저장중이면 바로 리턴
            return;
        }

        R_INFO_CURRENTJACKPOTPOINT packetBuffer = new R_INFO_CURRENTJACKPOTPOINT(packet.m_bytebuffer);
        // The jackpot value is always stored, but the display is redrawn only when no game-change
        // animation is running.
        MainHomeInterface_New.Instance.JackPotMoney = packetBuffer.nMONEY;

        if (!GameSceneManager.Instance.b_ChangeAni)
        {
            MainHomeInterface_New.Instance.JackpotMoney();
        }
    }

    private void _rec_QuickStart(S_Process.Packet packet)
    {
        // Stores the target channel server, room and ante, then reconnects through LobbyConnect.
        // _rec_LobbyConnectReq later acts on QuickStartType.
        R_QUICKSTART packetBuffer = new R_QUICKSTART(packet.m_bytebuffer);
        GameSocket.End();

        gPTBuffer.Channel_serverIP = packetBuffer.szIP;
        gPTBuffer.Channel_serverPort = packetBuffer.nPORT;
        gPTBuffer.Channel_No = packetBuffer.nCHNO;
        gPTBuffer.Channel_RoomNo = packetBuffer.nRoomNo;
        gPTBuffer.Channel_Ante = packetBuffer.nAnte;


        // A negative room number means no room is free to join, so type 1 creates one; zero or
        // more selects type 0 and joins that room.
        if (gPTBuffer.Channel_RoomNo < 0)
        {
            gPTBuffer.QuickStartType = 1;
        }
        else
        {
            gPTBuffer.QuickStartType = 0;
        }

        if (LoadingManager.Instance != null)
        {
            LoadingManager.Instance.ShowLoding(SCENE_LEVEL.MAINHOME, 0.8f);
        }
        LobbyConnect();
    }
    private void _rec_QuickStartError(S_Process.Packet packet)
    {
        // Shows the quick-start error text; the connection and loading screen are left as they
        // are.
        R_QUICKSTARTERROR packetBuffer = new R_QUICKSTARTERROR(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szMsg);
    }
    #endregion

    #region Regular packet : View DBAgent/CSApplication_Common/Removed

    ///<summary>
    ///신규
    ///</summary>

    private void _rec_InviteFaceBook(S_Process.Packet packet)
    {
        // On YES, adds the invited ID and refreshes the invitable-friend list. Any other result
        // shows localized text 1527.
        R_INVITEFACEBOOK packetBuffer = new R_INVITEFACEBOOK(packet.m_bytebuffer);

        if (packetBuffer.result == (int)QA_ACK.YES)
        {
            FBManager.Instance.inviteFacebookIDList.Add(packetBuffer.facebookID);
            FBManager.Instance.SetInvitableFacebookFriends();
        }
        else
        {
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1527));
        }
    }

    ///<summary>
    ///신규
    ///</summary>
    void _rec_FaceBookAccount(S_Process.Packet packet)
    {//요청에 대한 성공여부를 받는 패킷
        R_REQFACEBOOKACCOUNT packetBuffer = new R_REQFACEBOOKACCOUNT(packet.m_bytebuffer);

        // Cleared before the result is checked, so it is false on both branches.
        gPTBuffer.bIsFaceBookAccount = false;


        // Only YES opens the FACEBOOK_ACCOUNT popup. Any other result shows text 100004 and
        // empties the invitable-friend list.
        if (packetBuffer.result == (int)QA_ACK.YES)
        {//팝업에서 Accepet해야만 Blocking 시킴.            
			Common_Popup.Instance.SetPopup(COMMON_POPUP.FACEBOOK_ACCOUNT, GameSceneManager.Instance.LanguageConvert(100003));
        }
        else
        {
			Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(100004));
            FBManager.Instance.invitable_facebook_friends.Clear();
        }
    }

    /// <summary>
    /// Lobby ping reply (3007/5007); resets the counter that PingCheck grows in the lobby.
    /// </summary>
    private void _rec_Ping(S_Process.Packet packet)
    {
        pingReqCheck = 0;
    }

    ///<summary>
    ///신규
    ///</summary>
    private void _rec_RoomList(S_Process.Packet packet)
    {
        // Closes loading and clears the shown list before the quick-start check, so both happen on
        // every room-list packet.
        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }

        if (MainHomeChannel.Instance != null)
        {
            MainHomeChannel.Instance.ClearList();
        }

        // During a quick start, QuickStartType is 0 or 1 and the room list is not rebuilt. Only -1
        // or lower, the plain lobby path, continues.
        if (gPTBuffer.QuickStartType >= 0)
        {
            return;
        }
			
        MainHomeChannel.Instance.AddRoomInfoList.Clear();
        MainHomeChannel.Instance.checkTime = 2.0f;

		MainHomeChannel.Instance.SetTitleText();


        // Fills AddRoomInfoList with the packet's rooms, using the packet class for the current
        // game.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_ROOMLIST packetBuffer = new R_ROOMLIST(packet.m_bytebuffer);

            for (int i = 0, iMax = packetBuffer.lROOMS.Count; i < iMax; ++i)
            {
                MainHomeChannel.Instance.AddRoomInfoList.Add(packetBuffer.lROOMS[i]);
            }            
        }
        else
        {
            CS.R_ROOMLIST packetBuffer = new CS.R_ROOMLIST(packet.m_bytebuffer);

            for (int i = 0, iMax = packetBuffer.lROOMS.Count; i < iMax; ++i)
            {
                MainHomeChannel.Instance.AddRoomInfoList.Add(packetBuffer.lROOMS[i]);
            }
        }
		// Records the lobby as the current scene before the interface refresh below.
		gPTBuffer.Scene_Type = gPTBuffer.LobbySceneName;

		MainHomeInterface_New.Instance.UpdateMainHomeInterface();
    }
    /// <summary>
    /// Appends rooms without clearing, unlike _rec_RoomList, so several of these packets add up.
    /// </summary>
    private void _rec_AddRoom(S_Process.Packet packet)
    {
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_ADDROOMLIST packetBuffer = new R_ADDROOMLIST(packet.m_bytebuffer);

            for (int i = 0, iMax = packetBuffer.lROOMS.Count; i < iMax; ++i)
            {
                MainHomeChannel.Instance.AddRoomInfoList.Add(packetBuffer.lROOMS[i]);
            }
        }
        else
        {
            CS.R_ADDROOMLIST packetBuffer = new CS.R_ADDROOMLIST(packet.m_bytebuffer);

            for (int i = 0, iMax = packetBuffer.lROOMS.Count; i < iMax; ++i)
            {
                MainHomeChannel.Instance.AddRoomInfoList.Add(packetBuffer.lROOMS[i]);
            }
        }


    }
    private void _rec_CreateRoomError(S_Process.Packet packet)
    {
        // Shows the room-create error for the current game's packet class and closes loading.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_ROOMCREATEERROR packetBuffer = new R_ROOMCREATEERROR(packet.m_bytebuffer);
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szERRMSG);
        }
        else
        {
            CS.R_ROOMCREATEERROR packetBuffer = new CS.R_ROOMCREATEERROR(packet.m_bytebuffer);
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szERRMSG);
        }
   
        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
    }
    private void _rec_OneRoomInsert(S_Process.Packet packet)
    {
        // Adds one room and asks the channel view to re-sort its list.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_ROOMONEINSERT packetBuffer = new R_ROOMONEINSERT(packet.m_bytebuffer);
            MainHomeChannel.Instance.RoomAdd(packetBuffer.stROOM);
            MainHomeChannel.Instance.GameRoomAddAndSort();
        }
        else
        {
            CS.R_ROOMONEINSERT packetBuffer = new CS.R_ROOMONEINSERT(packet.m_bytebuffer);
            MainHomeChannel.Instance.RoomAdd(packetBuffer.stROOM);
            MainHomeChannel.Instance.GameRoomAddAndSort();
        }
    }
    private void _rec_OneRoomDelete(S_Process.Packet packet)
    {
        // Removes the room whose number the packet carries.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_ROOMONEDELETE packetBuffer = new R_ROOMONEDELETE(packet.m_bytebuffer);
            MainHomeChannel.Instance.RoomDel(packetBuffer.nNO);
        }
        else
        {
            CS.R_ROOMONEDELETE packetBuffer = new CS.R_ROOMONEDELETE(packet.m_bytebuffer);
            MainHomeChannel.Instance.RoomDel(packetBuffer.nNO);
        }
       
    }
    private void _rec_RoomInfoMOD(S_Process.Packet packet)
    {
        // Replaces the shown state of one room with the packet's room data.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_ROOMMOD packetBuffer = new R_ROOMMOD(packet.m_bytebuffer);
            MainHomeChannel.Instance.RoomMod(packetBuffer.stROOM);
        }
        else
        {
            CS.R_ROOMMOD packetBuffer = new CS.R_ROOMMOD(packet.m_bytebuffer);
            MainHomeChannel.Instance.RoomMod(packetBuffer.stROOM);
        }       
    }
    private void _rec_Invite(S_Process.Packet packet)
    {
        // Stores the inviting room number in Channel_RoomNo and shows a join message with the
        // inviter's nickname.
        string strTempNick = string.Empty;
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_ROOMINVITE packetBuffer = new R_ROOMINVITE(packet.m_bytebuffer);
            gPTBuffer.Channel_RoomNo = packetBuffer.nROOMNO;
            strTempNick = packetBuffer.stUSER.szNick;
        }
        else
        {
            CS.R_ROOMINVITE packetBuffer = new CS.R_ROOMINVITE(packet.m_bytebuffer);
            gPTBuffer.Channel_RoomNo = packetBuffer.nROOMNO;
            strTempNick = packetBuffer.stUSER.szNick;
        }
        
        JoinMsgManager.Instance.Join_Message(strTempNick);
    }

    /// <summary>
    /// Shows loading, closes the current socket and connects to the Info server address stored in
    /// gPTBuffer.
    /// </summary>
    public void GoToInfo()
    {
        if (LoadingManager.Instance != null)
        {
            LoadingManager.Instance.ShowLoding(SCENE_LEVEL.MAINHOME, 0.8f);
        }
        GameSocket.End();
        GameSocket.Connect(gPTBuffer.Info_serverIP, gPTBuffer.Info_serverPort);
    }

    private void _rec_UserInfoMOD(S_Process.Packet packet)
    {
        // Stores a clone of the packet's user info, so later changes to the packet object do not
        // reach stMyInfo.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_USERINFOMOD packetBuffer = new R_USERINFOMOD(packet.m_bytebuffer);
            gPTBuffer.stMyInfo = (stUSERINFO)packetBuffer.stUSER.Clone();
        }
        else
        {
            CS.R_USERINFOMOD packetBuffer = new CS.R_USERINFOMOD(packet.m_bytebuffer);
            gPTBuffer.stMyInfo = (stUSERINFO)packetBuffer.stUSER.Clone();
        }
    }
    private void _rec_Ante(S_Process.Packet packet)
    {
        // Replaces the shared ante list with the packet's list, which _rec_LobbyConnectReq and
        // OnRoomMake later read.
        gPTBuffer.m_AnteList.Clear();
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {            
            R_ANTE packetBuffer = new R_ANTE(packet.m_bytebuffer);            
            gPTBuffer.m_AnteList = packetBuffer.lANTE;
        }
        else
        {
            CS.R_ANTE packetBuffer = new CS.R_ANTE(packet.m_bytebuffer);
            gPTBuffer.m_AnteList = packetBuffer.lANTE;
        }
    }

    private void _rec_MsgPopup(S_Process.Packet packet)
	{
        // Shows the lobby message for the current game and closes loading.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_MSGPOPUP packetBuffer = new R_MSGPOPUP(packet.m_bytebuffer);
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szCMSG);
        }
        else
        {
            CS.R_MSGPOPUP packetBuffer = new CS.R_MSGPOPUP(packet.m_bytebuffer);
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szCMSG);
        }
        
		if (LoadingManager.Instance != null)
		{
			LoadingManager.Instance.CloseLoding();
		}
	}
	private void _rec_GoToLobby_B(S_Process.Packet packet)
	{
        // Shows the message and returns to the lobby. The room list is refreshed unless the text
        // equals either of the two literal messages below.
        R_GOTO_LOBBY packetBuffer = new R_GOTO_LOBBY(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szCMSG);
		GameSceneManager.Instance.ChangeMainHome(MAIN_TYPE.LOBBY);


        if (packetBuffer.szCMSG != "there is no empty space." && packetBuffer.szCMSG != "Ruang permainan telah penuh")
        {
            S_REFRESH_ROOMLIST packet_s = new S_REFRESH_ROOMLIST();
            packet_s.send();
        }
	}
	private void _rec_GoToLobby_C(S_Process.Packet packet)
	{
        // Same as _rec_GoToLobby_B, but sends the CS room-list refresh packet.
        R_GOTO_LOBBY packetBuffer = new R_GOTO_LOBBY(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szCMSG);
		GameSceneManager.Instance.ChangeMainHome(MAIN_TYPE.LOBBY);
        if (packetBuffer.szCMSG != "there is no empty space." && packetBuffer.szCMSG != "Ruang permainan telah penuh")
        {
            CS.S_REFRESH_ROOMLIST packet_s = new CS.S_REFRESH_ROOMLIST();
            packet_s.send();
        }
	}

    private void _rec_IntoRoomOk(S_Process.Packet packet)
    {
		// Shows loading with 1.0 before the scene change.
		LoadingManager.Instance.ShowLoding(SCENE_LEVEL.MAINHOME, 1.0f); 

        // The session data goes into intoRoomInfo for BADUKI and into C_intoRoomInfo for the CS
        // game; the game scene reads it from there.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            gPTBuffer.intoRoomInfo = new R_INTOSESSIONOK(packet.m_bytebuffer);
        }
        else
        {
            gPTBuffer.C_intoRoomInfo = new CS.R_INTOSESSIONOK(packet.m_bytebuffer);
        }

        gPTBuffer._bIsJoinRoom = true;

        // The lobby list is cleared only on the plain lobby path (negative QuickStartType).
        if (gPTBuffer.QuickStartType < 0)
        {
            MainHomeChannel.Instance.ClearList();
        }

        // BADUKI loads the GAME scene; any other game code loads C_GAME.
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            GameSceneManager.Instance.SceneMove(SCENE_LEVEL.GAME);
        }
        else
        {
            GameSceneManager.Instance.SceneMove(SCENE_LEVEL.C_GAME);
        }
    }
    private void _rec_IntoRoomError(S_Process.Packet packet)
    {
        // Closes loading, then shows the session error with the packet class for the current game.
        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_INTOSESSIONERROR packetBuffer = new R_INTOSESSIONERROR(packet.m_bytebuffer);
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szERRMSG);
        }
        else
        {
            CS.R_INTOSESSIONERROR packetBuffer = new CS.R_INTOSESSIONERROR(packet.m_bytebuffer);
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szERRMSG);
        }
    }
    #endregion

    #region Info Dedicated Server packet
    private void _rec_Info_Connected(S_Process.Packet packet)
    {
        // Raises the queued senders with true, which makes each one unsubscribe itself.
        if (OnConnectedEvent != null)
        {
            OnConnectedEvent(true);
        }
    }
    /// <summary>
    /// Info 서버 : Login에서 접속
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_Info_ConnectRequest(S_Process.Packet packet)
    {
		// Keeps the whole connect reply in gPTBuffer.INFO_CONNECT, marks the Info login, closes
		// loading and moves to the login scene.
		gPTBuffer.INFO_CONNECT = new R_INFO_CONNECTREQUEST(packet.m_bytebuffer);
        gPTBuffer.bInfoLogin = true;
        if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }
        //Login, Receive Notice from InfoServer
        GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
    }
    /// <summary>
    /// Stores the Info server address from the packet, shows its message and reconnects there
    /// through GoToInfo.
    /// </summary>
    private void _rec_GoToInfo(S_Process.Packet packet)
    {
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            R_GOTO_INFO packetBuffer = new R_GOTO_INFO(packet.m_bytebuffer);
            gPTBuffer.Info_serverIP = packetBuffer.szIP;
            gPTBuffer.Info_serverPort = packetBuffer.nPORT;
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szCMSG);
        }
        else
        {
            CS.R_GOTO_INFO packetBuffer = new CS.R_GOTO_INFO(packet.m_bytebuffer);
            gPTBuffer.Info_serverIP = packetBuffer.szIP;
            gPTBuffer.Info_serverPort = packetBuffer.nPORT;
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.szCMSG);
        }
        GoToInfo();
    }
    #endregion

	void _rec_GiftBoxList(S_Process.Packet packet)
	{     
		// Each handler below parses its reply and passes the result straight to its manager
		// singleton.
		R_GET_GIFTLIST packetBuffer = new R_GET_GIFTLIST(packet.m_bytebuffer);
		GiftBoxManager.Instance.UpdateInfo(packetBuffer.giftList);
	}
	void _rec_GiftBoxItem(S_Process.Packet packet)
	{
		R_GET_GIFTITEM packetBuffer = new R_GET_GIFTITEM(packet.m_bytebuffer);
		GiftBoxManager.Instance.ReceiveItem(packetBuffer);
	}
	void _rec_FortuneCookies(S_Process.Packet packet)
	{
		// Only the chip gain from the fortune-cookie reply is passed on.
		R_USE_FORTUNECOOKIES packetBuffer = new R_USE_FORTUNECOOKIES(packet.m_bytebuffer);
		FortuneManager.Instance.SetMoney(packetBuffer.gainChip);
	}
	void _rec_MiniSlot(S_Process.Packet packet)
	{
		R_USE_MINISLOT packetBuffer = new R_USE_MINISLOT(packet.m_bytebuffer);
		MiniSlotManager.Instance.SetSlotInfo(packetBuffer);
	}
	void _rec_RecvMessage(S_Process.Packet packet)
	{
		R_GET_RECVMESSAGE packetBuffer = new R_GET_RECVMESSAGE(packet.m_bytebuffer);
		MessageManager.Instance.InboxUpdateInfo(packetBuffer.messagesList);
	}

    void _rec_GetSendMessage(S_Process.Packet packet)
    {
        R_GET_SENDMESSAGE packetBuffer = new R_GET_SENDMESSAGE(packet.m_bytebuffer);
        MessageManager.Instance.SendUpdateInfo(packetBuffer.messagesList);
    }

	void _rec_BlockUserList(S_Process.Packet packet)
	{
		R_GET_MESSAGEBLOCKUSERLIST packetBuffer = new R_GET_MESSAGEBLOCKUSERLIST(packet.m_bytebuffer);
		MessageManager.Instance.BlockUserUpdateInfo(packetBuffer.blockUserList);
	}
	void _rec_DelMsgBlockUser(S_Process.Packet packet)
	{
		// Shows localized text 1434, then removes the unblocked user from the message manager by
		// ID.
		R_DELMESSAGEBLOCKUSER packetBuffer = new R_DELMESSAGEBLOCKUSER(packet.m_bytebuffer);
		Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1434));

		MessageManager.Instance.DelMsgBlockUser(packetBuffer.targetID);
	}
	void _rec_DelSendMsg(S_Process.Packet packet)
	{
		// Both message deletions show text 1433 before removing the message by index.
		R_DELSENDMESSAGE packetBuffer = new R_DELSENDMESSAGE(packet.m_bytebuffer);
		Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1433));

		MessageManager.Instance.DelSendMsg(packetBuffer.msgIdx);
	}
	void _rec_DelRecvMsg(S_Process.Packet packet)
	{
		R_DELRECVMESSAGE packetBuffer = new R_DELRECVMESSAGE(packet.m_bytebuffer);
		Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1433));

		MessageManager.Instance.DelRecvMsg(packetBuffer.msgIdx);
	}


	void _rec_FriendList(S_Process.Packet packet)
	{
        // Skipped while extra-info entry is active.
        if (b_extraInfo == true)
        {
            return;
        }
        
		R_GET_FRIENDLIST packetBuffer = new R_GET_FRIENDLIST(packet.m_bytebuffer);

        // Status 0 or 1 goes straight to the friends manager. Other statuses store the player's
        // own list in f_MyList, and the manager is updated only while popup type 3 is open.
        if (packetBuffer.friendStatus == 0 || packetBuffer.friendStatus == 1)
        {
            FriendsManager.Instance.RequestListResult(packetBuffer);
        }
        else
        {
            gPTBuffer.f_MyList = packetBuffer.friendList;

            if (MainHomePopupManager.Instance.getPopupType() == 3)
            {
                FriendsManager.Instance.RequestListResult(packetBuffer);
            }
        }
	}
	void _rec_FriendResponse(S_Process.Packet packet)
	{
		R_FRIENDRESPONSE packetBuffer = new R_FRIENDRESPONSE(packet.m_bytebuffer);
		FriendsManager.Instance.FriendResponse(packetBuffer.friendID, packetBuffer.isAccept);
	}
	void _rec_Deletefriend(S_Process.Packet packet)
	{
		// The reply content is not used; the friends popup list is requested again to reflect the
		// deletion.
		R_DELETEFRIEND packetBuffer = new R_DELETEFRIEND(packet.m_bytebuffer);
		FriendsManager.Instance.ReqFriendPopupList();
	}

	void _rec_GetProfile(S_Process.Packet packet)
	{
		R_GETPROFILE packetBuffer = new R_GETPROFILE(packet.m_bytebuffer);
		ProfileManager.Instance.RecvProfile(packetBuffer);
	}






	/// <summary>
	/// Lobby quick start on the already-connected channel server. It uses the same rule as
	/// _rec_QuickStart, but sends the join or create request at once instead of reconnecting.
	/// </summary>
	void _rec_LobbyQuickStart(S_Process.Packet packet)
	{
		R_LOBBYQUICKSTART packetBuffer = new R_LOBBYQUICKSTART(packet.m_bytebuffer);

		// The -1 written here is always replaced by 0 or 1 just below.
		gPTBuffer.QuickStartType = -1;
		gPTBuffer.Channel_RoomNo = packetBuffer.roomNo;
		gPTBuffer.Channel_Ante = packetBuffer.ante;

		if (gPTBuffer.Channel_RoomNo < 0)
		{
			gPTBuffer.QuickStartType = 1;
		}
		else
		{
			gPTBuffer.QuickStartType = 0;
		}

		if (gPTBuffer.QuickStartType == 0)
		{
			Req_IntoSession();
		}
		else if (gPTBuffer.QuickStartType == 1)
		{
			OnRoomMake();
		}
	}

	void _rec_disconnectInfo(S_Process.Packet packet)
	{
		// Resumes a game left by a disconnect. It sets GAMECODE from the code ("B0" or anything
		// else), stores the channel server and room, then reconnects through LobbyConnect.
		R_DISCONNECTINFO packetBuffer = new R_DISCONNECTINFO(packet.m_bytebuffer);
		if (packetBuffer.gCode.Equals("B0"))
		{
			gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.BADUKI;
		}
		else
		{
			gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.CAPSASUSUN;
		}

		gPTBuffer.Channel_serverIP = packetBuffer.szIP;
		gPTBuffer.Channel_serverPort = packetBuffer.nPORT;
		gPTBuffer.Channel_No = packetBuffer.nCHNO;
		gPTBuffer.Channel_RoomNo = packetBuffer.nRoomNo;

		GameSocket.End();

		if (LoadingManager.Instance != null)
		{
			LoadingManager.Instance.ShowLoding(SCENE_LEVEL.MAINHOME, 0.8f);
		}
		LobbyConnect();
	}

	void _rec_CommonSucces(S_Process.Packet packet)
	{
		R_COMMONSUCCESS packetBuffer = new R_COMMONSUCCESS(packet.m_bytebuffer);

		// Acts on the number of the request that succeeded. Numbers not listed are ignored.
		switch (packetBuffer.orgPacketNo)
		{
		case 9025:
			MainHomePopupManager.Instance.Commom_Success_Msg(packetBuffer);
			break;

		case 9021:
			Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1428));
			break;

		// 9038 also asks for fresh user info before showing text 1225.
		case 9038:
            Req_UserInfo();
			Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1225));
			break;

        case 9037:
            MainHomeInterface_New.Instance.ChangeJackpotSpine();
            break;
		}
	}

	void _rec_CommonError(S_Process.Packet packet)
	{
		R_COMMON_ERROR packetBuffer = new R_COMMON_ERROR(packet.m_bytebuffer);

		// Same dispatch for failures: 9007 and 9009 go to the interface; 9038 and 9021 show the
		// server's error text; other numbers are ignored.
		switch (packetBuffer.orgPacketNo)
		{
		case 9007:
		case 9009:
			MainHomeInterface_New.Instance.Commom_Error(packetBuffer);
			break;

		case 9038:
			Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.errorMsg);
			break;

		case 9021:
			Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, packetBuffer.errorMsg);
			break;
		}
	}

	void _rec_GetPurchaseHistory(S_Process.Packet paket)
	{
		// Passes the purchase history list from the reply to the shop.
		R_GETPURCHASEHISTORY packetBuffer = new R_GETPURCHASEHISTORY(paket.m_bytebuffer);
		ShopManager.Instance.ShopPurchaseInfo(packetBuffer.getPurchaseHistoryList);
	}
	#endregion
    #endregion
    #region 무료충전 플로우

    /// <summary>
    /// IAB, IAP 여부에 따라 이후 처리 적용
    /// </summary>
    public void Req_FreeCharge()
    {
        // Queued request pattern. With a live socket the sender runs at once with false. Otherwise
        // it is subscribed to OnConnectedEvent and a reconnect starts; _rec_ConnectReq later calls
        // it with true, and it removes itself.
        if (isReadyConnection())
        {
            SendFreeCharge(false);
        }
        else
        {
            // Subscribing before connecting means the sender is already in place whenever the
            // connect reply is handled.
            OnConnectedEvent += SendFreeCharge;
            ReTryConnectFreeCharge(QA_ACK.YES);
        }
    }

    /// <summary>
    /// 무료충전 접속 실패 시 
    /// </summary>
    /// <param name="ack"></param>
    public void ReTryConnectFreeCharge(QA_ACK ack)
    {
        // YES reconnects to the Info server. Any other value cancels by removing the queued
        // sender.
        if (ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= SendFreeCharge;
        }
    }

    public void SendFreeCharge(bool bRealeaseEvent)
    {
        // Unsubscribing on the event path keeps the request from repeating on later reconnects.
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= SendFreeCharge;
        }

        S_INFO_REQ_REFILLPOINT packet = new S_INFO_REQ_REFILLPOINT();
        packet.send();
    }

    #endregion

    #region WRITE NICK
	/// <summary>
	/// 신규.
	/// </summary>
    public void Req_NickSetting()
    {
        // Uses the queued pattern of Req_FreeCharge for the extra-info request.
        if (isReadyConnection())
        {
            SendNickSetting(false);
        }
        else
        {
            OnConnectedEvent += SendNickSetting;
            ReTryConnectNickSetting(QA_ACK.YES);
        }
    }
    public void ReTryConnectNickSetting(QA_ACK ack)
    {
        if (ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= SendNickSetting;
        }
    }
    public void SendNickSetting(bool bRealeaseEvent)
    {
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= SendNickSetting;
        }
        S_INFO_INPUT_EXTRAINFO packet = new S_INFO_INPUT_EXTRAINFO();
        packet.send();
    }
    #endregion

    #region UPDATE USER INFO
    /// <summary>
    /// Uses the same queued pattern for the user-info refresh; the reply is handled by
    /// _rec_MainHomeInfoMod.
    /// </summary>
    public void Req_UserInfo()
    {
        if (isReadyConnection())
        {
            SendUserInfoReq(false);
        }
        else
        {
            OnConnectedEvent += SendUserInfoReq;
            ReTryUserInfo(QA_ACK.YES);
        }
    }
    public void ReTryUserInfo(QA_ACK ack)
    {
        if (ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= SendUserInfoReq;
        }
    }
    public void SendUserInfoReq(bool bRealeaseEvent)
    {
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= SendUserInfoReq;
        }
        S_INFO_USERINFOREFRESH packet = new S_INFO_USERINFOREFRESH();
        packet.send();
    }
    #endregion

    #region 푸시메시지 등록
    /// <summary>
    /// Uses the queued pattern for push-device registration.
    /// </summary>
    public void PP_SetPushMessage()
    {
        if (isReadyConnection())
        {
            connectedForSetPushMessage(false);
        }
        else
        {
            OnConnectedEvent += connectedForSetPushMessage;
            OnQA_SetPushMessage(QA_ACK.YES);            
        }
    }
    void OnQA_SetPushMessage(QA_ACK ack)
    {
        if(ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= connectedForSetPushMessage;
        }
    }
    void connectedForSetPushMessage(bool bRealeaseEvent)
    {
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= connectedForSetPushMessage;
        }
        S_INFO_SAVEDEVICEID packet = new S_INFO_SAVEDEVICEID();

        // OS type is 2 on iOS and 1 on Android; on any other platform the packet keeps its
        // default.
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            packet.nOSTYPE = 2;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            packet.nOSTYPE = 1;
        }

        // The device ID is sent as UTF-8 bytes.
        packet.szDEVICEID = System.Text.Encoding.UTF8.GetBytes(gPTBuffer.szPushDeviceId);
        packet.send();
    }
    #endregion

    #region 퀵스타트
    /// <summary>
    /// Only sends on a live socket. When it has to reconnect, nothing queues the quick start, so it
    /// is not sent after the reconnect.
    /// </summary>
    public void Req_QuickStart()
    {
        if (isReadyConnection())
        {
            QuickStart();
        }
        else
        {
            CheckConnect();
        }
    }
    public void QuickStart()
    {
        S_QUICKSTART packet = new S_QUICKSTART();
        packet.send();
    }
    #endregion

    #region 프로토콜 요청 및 응답 함수들
    /// <summary>
    /// Uses the queued pattern for the main-home info request, answered by packet 9051.
    /// </summary>
    public void Req_Info_Mainhome()
    {
        if (isReadyConnection())
        {
            SendInfoMainhome(false);
        }
        else
        {
			OnConnectedEvent += SendInfoMainhome;  
			ReTryInfoMainhome(QA_ACK.YES);
        }
    }
	public void ReTryInfoMainhome(QA_ACK ack)
	{
		if(ack == QA_ACK.YES)
		{
			CheckConnect();  
		}
		else
		{
			OnConnectedEvent -= SendInfoMainhome;  
		}
	}
    public void SendInfoMainhome(bool bRealeaseEvent)
    {
		if (bRealeaseEvent)
		{
			OnConnectedEvent -= SendInfoMainhome;
		}
		S_INFO_REQ_MAINHOME packet = new S_INFO_REQ_MAINHOME();
		packet.send();
    }    
	/// <summary>
	/// The requests below use a plain pattern: send if connected, otherwise only reconnect, and the
	/// caller must ask again.
	/// </summary>
	public void Req_GiftBoxList()
	{
		if (isReadyConnection())
		{
			SendGiftBoxList();
		}
		else
		{
			CheckConnect();
		}
	}
	public void SendGiftBoxList()
	{
		S_GET_GIFTLIST packet = new S_GET_GIFTLIST();
		packet.send();
	}
	public void Req_GiftDelete(int temp)
	{
		if (isReadyConnection())
		{
			SendGiftDelete(temp);
		}
		else
		{
			CheckConnect();
		}
	}
	public void SendGiftDelete(int temp)
	{
		// Gift deletion uses the gift-item packet with the given index; the reply goes to
		// GiftBoxManager.ReceiveItem.
		S_GET_GIFTITEM packet = new S_GET_GIFTITEM();
		packet.giftIdx = temp;
		packet.send();
	}
	public void Req_ForTuneCookie()
	{
		if (isReadyConnection())
		{
			SendForTuneCookie();
		}
		else
		{
			CheckConnect();
		}
	}
	public void SendForTuneCookie()
	{
		S_USE_FORTUNECOOKIES packet = new S_USE_FORTUNECOOKIES();
		packet.send();
	}
	public void Req_MiniSlot()
	{
		if (isReadyConnection())
		{
			SendMiniSlot();
		}
		else
		{
			CheckConnect();
		}
	}
	public void SendMiniSlot()
	{
		S_USE_MINISLOT packet = new S_USE_MINISLOT();
		packet.send();
	}
	public void Req_RecvMessage()
	{
		if (isReadyConnection())
		{
			RecvMessage();
		}
		else
		{
			CheckConnect();
		}
	}
	public void RecvMessage()
	{
		S_GET_RECVMESSAGE packet = new S_GET_RECVMESSAGE();
		packet.send();
	}

    public void Req_Get_SendMessage()
    {
        if (isReadyConnection())
        {
            Get_SendMessage();
        }
        else
        {
            CheckConnect();
        }
    }

    public void Get_SendMessage()
    {
        S_GET_SENDMESSAGE packet = new S_GET_SENDMESSAGE();
        packet.send();
    }
	public void Req_MsgBlockUser()
	{
		if (isReadyConnection())
		{
			MsgBlockUser();
		}
		else
		{
			CheckConnect();
		}
	}
	public void MsgBlockUser()
	{
		S_GET_MESSAGEBLOCKUSERLIST packet = new S_GET_MESSAGEBLOCKUSERLIST();
		packet.send();
	}
	public void Req_DelMsgBlockUser(string UserId)
	{
		if (isReadyConnection())
		{
			DelMsgBlockUser(UserId);
		}
		else
		{
			CheckConnect();
		}
	}
	public void DelMsgBlockUser(string UserId)
	{
		S_DELMESSAGEBLOCKUSER packet = new S_DELMESSAGEBLOCKUSER();
		packet.targetID = UserId;
		packet.send();
	}
	public void Req_AddBlockUser(string UserId)
	{
		if (isReadyConnection())
		{
			AddBlockUser(UserId);
		}
		else
		{
			CheckConnect();
		}
	}
	public void AddBlockUser(string UserId)
	{
		S_ADDMESSAGEBLOCKUSER packet = new S_ADDMESSAGEBLOCKUSER();
		packet.targetID = UserId;
		packet.send();
	}
	public void Req_SendMessage(List<string> nickList, string msg)
	{
		if (isReadyConnection())
		{
			SendMessage(nickList, msg);
		}
		else
		{
			CheckConnect();
		}
	}
	public void SendMessage(List<string> nickList, string msg)
	{
		// Sends the same text to every nickname in the list with one packet.
		S_SENDMESSAGE packet = new S_SENDMESSAGE();
		packet.nickList = nickList;
		packet.message = msg;
		packet.send();
	}
	public void Req_BeFriend(string userId)
	{
		if (isReadyConnection())
		{
			BeFriend(userId);
		}
		else
		{
			CheckConnect();
		}
	}
	public void BeFriend(string userId)
	{
		S_REQBEFRIEND packet = new S_REQBEFRIEND();
		packet.friendID = userId;
		packet.send();
	}
	public void Req_SendMsgDel(long idx)
	{
		if (isReadyConnection())
		{
			SendMsgDel(idx);
		}
		else
		{
			CheckConnect();
		}
	}
	public void SendMsgDel(long idx)
	{
		S_DELSENDMESSAGE packet = new S_DELSENDMESSAGE();
		packet.msgIdx = idx;
		packet.send();
	}
	public void Req_RecvMsgDel(long idx)
	{
		if (isReadyConnection())
		{
			RecvMsgDel(idx);
		}
		else
		{
			CheckConnect();
		}
	}
	public void RecvMsgDel(long idx)
	{
		S_DELRECVMESSAGE packet = new S_DELRECVMESSAGE();
		packet.msgIdx = idx;
		packet.send();
	}
	public void Req_SendFriend(int type)
	{
		if (isReadyConnection())
		{
			SendFriend(type);
		}
		else
		{
			CheckConnect();
		}
	}
	public void SendFriend(int type)
	{
		S_GET_FRIENDLIST packet = new S_GET_FRIENDLIST();
		packet.friendStatus = type;
		packet.send();
	}
	public void Req_DeleteFriend(string friendId)
	{
		if (isReadyConnection())
		{
			DeleteFriend(friendId);
		}
		else
		{
			CheckConnect();
		}
	}
	public void DeleteFriend(string friendId)
	{
		S_DELETEFRIEND packet = new S_DELETEFRIEND();
		packet.friendID = friendId;
		packet.send();
	}
	public void Req_FriendResponse(string friendId, int isAccept)
	{
		if (isReadyConnection())
		{
			FriendResponse(friendId, isAccept);
		}
		else
		{
			CheckConnect();
		}
	}
	public void FriendResponse(string friendId, int isAccept)
	{
		S_FRIENDRESPONSE packet = new S_FRIENDRESPONSE();
		packet.friendID = friendId;
		packet.isAccept = isAccept;
		packet.send();
	}

	public void Req_SaveOption(string lang, int blockInviteGame, int blockRequestFriend,  int blockMessageAll)
	{
		if (isReadyConnection())
		{
			SaveOption(lang, blockInviteGame, blockRequestFriend, blockMessageAll);
		}
		else
		{
			CheckConnect();
		}
	}

	public void SaveOption(string lang, int blockInviteGame, int blockRequestFriend,  int blockMessageAll)
	{
		// Sends the language and the three blocking flags together; _rec_CommonSucces handles the
		// reply by its original packet number.
		S_SAVEOPTION packet = new S_SAVEOPTION();
		packet.lang = lang;
		packet.blockInviteGame = blockInviteGame;
		packet.blockRequestFriend = blockRequestFriend;
		packet.blockMessageAll = blockMessageAll;
		packet.send();
	}

	public void Req_GetProfile(string id)
	{
		if (isReadyConnection())
		{
			GetProfile(id);
		}
		else
		{
			CheckConnect();
		}
	}

	public void GetProfile(string id)
	{
		S_GETPROFILE packet = new S_GETPROFILE();
		packet.id = id;
		packet.send();
	}

	public void Req_LobbyQuickStart()
	{
		if (isReadyConnection())
		{
			LobbyQuickStart();
		}
		else
		{
			CheckConnect();
		}
	}
	public void LobbyQuickStart()
	{
		S_LOBBYQUICKSTART packet = new S_LOBBYQUICKSTART();
        packet.send();
	}



	//멀티 초대요청
	public void Req_InviteFaceBookFriend(string fbID)
    {
		// Here fbID is the parameter, which hides the field of the same name; the value goes into
		// fbId for InviteFaceBookFriend to read.
		fbId = fbID;
        if (isReadyConnection())
        {
			InviteFaceBookFriend(false);
        }
        else
        {
			OnConnectedEvent += InviteFaceBookFriend;
			ReTryInviteFaceBookFriend(QA_ACK.YES);
        }
    }
	public void ReTryInviteFaceBookFriend(QA_ACK ack)
    {
        if (ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= InviteFaceBookFriend;
        }
    }
	public void InviteFaceBookFriend(bool bRealeaseEvent)
    {
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= InviteFaceBookFriend;
        }
		S_INVITEFACEBOOK filter = new S_INVITEFACEBOOK();
		filter.facebookID = fbId;
        filter.send();
    }




	/// <summary>
	/// Asks the Info server for a channel of the stored level; the reply 2052 moves the socket to
	/// that channel server.
	/// </summary>
	public void Req_Into_ChannelKind()
	{
		if (isReadyConnection())
		{
			SendInfoChannelKind();
		}
		else
		{
			CheckConnect();
		}
	}
	
	public void SendInfoChannelKind()
	{
		S_INTO_CHANNLKIND packet = new S_INTO_CHANNLKIND();
		packet.nCHLV = gPTBuffer.Channel_Level;
		packet.send();
	}

	public void Req_Into_Channel()
	{
		if (isReadyConnection())
		{
			SendIntoChannel();
		}
		else
		{
			CheckConnect();
		}
	}
	/// <summary>
	/// Sends the stored channel number and level; the reply 9045 or 9046 reports whether the move
	/// worked.
	/// </summary>
	public void SendIntoChannel()
	{
		S_REQ_INTO_CHANNEL packet = new S_REQ_INTO_CHANNEL();
		packet.nCHNO = gPTBuffer.Channel_No;
		packet.nCHLV = gPTBuffer.Channel_Level;
		packet.send();
	}

    public void Req_IntoSession()
    {
        if (isReadyConnection())
        {
            SendIntoSession();
        }
        else
        {
            CheckConnect();
        }
    }
    /// <summary>
    /// Joins room Channel_RoomNo with the packet class for the current game. The stored password is
    /// cleared after sending, so it is used for one join only.
    /// </summary>
    public void SendIntoSession()
    {
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            S_INTOSESSION packet = new S_INTOSESSION();
            packet.nSESSIONINDEX = gPTBuffer.Channel_RoomNo;
            packet.szPWD = gPTBuffer.Channel_RoomPW;
            packet.send();
        }
        else
        {
            CS.S_INTOSESSION packet = new CS.S_INTOSESSION();
            packet.nSESSIONINDEX = gPTBuffer.Channel_RoomNo;
			packet.szPWD = gPTBuffer.Channel_RoomPW;
            packet.send();
        }
        gPTBuffer.Channel_RoomPW = string.Empty;
    }


    public void Req_LobbyConnect()
    {   
        if (isReadyConnection())
        {
            SendLobbyConnect();
        }
        else
        {
            CheckConnect();
        }
    }
    /// <summary>
    /// Channel-server login with the stored account data, the channel number and the client
    /// version, using the packet class for the current game.
    /// </summary>
    public void SendLobbyConnect()
    {
        if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
        {
            S_CONNECTREQUEST packet = new S_CONNECTREQUEST();
            packet.nCHANNELNO = gPTBuffer.Channel_No;
            packet.nOSTYPE = gPTBuffer.deviceType;
            packet.szID = gPTBuffer.szLoginID;
            packet.szPWD = gPTBuffer.szLoginPW;
            packet.nVERSION = gPTBuffer.thisVer;
            packet.loginKind = gPTBuffer.IsLoginKind;
            packet.send();
            
        }
        else
        {
            CS.S_CONNECTREQUEST packet = new CS.S_CONNECTREQUEST();
            packet.nCHANNELNO = gPTBuffer.Channel_No;
            packet.nOSTYPE = gPTBuffer.deviceType;
            packet.szID = gPTBuffer.szLoginID;
            packet.szPWD = gPTBuffer.szLoginPW;
            packet.nVERSION = gPTBuffer.thisVer;
            packet.loginKind = gPTBuffer.IsLoginKind;
            packet.send();
        }
    }

    /// <summary>
    /// Info-server login. It differs from SendLobbyConnect by using Info_loginChannel and by
    /// sending the current game code.
    /// </summary>
    public void SendInfoConnectRequest()
    {
        S_INFO_CONNECTREQUEST packet = new S_INFO_CONNECTREQUEST();
        packet.nCHANNELNO = gPTBuffer.Info_loginChannel;
        packet.nOSTYPE = gPTBuffer.deviceType;
        packet.szGCODE = gPTBuffer.GetGameType();
        packet.szID = gPTBuffer.szLoginID;
        packet.szPWD = gPTBuffer.szLoginPW;
        packet.nVERSION = gPTBuffer.thisVer;
        packet.loginKind = gPTBuffer.IsLoginKind;
        packet.send();
    }

    /// <summary>
    /// Copies the CS request into the shared _stCreateRoom buffer, so one buffer serves both games
    /// and SendMakeRoomP can rebuild the packet later.
    /// </summary>
    public void Req_MakeRoomP(CS.S_ROOMCREATE create)
    {
        _stCreateRoom.nMAX = create.nMAX;
        _stCreateRoom.nPANMONEY = create.nPANMONEY;
        _stCreateRoom.nRULE1 = create.nRULE1;
        _stCreateRoom.nRULE2 = create.nRULE2;
        _stCreateRoom.szNAME = create.szNAME;
        _stCreateRoom.szPWD = create.szPWD;


        // Without a live socket this only reconnects; SendMakeRoomP must then be called again to
        // send the stored request.
        if (isReadyConnection())
        {
            SendMakeRoomP();
        }
        else
        {
            CheckConnect();

        }
    }
    public void SendMakeRoomP()
    {
        CS.S_ROOMCREATE packet = new CS.S_ROOMCREATE();
        packet.nMAX = _stCreateRoom.nMAX;
        packet.nPANMONEY = _stCreateRoom.nPANMONEY;
        packet.nRULE1 = _stCreateRoom.nRULE1;
        packet.nRULE2 = _stCreateRoom.nRULE2;
        packet.szNAME = _stCreateRoom.szNAME;
        packet.szPWD = _stCreateRoom.szPWD;
        packet.send();
    }

    /// <summary>
    /// Same buffering as Req_MakeRoomP for the first game's packet class.
    /// </summary>
    public void Req_MakeRoom(S_ROOMCREATE create)
    {
        _stCreateRoom.nMAX = create.nMAX;
        _stCreateRoom.nPANMONEY = create.nPANMONEY;
		_stCreateRoom.nRULE2 = create.nRULE2;
        _stCreateRoom.nRULE1 = create.nRULE1;
        _stCreateRoom.szNAME = create.szNAME;
        _stCreateRoom.szPWD = create.szPWD;


        if (isReadyConnection())
        {
            SendMakeRoom();
        }
        else
        {
            CheckConnect();

        }
    }
    public void SendMakeRoom()
    {
        S_ROOMCREATE packet = new S_ROOMCREATE();
        packet.nMAX = _stCreateRoom.nMAX;
        packet.nPANMONEY = _stCreateRoom.nPANMONEY;
        packet.nRULE1 = _stCreateRoom.nRULE1;
        packet.nRULE2 = _stCreateRoom.nRULE2;
        packet.szNAME = _stCreateRoom.szNAME;
        packet.szPWD = _stCreateRoom.szPWD;
        packet.send();
    }
    #endregion
    #region 아이템 구매 요청 : IAP, IAB : Osstate 값에 따라 IAP or IAB 구분
    /// <summary>
    /// Uses the queued pattern for the in-app item check; the item code is read from
    /// gPTBuffer.szOnitem at send time.
    /// </summary>
    public void _req_IAPorIAB_ItemCheck()
    {
        if (isReadyConnection())
        {
            SendIAPorIAB_ItemCheck(false);
        }
        else
        {
            OnConnectedEvent += SendIAPorIAB_ItemCheck;
            ReTryIAPorIAB_ItemCheck(QA_ACK.YES);
        }
    }
    void ReTryIAPorIAB_ItemCheck(QA_ACK ack)
    {
        if (ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= SendIAPorIAB_ItemCheck;
        }
    }
    public void SendIAPorIAB_ItemCheck(bool bRealeaseEvent)
    {
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= SendIAPorIAB_ItemCheck;
        }
        S_INABP_REQ_CHECK_ITEM packet = new S_INABP_REQ_CHECK_ITEM();
        packet.szCODE = gPTBuffer.szOnitem;
        packet.send();
    }

	/// <summary>
	/// Uses the queued pattern for the item purchase, answered by packet 2044.
	/// </summary>
	public void _req_BuyItem()
    {
        if (isReadyConnection())
        {
            SendBuyItem(false);
        }
        else
        {
            OnConnectedEvent += SendBuyItem;
            ReTryBuyItem(QA_ACK.YES);
        }
    }
    void ReTryBuyItem(QA_ACK ack)
    {
        if (ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= SendBuyItem;
        }
    }
    public void SendBuyItem(bool bRealeaseEvent)
    {
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= SendBuyItem;
        }

        S_BUY_ITEM packet = new S_BUY_ITEM();
        packet.send();
    }
    #endregion

    #region 아이템 구매 처리 : IAP only
    public void _req_IAPNextCML()
    {
        if (isReadyConnection())
        {
            SendIAPNextCML(false);
        }
        else
        {
            OnConnectedEvent += SendIAPNextCML;
            ReTryIAPNextCML(QA_ACK.YES);
        }
    }
    void ReTryIAPNextCML(QA_ACK ack)
    {
        if (ack == QA_ACK.YES)
        {            
            // Calls ReadyConnection directly instead of CheckConnect, so a failed connect shows no
            // reconnect popup.
            ReadyConnection(true);
        }
        else
        {
            OnConnectedEvent -= SendIAPNextCML;
        }
    }
    public void SendIAPNextCML(bool bRealeaseEvent)
    {
    }
    #endregion

    #region CHANGE GAMECODE
    public void Req_GameChange(string aCode)
    {
        // The code is stored before the connection check, because SendGameChange reads it from the
        // field.
        m_GameChangeCode = aCode;
        if (isReadyConnection())
        {
            SendGameChange();
        }
        else
        {
            CheckConnect();

        }
    }
    public void SendGameChange()
    {
        S_CHANGE_GAMECODE packet = new S_CHANGE_GAMECODE();
        packet.szGCODE = m_GameChangeCode;
        packet.send();
    }
    #endregion

    #region 인터페이스

    /// <summary>
    /// Connects to the Info server if needed and shows the reconnect popup with text 2210 only when
    /// the connect call fails.
    /// </summary>
    public void CheckConnect()
    {
        if (!ReadyConnection(true))
        {
		    Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, GameSceneManager.Instance.LanguageConvert(2210));
        }
    }
    /// <summary>
    /// Reports only whether GameSocket is active; it never tries to connect.
    /// </summary>
    public bool isReadyConnection()
    {
        return GameSocket.isActive;
    }

    /// <summary>
    /// Returns true at once on a live socket. Otherwise it shows loading and connects to the Info
    /// server (true) or the stored channel server (false). If the connect fails, it closes loading
    /// again and returns false.
    /// </summary>
    public bool ReadyConnection(bool bIsMainHome = true)
    {
        if (GameSocket.isActive == true)
            return true;

        if (LoadingManager.Instance != null)
        {
            LoadingManager.Instance.ShowLoding(SCENE_LEVEL.MAINHOME, 0.8f);
        }

        if (bIsMainHome == true)
        {
            if (!GameSocket.Connect(gPTBuffer.Info_serverIP, gPTBuffer.Info_serverPort))
            {
                if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }

                return false;
            }
        }
        else
        {
            if (!GameSocket.Connect(gPTBuffer.Channel_serverIP, gPTBuffer.Channel_serverPort))
            {
                if (LoadingManager.Instance != null) { LoadingManager.Instance.CloseLoding(); }

                return false;
            } 
        }

        return true;
    }

    /// <summary>
    /// Drops all queued senders first, so a later connect reply cannot send them, and then closes
    /// the socket if it is open.
    /// </summary>
    public void ResetConnection()
    {
        OnConnectedEvent = null;
        if (GameSocket.isActive == true)
        {
            GameSocket.End();
        }
    }
    #endregion

    #region CHEAT
    /// <summary>
    /// Uses the queued pattern; SendCheat reads gPTBuffer.strCheat when it actually sends.
    /// </summary>
    public void _req_cheat()
    {
        if (isReadyConnection())
        {
            SendCheat(false);
        }
        else
        {
            OnConnectedEvent += SendCheat;
            ReTryCheat(QA_ACK.YES);
        }
    }
    void ReTryCheat(QA_ACK ack)
    {
        if (ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= SendCheat;
        }
    }
    public void SendCheat(bool bRealeaseEvent)
    {
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= SendCheat;
        }

        S_INFO_CHEAT packet = new S_INFO_CHEAT();
        packet.szCheat = gPTBuffer.strCheat;
        packet.send();
    }
    #endregion

    #region 상점 요청

    public void Req_BuyNormalItem(int idx)
	{
		if (isReadyConnection())
		{
			SendBuyNormalItem(idx);
		}
		else
		{
			CheckConnect();
		}
	}

	/// <summary>
	/// Sends the shop index of the item to buy.
	/// </summary>
	public void SendBuyNormalItem(int idx)
	{
		S_BUYNORMALITEM packet = new S_BUYNORMALITEM();
		packet.shopIndex = idx;
		packet.send();
	}

	public void Req_GetPurchaseHistory()
	{
		if (isReadyConnection())
		{
			SendGetPurchaseHistory();
		}
		else
		{
			CheckConnect();
		}
	}

	public void SendGetPurchaseHistory()
	{
		S_GETPURCHASEHISTORY packet = new S_GETPURCHASEHISTORY();
		packet.send();
	}
	#endregion
    #region 페이스북 등록
    /// <summary>
    /// Stores the ID and token in fields first, because the queued sender takes only the bool and
    /// reads them from there when it runs.
    /// </summary>
    public void _req_FaceBookAccount(string id, string pw)
    {
        fbID = id;
        fbPW = pw;
        if (isReadyConnection())
        {
            SendFaceBookAccount(false);
        }
        else
        {
            OnConnectedEvent += SendFaceBookAccount;
            ReTryFaceBookAccount(QA_ACK.YES);
        }
    }
    void ReTryFaceBookAccount(QA_ACK ack)
    {
        if (ack == QA_ACK.YES)
        {
            CheckConnect();
        }
        else
        {
            OnConnectedEvent -= SendFaceBookAccount;
        }
    }
    public void SendFaceBookAccount(bool bRealeaseEvent)
    {
        if (bRealeaseEvent)
        {
            OnConnectedEvent -= SendFaceBookAccount;
        }

        S_REQFACEBOOKACCOUNT packet = new S_REQFACEBOOKACCOUNT();
        packet.facebookID = fbID;
        packet.facebookAccessToken = fbPW;
        packet.send();
    }
    #endregion
    
}
