/*
 * Runs the card-table scene. Awake fills a table of packet handlers indexed by packet number, and
 * each Update passes queued packets from S_Process to those handlers, then sends a ping every four
 * seconds and raises a reconnect popup if no ping reply has come in for over 15 seconds. The
 * handlers keep the seat objects (C_Player) current and step C_Cardmanager through the round,
 * following the step number carried in game-sync packets. They also drive the timer gauge, the
 * jackpot digit counter, the hand animation, chat and emoticons. Seat 0 is the local player, and
 * other players are seated relative to the local player's table index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Spine;
using Spine.Unity;


/// <summary>
/// Scene controller reached from other scripts through the static Instance, which Awake assigns.
/// </summary>
public class C_GameMain : MonoBehaviour {

    //******************************************************************************************************
    //                                  변수 and 선언
    //******************************************************************************************************

    //첫방 접속 체크 (한번만 돌게함)
    private bool b_first_join = true;
    /// <summary>
    /// Created here and filled by _set_RoomInfo and _rec_IntoSessionOk. Both return early only if
    /// this field has been set to null.
    /// </summary>
    private stGAMEINFO _stRoomInfo = new stGAMEINFO ();
    //핸드 리미터(최대50초)
    public int Max_Gauge_Time = 50;
    /// <summary>
    /// Filled by _rec_LevelUp and emptied by CheckLevelUP at IS_RESULT_WAIT, so level-up animations
    /// wait for the result step.
    /// </summary>
    private SerializableList<stLevelup> levelUpList = new SerializableList<stLevelup> ();

    /// <summary>
    /// Size of the handler table. Packet numbers 1001 through 11000 map to slots 0 through 9999 by
    /// subtracting 1001, so 5017 lands in slot 4016.
    /// </summary>
    private const int eventMaxLimited = 10000;
    /// <summary>
    /// Assigned in Awake. If several instances exist, the last one to wake is the one other scripts
    /// reach.
    /// </summary>
    public static C_GameMain Instance;

    /// <summary>
    /// One delegate slot per packet number offset. A null slot means Update leaves that packet in
    /// the queue.
    /// </summary>
    private ProtocolEventCallWithPacket[] ptFunc;

    /// <summary>
    /// Seconds since the last ping was sent. PingProcess sends a new ping when this reaches 4.
    /// </summary>
    private float pingTickCount;
    /// <summary>
    /// Seconds since the last ping reply. _rec_Ping resets it, and PingProcess treats a value over
    /// 15 as a lost connection.
    /// </summary>
    private float pingReqCheck;

    //네트워크 오류
    private bool actionDisconnect;

    //아사브
    public GameObject Ui_Top;
    public GameObject Ui_Bottom;
    public UITexture BG;
    public UILabel PanMoney;

    //게임 단계체크
    public C_Const.GAMESTEP gameStep;

    //인원수에 따른 오프젝트 
    public GameObject[] Obj_Player;
    public GameObject[] Obj_Player_Level;


    //옵션
    public GameObject s_window;
    public GameObject s_vol;
    public GameObject s_exit;
    /// <summary>
    /// 0 means sound on and 1 means muted. VolOnOff toggles it and GameInitialize resets it to 0.
    /// </summary>
    public int vol_type;
    /// <summary>
    /// Toggled between 0 and 1 by BtnExit and sent as the goto flag of the leave request.
    /// </summary>
    public int exit_type;

    //게이지 관련
    public int Gauge_Time;
    /// <summary>
    /// Share of the gauge that one second represents. GameInitialize sets it to 1/Max_Gauge_Time,
    /// which is 0.02 at 50.
    /// </summary>
    public float Gauge_temp;
    /// <summary>
    /// Play_Timer loops only while this is true. Arrange steps set it and IS_ARRANGE_CARD_END
    /// clears it.
    /// </summary>
    public bool timer_off;
    public GameObject Obj_Timer;
    public UISprite Timr_Gauge;
    public UILabel Timer_Count;
    public UILabel Timer_Shadow;

    /// <summary>
    /// Second gauge set. SetTimer and Play_Timer copy colour, text and fill into it only while it
    /// is active and enabled.
    /// </summary>
    public UISprite Change_Timr_Gauge;
    public UILabel Change_Timer_Count;
    public UILabel Change_Timer_Shadow;

    public GameObject Start_Msg;

    /// <summary>
    /// One panel per seat. Index 0 is shown while the local player only watches a round, and the
    /// others are shown for empty seats.
    /// </summary>
    public GameObject[] Msg_Popup;
    public SkeletonAnimation[] Spine_Emoticon;

    //초대 메시지
    public GameObject Invite_Msg;
    public UILabel L_InviteID;

    //초대 팝업
    public GameObject Invite_Popup;

    //하단 잭팟
    public SkeletonAnimation JackPot_Spine;
    /// <summary>
    /// One animator per jackpot digit. Index 0 shows the units digit, as Set_Chip_Animation fills
    /// them from the end of the number.
    /// </summary>
    public Animator[] Chip_Ani;
    public long jackPot_money;

    /// <summary>
    /// Digit separators. ChipAniEnd enables them one by one as enough digit animations finish.
    /// </summary>
    public UISprite[] m_CommaArray;

    //핸드애니
    public SkeletonAnimation Hand_Ani;

    //채팅
    public Animator Chat_Edga;
    public UIInput Chat_Input;
    public UILabel L_Chat_Msg;
    /// <summary>
    /// Every received chat line in "nickname : message" form. It is pushed to the big chat box
    /// whenever that box is open or opened.
    /// </summary>
    public List<string> chatList;

    //이모티콘
    public GameObject[] Obj_Emoticon;
    public GameObject Obj_ActiveCon;
    /// <summary>
    /// Number of active digit animations that have reported completion since the last jackpot
    /// update.
    /// </summary>
    int chipEndCnt;

    #region UNITY_EVENT


    /// <summary>
    /// Puts the table back to a fresh state. It is called from Start and when the local player is
    /// reported as leaving during a stop step.
    /// </summary>
    public void GameInitialize() {

        actionDisconnect = false;

        C_Cardmanager.Instance.CardInitialize();
        // Chat history is dropped so the big box opens empty in the new session.
        chatList.Clear();

        Close_Chatbox_Big();

        FullScreenInit();
        vol_type = 0;

        // Restores the exit button sprite to match exit_type being reset to 0 below.
        s_exit.GetComponent<UIButton>().normalSprite = "ig_exit_normal_btn_normal";
        s_exit.GetComponent<UIButton>().pressedSprite = "ig_exit_normal_btn_press";

        exit_type = 0;
        // Lets _rec_UserGameState run its one-time card mix again on the next join.
        b_first_join = true;
        // Stopping by name works because every start of Play_Timer in this class also uses the
        // string overload.
        StopCoroutine("Play_Timer");
        timer_off = false;
        Obj_Timer.SetActive(false);
        Start_Msg.SetActive(false);


        // With Max_Gauge_Time at 50 this gives 0.02, the same step Play_Timer subtracts each
        // second.
        Gauge_temp = 1.0f / (float)Max_Gauge_Time;
        SetTimer(Max_Gauge_Time);

        Chat_Edga.SetBool("on", false);

        for (int i = 0; i < Chip_Ani.Length; i++) {
            Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().ChipInitialize();
        }

        pingTickCount = 0;
        pingReqCheck = 0;

        // The spectator panel starts hidden. Every other seat starts showing its empty-seat panel
        // until SetOtherPlayerJoin hides it.
        Msg_Popup[0].SetActive(false);
        for (int i = 1; i < Msg_Popup.Length; i++) {
            Msg_Popup[i].SetActive(true);
        }

        C_Cardmanager.Instance.PLAY_1.SetActive(false);
        C_Cardmanager.Instance.PLAY_2.SetActive(false);
        C_Cardmanager.Instance.PLAY_3.SetActive(false);

        // Seat 0 holds the local player, so it gets ExitInit and stays active. Seats 1 and above
        // are cleared and hidden.
        for (int i = 0; i < Obj_Player.Length; i++) {
            if (i != 0) {
                Obj_Player[i].GetComponent<C_Player> ().Init ();
                Obj_Player[i].SetActive (false);
            } else {
                Obj_Player[i].GetComponent<C_Player> ().ExitInit ();
            }
        }

        // Also resets sorting orders, cards and gauges, the same way IS_STOP_WAIT does between
        // rounds.
        Game_Init();

        // 손 스파인 스킨 변경
        GameSceneManager.Instance.ChangeSpineSkin(Hand_Ani);
        ActiveconManager_Capsa.Instant.GameInitialize();
    }


    /// <summary>
    /// Instantiates the activecon prefab under Obj_ActiveCon. It prefers the already loaded
    /// resource data and falls back to LoadResourceFile when that returns nothing.
    /// </summary>
    public void MakeActivecon() {

        string prefabFolder = "Capsa_ActiveCon";
        GameObject InstPrefab = null;
        UnityEngine.Object prefabObject = null;

        // First lookup, in resource data already held by DownloadData_Mng.
        prefabObject = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.UI, prefabFolder);

        if (prefabObject) {
            InstPrefab = GameObject.Instantiate(prefabObject) as GameObject;
        }else {
            prefabObject = DownloadData_Mng._Inst.LoadResourceFile(eBundleFolderType.UI, prefabFolder);
            if (prefabObject) {
                InstPrefab = GameObject.Instantiate(prefabObject) as GameObject;
            }
        }


        InstPrefab.transform.parent = Obj_ActiveCon.transform;

        InstPrefab.transform.localPosition = Vector3.one;
        InstPrefab.transform.localScale = Vector3.one;
        InstPrefab.gameObject.SetActive(true);

    }

    /// <summary>
    /// Builds the emoticon prefab under the seat anchor Obj_Emoticon[iIndex], using the same
    /// two-step resource lookup as MakeActivecon. Awake calls it for indices 0 to 3.
    /// </summary>
    public void MakeEmoticon(int iIndex) {

        string prefabFolder = "Emoticon";
        GameObject InstPrefab = null;
        UnityEngine.Object prefabObject = null;

        prefabObject = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.UI, prefabFolder);

        if (prefabObject) {
            InstPrefab = GameObject.Instantiate(prefabObject) as GameObject;
        } else {
            prefabObject = DownloadData_Mng._Inst.LoadResourceFile(eBundleFolderType.UI, prefabFolder);
            if (prefabObject) {
                InstPrefab = GameObject.Instantiate(prefabObject) as GameObject;
            }
        }

        InstPrefab.transform.parent = Obj_Emoticon[iIndex].transform;

        InstPrefab.transform.localPosition = Vector3.one;
        InstPrefab.transform.localScale = Vector3.one;
        InstPrefab.gameObject.SetActive(true);

    }

    #endregion

    #region EVENT_UPDATE
    /// <summary>
    /// The order matters here. The handler array must exist before InitializeDelegate fills it, and
    /// the emoticon prefabs must exist before each player's EmoticonInit runs.
    /// </summary>
    void Awake() {
        Instance = this;

        // Allocated before anything can reach SetPEHandler, which writes into it.
        ptFunc = new ProtocolEventCallWithPacket[eventMaxLimited];

        MakeActivecon();


        for (int i = 0; i < 4; i++) {
            MakeEmoticon(i);
        }
        for (int i = 0; i < Obj_Player.Length; i++) {
            Obj_Player[i].GetComponent<C_Player>().EmoticonInit();
        }


        InitializeDelegate();

        // With no channel server address, the socket is closed and the scene switches to server
        // setup. The return skips the device-type button setup.
        if (gPTBuffer.Channel_serverIP.Length <= 0) {
            GameSocket.End ();
            GameSceneManager.Instance.SceneMove (SCENE_LEVEL.SERVER_SET);
            return;
        }

        //Tab
        if (gPTBuffer.deviceType == 1 || gPTBuffer.deviceType == 2) {
            // Device types other than 1 to 4 leave the window button as it is in the scene.
            s_window.gameObject.SetActive(false);

        //Mobile
        }else if (gPTBuffer.deviceType == 3 || gPTBuffer.deviceType == 4) {
            s_window.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Converts a packet number to a slot by subtracting 1001 and stores the delegate there. It
    /// returns false when the slot is out of range: 4001 maps to slot 3000, while 1000 maps to -1
    /// and is rejected. Registering the same number twice keeps only the last delegate.
    /// </summary>
    private bool SetPEHandler(int index, ProtocolEventCallWithPacket pEvent) {
        index = index - 1001;
        if (index < 0 || index >= eventMaxLimited) {
            return false;
        }

        ptFunc[index] = pEvent;

        return true;
    }

    //각각 리시브 핸들러 정의 (외부 폴더를 직접 지정하는 것보다 내부 리시브 함수를 호출하는 쪽이 유연성이 높다)
    private void InitializeDelegate() {
        // Clears every slot first, so any packet number not registered below stays null. Every
        // number registered here falls within 1001 to 11000, which is why the bool results are not
        // checked.
        int _maxCount = eventMaxLimited;
        for (int i = 0; i < _maxCount; i++) {
            ptFunc[i] = null;
        }

        SetPEHandler(5017, new ProtocolEventCallWithPacket(_rec_UserInfo));
        SetPEHandler(5007, new ProtocolEventCallWithPacket(_rec_Ping));
        SetPEHandler(5502, new ProtocolEventCallWithPacket(_rec_IntoSessionOk));
        SetPEHandler(5537, new ProtocolEventCallWithPacket(_rec_GameSync));
        SetPEHandler(5533, new ProtocolEventCallWithPacket(_rec_UserGameState));
        SetPEHandler(5505, new ProtocolEventCallWithPacket(_rec_OtherPlayerJoined));
        SetPEHandler(5526, new ProtocolEventCallWithPacket(_rec_GameStart));
        SetPEHandler(5503, new ProtocolEventCallWithPacket(_rec_GameUserList));
        SetPEHandler(5517, new ProtocolEventCallWithPacket(_rec_JackpotPoint));
        SetPEHandler(5556, new ProtocolEventCallWithPacket(_rec_CardState));
        SetPEHandler(5541, new ProtocolEventCallWithPacket(_rec_Result));
        SetPEHandler(5506, new ProtocolEventCallWithPacket(_rec_OtherPlayerLeft));
        SetPEHandler(5516, new ProtocolEventCallWithPacket(_rec_InfoMode));
        SetPEHandler(5013, new ProtocolEventCallWithPacket(_rec_RoomOneDelete));
        SetPEHandler(5521, new ProtocolEventCallWithPacket(_rec_ChatMsg));
        SetPEHandler(5558, new ProtocolEventCallWithPacket(_rec_Activecon));
        SetPEHandler(5548, new ProtocolEventCallWithPacket(_rec_Emoticon));
        SetPEHandler(5546, new ProtocolEventCallWithPacket(_rec_MoveRoom));
        SetPEHandler(5543, new ProtocolEventCallWithPacket(_rec_ExitBooking));
        SetPEHandler(5549, new ProtocolEventCallWithPacket(_rec_ExitFlag));
        SetPEHandler(5542, new ProtocolEventCallWithPacket(_rec_Exit));
        SetPEHandler(5510, new ProtocolEventCallWithPacket(_rec_SessionInviteReq));
        SetPEHandler(5027, new ProtocolEventCallWithPacket(_rec_GotoLobby));
        SetPEHandler(5025, new ProtocolEventCallWithPacket(_rec_GotoInfo));
        SetPEHandler(5508, new ProtocolEventCallWithPacket(_rec_OutSessionError));
        SetPEHandler(4001, new ProtocolEventCallWithPacket(_rec_AdminMsg));
        SetPEHandler(4002, new ProtocolEventCallWithPacket(_rec_AdminDisconnect));
        SetPEHandler(9006, new ProtocolEventCallWithPacket(_rec_LevelUp));
        SetPEHandler(9018, new ProtocolEventCallWithPacket(_rec_Deletefriend));
        SetPEHandler(9012, new ProtocolEventCallWithPacket(_rec_FriendList));
        SetPEHandler(9036, new ProtocolEventCallWithPacket(_rec_GetProfile));
        SetPEHandler(9020, new ProtocolEventCallWithPacket(_rec_CommonSuccess));
        SetPEHandler(9005, new ProtocolEventCallWithPacket(_rec_CommonError));
        SetPEHandler(5024, new ProtocolEventCallWithPacket(_rec_Update));
    }

    /// <summary>
    /// Adjusts the layout for the screen offset before initializing. The background grows by the
    /// offset at both ends and the top and bottom bars move apart by it. For example, a height of
    /// 720 with offset 40 gives a background of 800.
    /// </summary>
    void Start() {
        BG.height = (int)gPTBuffer.ScreenResolutionHeight + (gPTBuffer.ScreenOffset * 2);
        Ui_Top.transform.localPosition = new Vector3(Ui_Top.transform.localPosition.x, Ui_Top.transform.localPosition.y + gPTBuffer.ScreenOffset, 0);
        Ui_Bottom.transform.localPosition = new Vector3(Ui_Bottom.transform.localPosition.x, Ui_Bottom.transform.localPosition.y - gPTBuffer.ScreenOffset, 0);

        GameInitialize ();
    }
    /// <summary>
    /// Profile.
    /// </summary>
    public void ReqProfile() {
        // Requests the local player's own profile. The reply reaches _rec_GetProfile.
        S_GETPROFILE temp = new S_GETPROFILE ();
        temp.id = gPTBuffer.stMyInfo.szID;
        temp.send ();
    }

    /// <summary>
    /// Copies room details from the cached gPTBuffer.C_intoRoomInfo instead of from a packet.
    /// bPrivate is true only when nOPEN is 0 (1 - 0 == 1), and the pot label gets a " Chip" suffix.
    /// </summary>
    public void _set_RoomInfo() {
        CS.R_INTOSESSIONOK userInfo = gPTBuffer.C_intoRoomInfo;

        if (_stRoomInfo == null)
            return;

        _stRoomInfo.szTitle = userInfo.szNAME;
        _stRoomInfo.szPwd = userInfo.szPWD;
        _stRoomInfo.nNo = userInfo.nNO;
        _stRoomInfo.nCurUserCnt = userInfo.nCURCNT;
        _stRoomInfo.nMaxUser = userInfo.nMAXCNT;
        // nOPEN 0 gives 1 - 0 == 1, which means private. nOPEN 1 gives 0, which means public.
        _stRoomInfo.bPrivate = (1 - userInfo.nOPEN) == 1;
        _stRoomInfo.nRule1 = userInfo.nRULE1;
        _stRoomInfo.nRule2 = userInfo.nRULE2;
        _stRoomInfo.nRule3 = userInfo.nRULE3;
        _stRoomInfo.nRule4 = userInfo.nRULE4;
        _stRoomInfo.nRule5 = userInfo.nRULE5;
        _stRoomInfo.nLimit_MIN = userInfo.nMIN_LIMIT;
        _stRoomInfo.nPanMoney = Function.GetMoney(userInfo.nPANMONEY, false, false);
        _stRoomInfo.nCurObsCnt = userInfo.nCURVIEWPEOPLE;
        _stRoomInfo.nMaxObsCnt = userInfo.nMAXVIEWPEOPLE;

        PanMoney.text = string.Format("{0} Chip", _stRoomInfo.nPanMoney);
    }


    /// <summary>
    /// Dispatch runs before the ping check, so a ping reply already in the queue resets
    /// pingReqCheck within the same frame.
    /// </summary>
    void Update() {

        _proc_NetState();

        if (S_Process.Instance.PacketList.Count > 0) {

            // i advances only past packets that are not handled. A handled packet is removed, so
            // the next one slides into index i.
            for (int i = 0; i < S_Process.Instance.PacketList.Count;) {

                // The first integer of the packet data is taken as the packet number.
                int _index = S_Process.Instance.PacketList[i].m_iData[0] - 1001;

                // Packets outside the handler range are skipped and stay in the list.
                if (_index < 0 || _index >= eventMaxLimited) { ++i; continue; }

                if (ptFunc[_index] != null) {
                    try {
                        ptFunc[_index](S_Process.Instance.PacketList[i]);
                    } finally {
                        S_Process.Instance.PacketList.Remove(S_Process.Instance.PacketList[i]);
                    }
                } else { ++i; }
            }
        }


        PingProcess();
    }

    /// <summary>
    /// Both counters add frame time. The timeout is only checked when a ping is due, so without
    /// replies the pings at 4, 8, 12 and 16 seconds are checked, and the 16-second one is the first
    /// to exceed 15.
    /// </summary>
    private void PingProcess() {
        pingTickCount += Time.deltaTime;
        pingReqCheck += Time.deltaTime;

        if (pingTickCount < 4f)
            return;

        gPTBuffer.req_Lobby_Ping();
        pingTickCount = 0;

        // actionDisconnect makes the socket close and the popup happen once. GameInitialize clears
        // it again.
        if (pingReqCheck > 15f && actionDisconnect == false) {
            GameSocket.End();
            // Stops card shuffling before the reconnect popup covers the table.
            C_Cardmanager.Instance.StopMix();
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, GameSceneManager.Instance.LanguageConvert(2210), null);
            actionDisconnect = true;
        }
    }
    #endregion

    #region FUNC

    private void _proc_NetState()
    {
    }

    private void _rec_Ping(S_Process.Packet packet)
    {
        // Any ping reply restarts the 15-second timeout.
        pingReqCheck = 0;
    }

    /// <summary>
    /// Set Vibration
    /// </summary>
    public void SetVibration(bool onOff) {
        // Passing false does nothing. It does not cancel a vibration already running.
        if (onOff)
            Handheld.Vibrate();
    }

    private void _rec_UserInfo(S_Process.Packet packet)
    {
    }

    /// <summary>
    /// Fills the same room fields as _set_RoomInfo, but parses them from the packet. Here the pot
    /// label shows the formatted money without the " Chip" suffix.
    /// </summary>
    private void _rec_IntoSessionOk(S_Process.Packet packet)
    {

        CS.R_INTOSESSIONOK gameUser = new CS.R_INTOSESSIONOK(packet.m_bytebuffer);

        if (_stRoomInfo == null)
            return;

        _stRoomInfo.szTitle = gameUser.szNAME;
        _stRoomInfo.szPwd = gameUser.szPWD;
        _stRoomInfo.nNo = gameUser.nNO;
        _stRoomInfo.nCurUserCnt = gameUser.nCURCNT;
        _stRoomInfo.nMaxUser = gameUser.nMAXCNT;
        _stRoomInfo.bPrivate = (1 - gameUser.nOPEN) == 1;
        _stRoomInfo.nRule1 = gameUser.nRULE1;
        _stRoomInfo.nRule2 = gameUser.nRULE2;
        _stRoomInfo.nRule3 = gameUser.nRULE3;
        _stRoomInfo.nRule4 = gameUser.nRULE4;
        _stRoomInfo.nRule5 = gameUser.nRULE5;
        _stRoomInfo.nLimit_MIN = gameUser.nMIN_LIMIT;
        _stRoomInfo.nPanMoney = Function.GetMoney(gameUser.nPANMONEY, false, false);
        _stRoomInfo.nCurObsCnt = gameUser.nCURVIEWPEOPLE;
        _stRoomInfo.nMaxObsCnt = gameUser.nMAXVIEWPEOPLE;

        PanMoney.text = _stRoomInfo.nPanMoney;
    }

    /// <summary>
    /// 인원 접속
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_OtherPlayerJoined(S_Process.Packet packet) {

        LoadingManager.Instance.CloseLoding ();
        CS.R_OTHERPLAYERJOINED recPacket = new CS.R_OTHERPLAYERJOINED(packet.m_bytebuffer);

        if (gPTBuffer.stMyInfo.szID.Equals(recPacket.stUSER.stUSER.szID)) {
            if (gPTBuffer.stMyInfo.szLANG == "En") {
                SOUND.Instance.play (SOUNDIDX.Hi_En_M1, false);
            } else if (gPTBuffer.stMyInfo.szLANG == "Id") {
                SOUND.Instance.play (SOUNDIDX.Hi_Id_M1, false);
            }
            C_Player c_Player = Obj_Player[0].GetComponent<C_Player>();
            c_Player.JoinPlayer(recPacket.stUSER);
        } else {
            if (gPTBuffer.stMyInfo.szLANG == "En") {
                SOUND.Instance.play (SOUNDIDX.Knock, false);
            } else if (gPTBuffer.stMyInfo.szLANG == "Id") {
                SOUND.Instance.play (SOUNDIDX.Knock, false);
            }
            SetOtherPlayerJoin(recPacket.stUSER);
        }

    }

    //나자신 제외 플레이어 숫자
    private int PlayerCount() {
        // Counts every seat, seat 0 included, whose C_Player reports isAvtive.
        int pCnt = 0;
        for (int i = 0; i < Obj_Player.Length; i++) {
            if (Obj_Player[i].GetComponent<C_Player>().isAvtive) {
                pCnt++;
            }
        }
        return pCnt;
    }

    //이모티콘 보내는 플레이어 찾기
    private int GetPlayerTableIdx(string strId) {
        int tableIdx = 0;
        for (int i = 0; i < Obj_Player.Length; i++) {
            if (Obj_Player[i].GetComponent<C_Player>().UserId == strId) {
                tableIdx = Obj_Player[i].GetComponent<C_Player>().Table_Idx;
                break;
            }
        }

        return tableIdx;
    }
    /// <summary>
    /// 나중접속한 이용자 리스트 받기
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_GameUserList(S_Process.Packet packet) {

        CS.R_GAMEUSERLIST recPacket = new CS.R_GAMEUSERLIST(packet.m_bytebuffer);
        int iCount = recPacket.lUSERS.Count;

        for (int i = 0; i < iCount; i++) {
            if (!gPTBuffer.stMyInfo.szID.Equals(recPacket.lUSERS[i].stUSER.szID)) {
                SetOtherPlayerJoin(recPacket.lUSERS[i]);
            }
        }
    }




    /// <summary>
    /// 플레이어 세팅
    /// </summary>
    /// <param name="userInfo"></param>
    private void SetOtherPlayerJoin(stSESSIONUSERINFO userInfo) {
        int FinalSerialNo = userInfo.stUSER.nSERIAL - Obj_Player[0].GetComponent<C_Player>().UserTableIdx;
        //5명게임 중 2~3번째 유저가 있을경우 예외처리
        if (FinalSerialNo < 0) {
            FinalSerialNo = Obj_Player.Length + FinalSerialNo;
        }
        Obj_Player[FinalSerialNo].SetActive(true);
        C_Player c_Player = Obj_Player[FinalSerialNo].GetComponent<C_Player>();
        c_Player.JoinPlayer(userInfo);
        // Hides the empty-seat panel of the seat that is now taken.
        Msg_Popup[FinalSerialNo].SetActive(false);
    }

    /// <summary>
    /// Jackpot point.
    /// </summary>
    /// <param name="packet">Packet.</param>
    private void _rec_JackpotPoint(S_Process.Packet packet) {

        CS.R_CURRENTJACKPOTPOINT recPacket = new CS.R_CURRENTJACKPOTPOINT(packet.m_bytebuffer);
        jackPot_money = recPacket.nMONEY;

        if (gameStep > C_Const.GAMESTEP.IS_STOP && gameStep <= C_Const.GAMESTEP.IS_JACKPOT_ACTION)
            return;



        // Restarts the completion count so ChipAniEnd shows separators only for this update.
        chipEndCnt = 0;
        for (int i = 0; i < Chip_Ani.Length; i++) {
            if (!Chip_Ani[i].gameObject.activeSelf) {
                Chip_Ani[i].gameObject.SetActive(true);
                Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().ChipInitialize();

            }
        }

        for (int i = 0, iL = m_CommaArray.Length; i < iL; i++) {
            m_CommaArray[i].enabled = false;
        }



        // Digits come from the plain decimal string of the amount, most significant first.
        char[] new_jackpor = jackPot_money.ToString().ToCharArray();
        Set_Chip_Animation(new_jackpor, Chip_Ani);
        Invoke("SetEndChip", 3);
    }


    /// <summary>
    /// Tells each visible digit animation to finish, passing this object as the target.
    /// </summary>
    private void SetEndChip() {
        for (int i = 0; i < Chip_Ani.Length; i++) {
            if (Chip_Ani[i].gameObject.activeSelf == true) {
                Chip_Ani[i].gameObject.GetComponent<ChipAniEvent>().SetEndChip(this.gameObject);
            }
        }
    }

    /// <summary>
    /// Fills animators from the units digit upward: ani[i] gets the digit i places from the end.
    /// Once the digits run out, positions get '0', bActive false and the last iAniCnt. For example,
    /// "1234" with 6 animators gives '4'/6, '3'/7, '2'/8, '1'/9, then '0'/9 inactive twice.
    /// </summary>
    public void Set_Chip_Animation(char[] chip, Animator[] ani) {

        bool bActive = true;
        int iAniCnt = 0;
        int jackPotLength = chip.Length - 1;

        for (int i = 0; i < ani.Length; i++) {
            if (i > chip.Length - 1) {
                bActive = false;
            } else {
                iAniCnt = i + 6;
            }

            if (jackPotLength < 0) {
                ani[i].GetComponent<ChipAniEvent>().SetChipNum(this.gameObject, '0', iAniCnt, bActive);
            } else {
                ani[i].GetComponent<ChipAniEvent>().SetChipNum(this.gameObject, chip[jackPotLength], iAniCnt, bActive);
            }
            jackPotLength--;

        }
    }

    /// <summary>
    /// Called with the active flag of a finished digit animation. Separators 0, 1 and 2 turn on
    /// once more than 3, 6 and 9 active digits have finished, so a 4-digit amount shows only the
    /// first.
    /// </summary>
    public void ChipAniEnd(bool bActive) {
        if (bActive == true) {
            chipEndCnt++;
            if (chipEndCnt > 3) {
                m_CommaArray[0].enabled = true;
            }
            if (chipEndCnt > 6) {
                m_CommaArray[1].enabled = true;
            }
            if (chipEndCnt > 9) {
                m_CommaArray[2].enabled = true;
            }
        }
    }
    /// <summary>
    /// 게임 스타드 
    /// 카드분배
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_GameStart(S_Process.Packet packet) {

        StartCoroutine("GameStartSoundCoroutine");

        CS.R_GAMESTART recPacket = new CS.R_GAMESTART(packet.m_bytebuffer);
        C_Player mPlayer = Obj_Player[0].GetComponent<C_Player>();

        // The local hand must be set before SetJokboState reads it from seat 0.
        mPlayer.userJokbo = recPacket.stMyCardAndJokbo;
        C_Cardmanager.Instance.SetJokboState();

        Msg_Popup[0].SetActive(false);

        for (int i = 0; i < recPacket.stUserIDs.Count; i++) {
            for (int j = 0; j < Obj_Player.Length; j++) {
                mPlayer = Obj_Player[j].GetComponent<C_Player>();
                if (mPlayer.isAvtive == false)
                    continue;

                if (recPacket.stUserIDs[i].szID.Equals(mPlayer.UserId)) {
                    mPlayer.nLIVE = 1;
                    mPlayer.nFinishCardMove = 0;
                }
            }
        }

    }

    
    private IEnumerator GameStartSoundCoroutine()
    {
        yield return new WaitForSeconds(0.2f);

        if (gPTBuffer.stMyInfo.szLANG == "En") {
            SOUND.Instance.play (3,SOUNDIDX.GameStart_En_M1, false);
            SOUND.Instance.play (SOUNDIDX.START, false);
        } else if (gPTBuffer.stMyInfo.szLANG == "Id") {
            SOUND.Instance.play (3,SOUNDIDX.GameStart_Id_M1, false);
            SOUND.Instance.play (SOUNDIDX.START, false);
        }

        SOUND.Instance.playGround(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);

        SOUND.Instance.playGround(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);

        SOUND.Instance.playGround(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);

        SOUND.Instance.playGround(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);

        SOUND.Instance.playGround(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);

        SOUND.Instance.playGround(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.8f);

        if (gPTBuffer.stMyInfo.szLANG == "En") {
            SOUND.Instance.play(SOUNDIDX.GoodLuck_En_M1, false);
        } else if (gPTBuffer.stMyInfo.szLANG == "Id") {
            SOUND.Instance.play(SOUNDIDX.GoodLuck_Id_M1, false);
        }
    }

    /// <summary>
    /// 카드 상태 
    /// 특수 카드 
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_CardState(S_Process.Packet packet) {

        CS.R_CARDS_STATE recPacket = new CS.R_CARDS_STATE(packet.m_bytebuffer);

        SOUND.Instance.play(SOUNDIDX.Attach, false);


        Obj_Player[0].GetComponent<C_Player>().userJokbo = recPacket.stMyCardAndJokbo;
        C_Cardmanager.Instance.SetJokboState();


    }

    /// <summary>
    /// 게임 싱크  (게임상황 정보)
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_GameSync(S_Process.Packet packet) {

        CS.R_GAMESYNC recPacket = new CS.R_GAMESYNC(packet.m_bytebuffer);
        gameStep = (C_Const.GAMESTEP)recPacket.nSTEP;
        int comm_Time = recPacket.nTIME;


        switch (gameStep) {
        //스탑
        case C_Const.GAMESTEP.IS_STOP:

                // The start message only appears with more than one active seat.
                if (PlayerCount() > 1 && gameStep == C_Const.GAMESTEP.IS_STOP)
                    Start_Msg.SetActive(true);
            break;
        //게임시작
        case C_Const.GAMESTEP.IS_START:
                Start_Msg.SetActive(false);
                JackPot_Spine.state.SetAnimation(0, "jackpot", false);

                //손에 붙는 애니
                GameSceneManager.Instance.ChangeSpineSkin(Hand_Ani);

                // Raises the hand above the table. HandAniEnd drops it back to -1.
                Hand_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 50;

                Hand_Ani.state.SetAnimation(0, "start", false);

                // Each hand step adds a subscription. HandAniEnd removes one when it handles its
                // timing event.
                Hand_Ani.state.Event += HandAniEnd;
        break;
        //카드 도는 애니
        case C_Const.GAMESTEP.IS_DIVIDE_ACTION:
                //카드 나오기
                if (Obj_Player[0].GetComponent<C_Player>().nLIVE == 0)
                    return;

                C_Cardmanager.Instance.PlayCardSet();
            break;

        //완성시간
        case C_Const.GAMESTEP.IS_ARRANGE_CARD_START:

                if (P_Emoticon_Capsa.Instance != null) {
                    P_Emoticon_Capsa.Instance.OnClose();
                }
                Close_Chatbox_Big();

                // The timer is shown even to a spectator, whose case returns just below.
                if (!Obj_Timer.activeSelf)
                    Obj_Timer.SetActive(true);

                if (Obj_Player[0].GetComponent<C_Player>().nLIVE == 0)
                    return;

                C_Invite_Manager.Instance.CloseInvitePopup();
                C_ProfileManager.Instance.ShowPopup(false);

                C_Cardmanager.Instance.ArrangeMyCard();

                C_Cardmanager.Instance.OtherPlayerCardMix();

            break;
        //게이지 그려주기
        case C_Const.GAMESTEP.IS_ARRANGE_CARD:

                Close_Chatbox_Big();

                timer_off = true;

                // timer_off is set first because Play_Timer exits at once while it is false.
                StartCoroutine("Play_Timer");
                if (Obj_Player[0].GetComponent<C_Player>().nLIVE == 1)
                    C_Cardmanager.Instance.ArrangeStart();

            break;

        case C_Const.GAMESTEP.IS_ARRANGE_CARD_SYNC:
                // Converts milliseconds to whole seconds and redraws the gauge. For example, 30000
                // ms gives 30, (50 - 30) * 0.02 = 0.4, and a fill of 0.6.
                Gauge_Time = comm_Time / 1000;
                SetTimer(Gauge_Time);
                float gamTemp = (Max_Gauge_Time - Gauge_Time) * Gauge_temp;
                Timr_Gauge.fillAmount = 1.0f - gamTemp;
            break;

        case C_Const.GAMESTEP.IS_ARRANGE_CARD_END:

            timer_off = false;
            // Shows the time-out text only when the countdown has reached zero.
            if (Gauge_Time <= 0) {
                Timr_Gauge.fillAmount = 0f;
                Timer_Count.text = "Time Out";
                Timer_Shadow.text = "Time Out";
            }

            StopCoroutine("Play_Timer");
            
            // Every live player is marked as having finished moving cards.
            for (int i = 0; i < Obj_Player.Length; i++) {
                if (Obj_Player[i].GetComponent<C_Player>().nLIVE == 1) {
                    Obj_Player[i].GetComponent<C_Player>().nFinishCardMove = 1;
                }
            }
            C_Cardmanager.Instance.StopCardMix();

            //자동 systemMix 계산
            if (C_Cardmanager.Instance.b_arrange) {
                if (Obj_Player[0].GetComponent<C_Player>().nLIVE == 1) {
                    C_Cardmanager.Instance.CompleteMyCard();
                }
            }

            Obj_Timer.SetActive(false);

        break;


        //앞선씬만 추가하면됨 3줄
        case C_Const.GAMESTEP.IS_OPEN_LINE_READY:
                C_Cardmanager.Instance.CompleteInit();
                Hand_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 50;
                Hand_Ani.state.SetAnimation(0, "judgement", false);
                Hand_Ani.state.Event += HandAniEnd;
            break;

        case C_Const.GAMESTEP.IS_OPEN_LINE_BACK:

                if (gPTBuffer.stMyInfo.szLANG == "En") {
                    SOUND.Instance.play(SOUNDIDX.Back_En_M1, false);
                } else if (gPTBuffer.stMyInfo.szLANG == "Id") {
                    SOUND.Instance.play(SOUNDIDX.Back_Id_M1, false);
                }
                //캐릭터, 레벨이 카드보다 앞에 보이도록 추가
                for (int i = 0; i < Obj_Player.Length; i++) {
                    // 29 puts characters and levels in front of the cards. Game_Init restores 27
                    // and 28.
                    Obj_Player[i].GetComponent<UIPanel>().sortingOrder = 29;
                    Obj_Player_Level[i].GetComponent<UIPanel>().sortingOrder = 29;
                }
                Close_Chatbox_Big();
                P_Emoticon_Capsa.Instance.OnClose();
                C_Cardmanager.Instance.CompleteInit();

                Hand_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 50;
                Hand_Ani.state.SetAnimation(0, "backhand", false);
                Hand_Ani.state.Event += HandAniEnd;

            break;
        case C_Const.GAMESTEP.IS_OPEN_LINE_MIDDLE:

                if (gPTBuffer.stMyInfo.szLANG == "En") {
                    SOUND.Instance.play(SOUNDIDX.Middle_En_M1, false);
                } else if (gPTBuffer.stMyInfo.szLANG == "Id") {
                    SOUND.Instance.play(SOUNDIDX.Middle_Id_M1, false);
                }

                Close_Chatbox_Big();
                P_Emoticon_Capsa.Instance.OnClose();
                C_Cardmanager.Instance.CompleteInit();


                Hand_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 50;
                Hand_Ani.state.SetAnimation(0, "middlehand", false);
                Hand_Ani.state.Event += HandAniEnd;

            break;

        case C_Const.GAMESTEP.IS_OPEN_LINE_FRONT:

                if (gPTBuffer.stMyInfo.szLANG == "En") {
                    SOUND.Instance.play(SOUNDIDX.Front_En_M1, false);
                } else if (gPTBuffer.stMyInfo.szLANG == "Id") {
                    SOUND.Instance.play(SOUNDIDX.Front_Id_M1, false);
                }

                Close_Chatbox_Big();
                P_Emoticon_Capsa.Instance.OnClose();
                
                C_Cardmanager.Instance.CompleteInit();

                // The front-hand step uses order 49, where the other hand steps use 50.
                Hand_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = 49;
                Hand_Ani.state.SetAnimation(0, "fronthand", false);
                Hand_Ani.state.Event += HandAniEnd;

            break;


        case C_Const.GAMESTEP.IS_CALC_TOTAL_POINT:
                C_Cardmanager.Instance.Card_Result(-1,0);

            break;

        case C_Const.GAMESTEP.IS_WIN_3LINE:
                Start3LineAni();
            break;

        //하이퍼볼 3줄
        case C_Const.GAMESTEP.IS_OPENLINE_IW:
                C_Cardmanager.Instance.CompleteInit();
                // Opens all three lines through SpecialOpenLine, without the hand animation.
                StartCoroutine("SpecialOpenLine");
            break;
        case C_Const.GAMESTEP.IS_JACKPOT_ACTION:
                C_Special_Popup.Instance.Special_Popup_Open();
            break;

        case C_Const.GAMESTEP.IS_RESULT_WAIT:
                C_Special_Popup.Instance.Init();
                C_Cardmanager.Instance.Result_Money_Change ();

                CheckLevelUP();
            break;

        // Clears the round, then removes players flagged nDIS (those who left mid-round), and
        // tells the server with a step-17 sync. _rec_UserGameState treats steps 0 and 17 as no
        // round in progress.
        case C_Const.GAMESTEP.IS_STOP_WAIT:
                Game_Init();
                for (int i = 0; i < Obj_Player.Length; i++) {
                    if (Obj_Player[i].GetComponent<C_Player>().nDIS == 1) {
                        PlayerLeft(Obj_Player[i].GetComponent<C_Player>().UserId);
                    }
                }
            CS.S_GAMESYNC temmp = new CS.S_GAMESYNC();
            temmp.nSTEP = 17;
            temmp.send();
            break;
        }

    }

    ////////////////게임 초기화///////////////
    private void Game_Init() {
        for (int i = 0; i < Obj_Player.Length; i++) {
            Obj_Player[i].GetComponent<UIPanel>().sortingOrder = 27;
            Obj_Player_Level[i].GetComponent<UIPanel>().sortingOrder = 28;
            Obj_Player[i].GetComponent<C_Player>().nFinishCardMove = 0;
        }

        Msg_Popup[0].SetActive(false);

        C_Cardmanager.Instance.CardInitialize();

        Timr_Gauge.fillAmount = 1.0f;
        Change_Timr_Gauge.fillAmount = 1.0f;
        Gauge_Time = Max_Gauge_Time;
        SetTimer(Gauge_Time);
    }


    /// <summary>
    /// 스페셜 오픈
    /// </summary>
    /// <returns>The open line.</returns>
    private IEnumerator SpecialOpenLine() {
        int openCnt = 2;
        while (true) {
            C_Cardmanager.Instance.Card_Result(openCnt, 1);
            openCnt--;
            if (openCnt <= -1) {
                SpecialOpenLineEnd();
                break;
            }
            yield return new WaitForSeconds(1.0f);
        }
    }
    /// <summary>
    /// 스페셜 오픈 코루틴 끄기
    /// </summary>
    private void SpecialOpenLineEnd() {
        StopCoroutine("SpecialOpenLine");
    }


    /// <summary>
    /// 게임유저 상태
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_UserGameState(S_Process.Packet packet) {

        CS.R_USERGAMESTATE recPacket = new CS.R_USERGAMESTATE(packet.m_bytebuffer);

        for (int i = 0; i < recPacket.lUserState.Count; i++) {
            for (int j = 0; j < Obj_Player.Length; j++) {
                if (recPacket.lUserState[i].stUSER.szID.Equals(Obj_Player[j].GetComponent<C_Player>().UserId)) {
                    Obj_Player[j].GetComponent<C_Player>().SetState(recPacket.lUserState[i]);
                }
            }
        }

        if (recPacket.nSTEP != 0 && recPacket.nSTEP != 17 ) {
            if (Obj_Player[0].GetComponent<C_Player>().nLIVE == 0) {
                C_Cardmanager.Instance.OtherPlayCardSet(recPacket.nSTEP);
                Msg_Popup[0].SetActive(true);
            }

            if (recPacket.nSTEP >= 2 && recPacket.nSTEP <= 6) {
                if (Obj_Player[0].GetComponent<C_Player>().nLIVE == 0 ) {
                    // The spectator's card mix runs once per session. GameInitialize re-arms it.
                    if (b_first_join == true) {
                        C_Cardmanager.Instance.OtherPlayerCardMix ();
                        b_first_join = false;
                    }
                }

                C_Cardmanager.Instance.StopCardMix();
            }

            if (recPacket.nSTEP >= 5 && recPacket.nSTEP <= 6) {
                // Only starts the timer when it is hidden, so repeated state packets do not
                // restart it. For example, 12000 ms gives 12 seconds and a fill of 1 - 38 * 0.02 =
                // 0.24.
                if (Obj_Timer.activeSelf == false) {
                    StopCoroutine("Play_Timer");
                    Obj_Timer.SetActive(true);
                    timer_off = true;
                    Gauge_Time = recPacket.nRemainTime / 1000;
                    SetTimer(Gauge_Time);
                    float gamTemp = (Max_Gauge_Time - Gauge_Time) * Gauge_temp;
                    Timr_Gauge.fillAmount = 1.0f - gamTemp;
                    StartCoroutine("Play_Timer");
                    C_Cardmanager.Instance.StopCardMix();
                }
            }
        }
    }



    /// <summary>
    /// 결과
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_Result(S_Process.Packet packet) {
        CS.R_RESULT recPacket = new CS.R_RESULT(packet.m_bytebuffer);

        for (int i = 0; i < Obj_Player.Length; i++) {
            if (Obj_Player[i].GetComponent<C_Player>().isAvtive == false)
                continue;
            for (int j = 0; j < recPacket.lRESULT.Count; j++) {
                string Userid = recPacket.lRESULT[j].stUSER.szID;
                if (Obj_Player[i].GetComponent<C_Player>().UserId.Equals(Userid)) {
                    Obj_Player[i].GetComponent<C_Player>().SetResult(recPacket.lRESULT[j]);
                }
            }
        }
        C_Cardmanager.Instance.SetOtherPlayerCards();
    }

    /// <summary>
    /// 3개줄 확인
    /// </summary>
    private void Start3LineAni() {
        for (int i = 0; i < Obj_Player.Length; i++) {
            C_Cardmanager.Instance.Final_Result[i].gameObject.GetComponent<C_ResultAniEvent>().Init();
        }
        
        for (int i = 0; i < Obj_Player.Length; i++) {
            if (Obj_Player[i].GetComponent<C_Player>().nLIVE == 0)
                continue;
            if (Obj_Player[i].GetComponent<C_Player>().AllWinUsers.Count > 0) {
                int mtIdx = Obj_Player[i].GetComponent<C_Player>().Table_Idx;

                C_Cardmanager.Instance.Final_Result[mtIdx].GetComponent<C_ResultAniEvent>().stampCnt = Obj_Player[i].GetComponent<C_Player>().AllWinUsers.Count;

                for (int j = 0; j < Obj_Player[i].GetComponent<C_Player>().AllWinUsers.Count; j++) {
                    string UserID = Obj_Player[i].GetComponent<C_Player>().AllWinUsers[j].szID;
                    for (int k = 0; k < Obj_Player.Length; k++) {

                        if (Obj_Player[k].GetComponent<C_Player>().UserId.Equals(UserID)) {
                            int w_mtIdx = Obj_Player[k].GetComponent<C_Player>().Table_Idx;

                            if (C_Cardmanager.Instance.Final_Result[w_mtIdx].activeSelf) {
                                C_Cardmanager.Instance.Final_Result[w_mtIdx].GetComponent<C_ResultAniEvent>().move_table_idx =
                                    Obj_Player[i].GetComponent<C_Player>().Table_Idx;
                                C_Cardmanager.Instance.Final_Result[w_mtIdx].GetComponent<C_ResultAniEvent>().Stamp_Move_Start();
                            }
                        }
                    }
                }
                C_Cardmanager.Instance.Final_Result[mtIdx].GetComponent<C_ResultAniEvent>().Final_Stamp_Start();
            }
        }
    }
    public void SetSpecial_Player() {
        
    }
    /// <summary>
    /// 나간사람 리시브
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_OtherPlayerLeft(S_Process.Packet packet) {
        C_Player mPay = null; 
        CS.R_OTHERPLAYERLEFT recPacket = new CS.R_OTHERPLAYERLEFT(packet.m_bytebuffer);
        if (gameStep == C_Const.GAMESTEP.IS_STOP || gameStep == C_Const.GAMESTEP.IS_STOP_WAIT) {

            if (!recPacket.szOUTID.Equals(gPTBuffer.stMyInfo.szID)) {

                PlayerLeft(recPacket.szOUTID);

            } else {
                GameInitialize();
            }


        } else {
            // Starts at 1 because seat 0 is the local player.
            for (int i = 1; i < Obj_Player.Length; i++) {
                mPay = Obj_Player[i].GetComponent<C_Player>();
                if (mPay.UserId.Equals(recPacket.szOUTID)) {
                    if (mPay.nLIVE == 0) {
                        PlayerLeft(recPacket.szOUTID);
                    } else {
                        mPay.nDIS = 1;

                        mPay.LogOut_Obj.SetActive(true);
                        mPay.nFinishCardMove = 1;
                        C_Cardmanager.Instance.StopCardMix();

                    }
                    break;
                }
            }
        }

    }

    /// <summary>
    /// 정보모드
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_InfoMode(S_Process.Packet packet) {

    }

    /// <summary>
    ///  방삭제
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_RoomOneDelete(S_Process.Packet packet) {

    }



    /// <summary>
    /// Clears and hides the first active seat from 1 upward with this ID, and shows the empty-seat
    /// panel for its Table_Idx. Table indices 1 to 3 also hide PLAY_1 to PLAY_3. The start message
    /// is hidden when at most one seat stays active.
    /// </summary>
    private void PlayerLeft(string userID) {
        for (int i = 1; i < Obj_Player.Length; i++) {
            if (Obj_Player[i].active == false)
                continue;
            if (Obj_Player[i].GetComponent<C_Player>().UserId.Equals(userID)) {
                int mtIdx = Obj_Player[i].GetComponent<C_Player>().Table_Idx;
                Obj_Player[i].GetComponent<C_Player>().Init();
                Obj_Player[i].SetActive(false);
                Msg_Popup[mtIdx].SetActive(true);
                if (mtIdx == 1) {
                    C_Cardmanager.Instance.PLAY_1.SetActive(false);
                } else if (mtIdx == 2) {
                    C_Cardmanager.Instance.PLAY_2.SetActive(false);
                } else if (mtIdx == 3) {
                    C_Cardmanager.Instance.PLAY_3.SetActive(false);
                }
                break;
            }
        }

        if (PlayerCount() <= 1) {
            Start_Msg.SetActive(false);
        }

    }

    /// <summary>
    /// 채팅
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_ChatMsg(S_Process.Packet packet) {

        CS.R_SESSIONCHATMSG recPacket = new CS.R_SESSIONCHATMSG(packet.m_bytebuffer);

        chatList.Add(recPacket.szNickname + " : " + recPacket.szCHATMSG);

        if (Chat_Edga.GetBool("on")) {
            Chat_Input.GetComponent<C_ChatInput>().AddChatList(chatList);
        }

        C_Player mPlayer = null;
        for (int i = 0; i < Obj_Player.Length; i++) {
            mPlayer = Obj_Player[i].GetComponent<C_Player>();
            if (mPlayer.isAvtive == false)
                continue;
            if (mPlayer.UserId.Equals(recPacket.szID)) {

                mPlayer.ChatBalloon.SetActive(true);
                mPlayer.ChatBalloon.GetComponent<C_BalloonEvent>().Init();
                mPlayer.L_Chat.text = recPacket.szCHATMSG;

            }
        }

    }

    private void _rec_Activecon(S_Process.Packet packet) {
        R_ACTIVECONSEND activecon = new R_ACTIVECONSEND(packet.m_bytebuffer);

        // Closes the profile popup when the activecon came from the local player.
        if (activecon.szID.Equals(gPTBuffer.stMyInfo.szID)) {
            C_ProfileManager.Instance.ShowPopup(false);
        }

        ActiveconManager_Capsa.Instant.C_MoveActivecon(activecon);
    }

    /// <summary>
    /// nEXIT 1 shows the exit-booked markers for that player, and any other value hides them. For
    /// the local player the exit button sprite follows too. exit_type is not changed here, only by
    /// BtnExit.
    /// </summary>
    private void _rec_ExitBooking(S_Process.Packet packet) {

        CS.R_EXITBOOTKING ExitsndRes = new CS.R_EXITBOOTKING(packet.m_bytebuffer);

        C_Player mPlayer = null;
        for (int i = 0; i < Obj_Player.Length; i++) {
            mPlayer = Obj_Player[i].GetComponent<C_Player>();
            if (mPlayer.UserId.Equals(ExitsndRes.szID)) {
                if (ExitsndRes.nEXIT == 1) {
                    mPlayer.Exit_Booking_Obj.SetActive(true);
                    mPlayer.Exit_Edge_Obj.SetActive(true);

                    if (ExitsndRes.szID.Equals(gPTBuffer.stMyInfo.szID)) {
                        s_exit.GetComponent<UIButton>().normalSprite = "ig_exit_select_btn_normal";
                        s_exit.GetComponent<UIButton>().pressedSprite = "ig_exit_select_btn_press";
                    }
                } else {
                    mPlayer.Exit_Booking_Obj.SetActive(false);
                    mPlayer.Exit_Edge_Obj.SetActive(false);

                    if (ExitsndRes.szID.Equals(gPTBuffer.stMyInfo.szID)) {
                        s_exit.GetComponent<UIButton>().normalSprite = "ig_exit_normal_btn_normal";
                        s_exit.GetComponent<UIButton>().pressedSprite = "ig_exit_normal_btn_press";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same marker handling as _rec_ExitBooking, but without touching the exit button.
    /// </summary>
    private void _rec_ExitFlag(S_Process.Packet packet) {
        CS.R_EXITFLAG recPacket = new CS.R_EXITFLAG (packet.m_bytebuffer);
        C_Player mPlayer = null;

        for (int i = 0; i < Obj_Player.Length; i++) {
            mPlayer = Obj_Player[i].GetComponent<C_Player>();
            if (mPlayer.UserId.Equals(recPacket.szID)) {
                if (recPacket.nEXIT == 1) {
                    mPlayer.Exit_Booking_Obj.SetActive(true);
                    mPlayer.Exit_Edge_Obj.SetActive(true);
                } else {
                    mPlayer.Exit_Booking_Obj.SetActive(false);
                    mPlayer.Exit_Edge_Obj.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Acts only for the local player. The server message is kept for later display when the player
    /// has no money left and the message is not empty. Then the leave request is sent with the
    /// server's goto flag.
    /// </summary>
    private void _rec_Exit(S_Process.Packet packet) {

        CS.R_EXIT ExitRes = new CS.R_EXIT(packet.m_bytebuffer);
        if (gPTBuffer.stMyInfo.szID.Equals(ExitRes.szID)) {
            if (gPTBuffer.stMyInfo.nMONEY <= 0L && ExitRes.szMsg != string.Empty) {
                gPTBuffer.Exit_Msg = ExitRes.szMsg;
            }
            ExitGameRoom(ExitRes.byGotoFlag);
        }
    }

    /// <summary>
    /// Unmutes sound, shows loading, switches to the main home in lobby mode and asks for a fresh
    /// room list.
    /// </summary>
    private void _rec_GotoLobby(S_Process.Packet packet) {
        SOUND.Instance.mute(false);
        LoadingManager.Instance.ShowLoding(SCENE_LEVEL.C_GAME, 1f);
        R_GOTO_LOBBY gotoLobby = new R_GOTO_LOBBY(packet.m_bytebuffer);
        GameSceneManager.Instance.SceneMove(SCENE_LEVEL.MAINHOME);
        GameSceneManager.Instance.ChangeMainHome(MAIN_TYPE.LOBBY);

        CS.S_REFRESH_ROOMLIST _stJALVEDORRoomRefresh = new CS.S_REFRESH_ROOMLIST();
        _stJALVEDORRoomRefresh.send();
    }

    /// <summary>
    /// Keeps a non-empty message and closes the game socket before connecting to the info server.
    /// The scene changes only if that connection succeeds, while bInfoLogin is set either way.
    /// </summary>
    private void _rec_GotoInfo(S_Process.Packet packet) {
        SOUND.Instance.mute(false);
        LoadingManager.Instance.ShowLoding(SCENE_LEVEL.C_GAME, 1f);
        CS.R_GOTO_INFO gotoInfo = new CS.R_GOTO_INFO(packet.m_bytebuffer);

        if (gotoInfo.szCMSG.Length > 0)
            gPTBuffer.szGOTOMsg = gotoInfo.szCMSG;
        GameSocket.End();

        if (GameSocket.Connect(gPTBuffer.Info_serverIP, gPTBuffer.Info_serverPort)) {
            GameSceneManager.Instance.SceneMove(SCENE_LEVEL.MAINHOME);
        }
        gPTBuffer.bInfoLogin = true;
    }
     
    private void _rec_MoveRoom(S_Process.Packet packet) {
        CS.R_MOVEROOM recPacket = new CS.R_MOVEROOM(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup (COMMON_POPUP.NOTICE,recPacket.szMSG,null);
    }


    /// <summary>
    /// 초대 친구 리스트 가져옴
    /// 초대 가능한 친구
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_SessionInviteReq(S_Process.Packet packet) {
        CS.R_SESSIONINVITEREQUEST recPacket = new CS.R_SESSIONINVITEREQUEST(packet.m_bytebuffer);

        Invite_Popup.GetComponent<C_Invite_Manager>().UpdateInfo(recPacket.lUSERS);
    }

    /// <summary>
    /// 방에서 나갈 수 없음
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_OutSessionError(S_Process.Packet packet) {
        CS.R_OUTTOSESSIONERROR recPacket = new CS.R_OUTTOSESSIONERROR(packet.m_bytebuffer);
    }

    private void _rec_AdminMsg(S_Process.Packet packet) {
        R_ADMIN_INFOMESSAGE recPacket = new R_ADMIN_INFOMESSAGE(packet.m_bytebuffer);
        // Admin notices reuse the reconnect popup type but keep the socket open, unlike
        // _rec_AdminDisconnect.
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, recPacket.szINFOMSG, null);
    }

    private void _rec_AdminDisconnect(S_Process.Packet packet) {
        R_ADMIN_DISCONNECT recPacket = new R_ADMIN_DISCONNECT(packet.m_bytebuffer);
        GameSocket.End();
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, recPacket.szINFOMSG, null);
    }
    /// <summary>
    /// 레벨 상승 
    /// </summary>
    /// <param name="packet"></param>
    private void _rec_LevelUp(S_Process.Packet packet) {

        R_LEVELUP recPacket = new R_LEVELUP(packet.m_bytebuffer);
        if (recPacket.levelUpInfoList.Count <= 0)
            return;

        levelUpList.Clear();
        levelUpList = recPacket.levelUpInfoList;
    }

    private void _rec_Deletefriend(S_Process.Packet packet) {
        R_DELETEFRIEND recPacket = new R_DELETEFRIEND(packet.m_bytebuffer);
        // After a friend is deleted, the friend list is requested again.
        SendFriend();
    }

    private void _rec_FriendList(S_Process.Packet packet) {
        R_GET_FRIENDLIST recPacket = new R_GET_FRIENDLIST(packet.m_bytebuffer);
        // Handles only status 2, the status SendFriend asks for.
        if (recPacket.friendStatus == 2) {
            gPTBuffer.f_MyList = recPacket.friendList;
            C_ProfileManager.Instance.SetFriendButton();
        }
    }

    private void _rec_GetProfile(S_Process.Packet packet) {
        R_GETPROFILE recPacket = new R_GETPROFILE(packet.m_bytebuffer);
        C_ProfileManager.Instance.RecvProfile(recPacket);

    }

    private void _rec_CommonSuccess(S_Process.Packet packet) {
        R_COMMONSUCCESS recPacket = new R_COMMONSUCCESS(packet.m_bytebuffer);
        // Reacts by the packet number the success reply refers to: 9019 updates the like state and
        // 9017 refreshes friends. 9013 and others do nothing.
        if (recPacket.orgPacketNo == 9013) {

        } else if (recPacket.orgPacketNo == 9019) {
            C_ProfileManager.Instance.RecvLike();
        } else if (recPacket.orgPacketNo == 9017) {
            SendFriend();
        }
    }

    private void _rec_CommonError(S_Process.Packet packet) {
        R_COMMON_ERROR recPacket = new R_COMMON_ERROR(packet.m_bytebuffer);
    }

    /// <summary>
    /// Uses the sender's Table_Idx directly as the Obj_Player index. An unknown sender gives 0,
    /// which is seat 0.
    /// </summary>
    private void _rec_Emoticon(S_Process.Packet packet) {
        CS.R_EMOTICONSEND recPacket = new CS.R_EMOTICONSEND(packet.m_bytebuffer);
        int mtIdx = GetPlayerTableIdx(recPacket.szID);

        Obj_Player[mtIdx].GetComponent<C_Player>().PlayEmoticon(recPacket.nEINDEX);
    }

    private void _rec_Update(S_Process.Packet packet) {
        CS.R_UPDATE recPacket = new CS.R_UPDATE(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup(COMMON_POPUP.UPDATE, recPacket.szCMSG, null);
    }

    //유저 레벨 업
    private void CheckLevelUP() {
        for (int i = 0; i < levelUpList.Count; i++) {
            for (int j = 0; j < Obj_Player.Length; j++) {
                if (Obj_Player[j].GetComponent<C_Player>().isAvtive == false)
                    continue;
                if (levelUpList[i].userId == Obj_Player[j].GetComponent<C_Player>().UserId) {
                    if (levelUpList[i].userId.Equals(gPTBuffer.stMyInfo.szID)) {
                        gPTBuffer.stMyInfo.nLV = levelUpList[i].afterLevel;
                    }
                    Obj_Player[j].GetComponent<C_Player>().PlayLevelUpAni(levelUpList[i]);
                }
            }
        }
        levelUpList.Clear();
    }

    /// <summary>
    /// Closes the invite popup and plays the confirmation with the invited ID and localized text
    /// 11.
    /// </summary>
    public void InviteOk(string id) {
        CloseInvitePopup();
        Invite_Msg.SetActive(true);
        L_InviteID.text = id + " " + GameSceneManager.Instance.LanguageConvert(11);
        Invite_Msg.GetComponent<Animator>().Play("invite_complet", -1, 0);
    }



    /// <summary>
    /// 채팅 전송
    /// </summary>
    /// <param name="str">String.</param>
    public void chat_(string str) {
        CS.S_SESSIONCHATMSG temp = new CS.S_SESSIONCHATMSG();
        temp.szCHATMSG = str;
        temp.send();
    }

    //채팅창 리스트 옵션
    public void Show_Chatbox_Big() {
        P_Emoticon_Capsa.Instance.OnClose();
        Chat_Edga.SetBool("on", true);
        Chat_Input.GetComponent<C_ChatInput>().AddChatList(chatList);
    }
    
    public void Close_Chatbox_Big() {
        Chat_Edga.SetBool("on", false);
    }

    /// <summary>
    /// Asks for friend list status 2. The reply is handled by _rec_FriendList.
    /// </summary>
    public void SendFriend() {
        S_GET_FRIENDLIST recPacket = new S_GET_FRIENDLIST();
        recPacket.friendStatus = 2;
        recPacket.send();
    }

    public void InviteRequest() {
        Invite_Popup.GetComponent<C_Invite_Manager>().CS_InviteRequest();
    }

    public void CloseInvitePopup() {
        Invite_Popup.GetComponent<C_Invite_Manager>().CloseInvitePopup();
    }

    /// <summary>
    /// Sets the window button sprite to the mode it would switch to: fullScreen 0 shows the
    /// full-screen sprite.
    /// </summary>
    public void FullScreenInit() {
        if (OptionManager.Instance.fullScreen == 0) {
            s_window.GetComponent<UIButton>().normalSprite = "ig_window_full_btn_normal";
            s_window.GetComponent<UIButton>().pressedSprite = "ig_window_full_btn_press";
        } else {
            s_window.GetComponent<UIButton>().normalSprite = "ig_window_small_btn_normal";
            s_window.GetComponent<UIButton>().pressedSprite = "ig_window_small_btn_press";
        }
    }

    /// <summary>
    /// Flips fullScreen between 0 and 1, applies it and saves the option. The sprite then shows the
    /// opposite mode again.
    /// </summary>
    public void ChangeWindow() {
        if (OptionManager.Instance.fullScreen == 0) {
            s_window.GetComponent<UIButton>().normalSprite = "ig_window_small_btn_normal";
            s_window.GetComponent<UIButton>().pressedSprite = "ig_window_small_btn_press";
            OptionManager.Instance.fullScreen = 1;
            OptionManager.Instance.FullScreenProgress();
            OptionManager.Instance.ClickSaveButton();
        } else {
            s_window.GetComponent<UIButton>().normalSprite = "ig_window_full_btn_normal";
            s_window.GetComponent<UIButton>().pressedSprite = "ig_window_full_btn_press";
            OptionManager.Instance.fullScreen = 0;
            OptionManager.Instance.FullScreenProgress();
            OptionManager.Instance.ClickSaveButton();
        }
    }

    /// <summary>
    /// The server answer reaches _rec_MoveRoom as a notice.
    /// </summary>
    public void ChangeGameRoom() {
        CS.S_MOVEROOM move = new CS.S_MOVEROOM();
        move.send();
    }

    //볼륨 오디오 옵션
    public void VolOnOff() {
        if (vol_type == 0) {
            s_vol.GetComponent<UIButton>().normalSprite = "ig_vol_off_btn_normal";
            s_vol.GetComponent<UIButton>().pressedSprite = "ig_vol_off_btn_press";
            vol_type = 1;

            SOUND.Instance.mute(true);
        } else {
            s_vol.GetComponent<UIButton>().normalSprite = "ig_vol_on_btn_normal";
            s_vol.GetComponent<UIButton>().pressedSprite = "ig_vol_on_btn_press";
            vol_type = 0;

            SOUND.Instance.mute(false);
        }
    }

    /// <summary>
    /// Alternates the flag sent: the first press sends 1, the next sends 0, and so on.
    /// </summary>
    public void BtnExit() {
        if (exit_type == 0) {
            exit_type = 1;
            ExitGameRoom(exit_type);
        } else {
            exit_type = 0;
            ExitGameRoom(exit_type);
        }
    }

    /// <summary>
    /// Closes the profile popup before asking the server to leave with the given goto flag.
    /// </summary>
    public void ExitGameRoom(int Flag) {
        C_ProfileManager.Instance.ShowPopup(false);
        CS.S_OUTTOSESSION exitsend = new CS.S_OUTTOSESSION();
        exitsend.byGotoFlag = Flag;
        exitsend.send();
    }

    public void HandAniEnd(Spine.AnimationState state, int trackIndex, Spine.Event e) {

        if (e.ToString() == "time" && e.Int == 2) {

            if (Hand_Ani.state.ToString() == "backhand") {
                C_Cardmanager.Instance.Card_Result(2, 0);
            }else if (Hand_Ani.state.ToString() == "middlehand") {
                C_Cardmanager.Instance.Card_Result(1, 0);
            } else if (Hand_Ani.state.ToString() == "fronthand") {
                C_Cardmanager.Instance.Card_Result(0, 0);
            }

            Hand_Ani.Initialize(true);
            Hand_Ani.state.Event -= HandAniEnd;
            Hand_Ani.gameObject.GetComponent<MeshRenderer>().sortingOrder = -1;
        }
    }

    //카드 완성시간 
    private IEnumerator Play_Timer() {

        while (Gauge_Time >= 0 && timer_off) {
            SetTimer(Gauge_Time);
            yield return new WaitForSeconds(1.0f);
            Gauge_Time--;
            Timr_Gauge.fillAmount -= 0.02f;
            // The second gauge copies the main fill instead of keeping its own.
            if (Change_Timr_Gauge.isActiveAndEnabled) {
                Change_Timr_Gauge.fillAmount = Timr_Gauge.fillAmount;
            }

            if (Gauge_Time < 0) {
                Gauge_Time = 0;
                Timr_Gauge.fillAmount = 0;
            }
        }
    }

    //게이지 바 색 처리
    public void SetTimer(int time) {
        Color mColor = SetColor(39, 218, 220);
        Color sShadowColor = SetColor(7, 255, 246);
        if (time >= 21 && time <= 29) {
            mColor = SetColor(39, 210, 120);
            sShadowColor = SetColor(4, 255, 123);
        } else if (time >= 11 && time <= 20) {
            mColor = SetColor(255, 210, 103);
            sShadowColor = SetColor(255, 180, 0);
        } else if (time >= 0 && time <= 10) {
            mColor = SetColor(255, 76, 76);
            sShadowColor = SetColor(197, 0, 0);
        }

        Timr_Gauge.color = mColor;
        Timer_Count.effectColor = sShadowColor;
        Timer_Count.text = time.ToString();
        Timer_Shadow.text = time.ToString();

        if (time <= 5 && time > 0) {
            SOUND.Instance.play(SOUNDIDX.Alarm, false);
        }

        if (time <= 0) {

            if (gPTBuffer.stMyInfo.szLANG == "En") {
                SOUND.Instance.play(SOUNDIDX.TimeOut_En_M1, false);
            } else if (gPTBuffer.stMyInfo.szLANG == "Id") {
                SOUND.Instance.play(SOUNDIDX.TimeOut_Id_M1, false);
            }
        }
 
        // The second gauge is updated only while it is active and enabled.
        if (Change_Timr_Gauge.isActiveAndEnabled) {
            Change_Timr_Gauge.color = mColor;
            Change_Timer_Count.effectColor = sShadowColor;
            Change_Timer_Count.text = time.ToString();
            Change_Timer_Shadow.text = time.ToString();
        }

    }

    /// <summary>
    /// Turns 0 to 255 channel values into Unity's 0 to 1 range with full alpha, so 255 becomes 1.0
    /// and 39 becomes about 0.153.
    /// </summary>
    private Color SetColor(float r, float g, float b) {
        Color mColor = new Color(r / 255f, g / 255f, b / 255f);
        return mColor;
    }
    #endregion

}
