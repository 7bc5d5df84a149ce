/*
 * Runs the client side of one card-game room. Awake builds the UI and fills a handler table whose
 * slot is the protocol number minus 1001. Each frame, Update passes S_Process's packet list
 * through that table, sends a keepalive ping and counts down the single pending alarm. The
 * handlers keep the user list _r_gameUserList, the seat map playerPosIndexs (seat 0 is the local
 * user) and _stgame_State in step with the server, and drive singleton managers such as
 * PlayersInfo, CardPMgr, ButtonMgr and SOUND. At the end of a round, GameSync_IS_CHANGE removes
 * users who left mid-round, resets the table and reports a stop-wait step back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMain : MonoBehaviour
{
    /// <summary>
    /// Size of the handler table. Protocol number N uses slot N - 1001, so only numbers 1001
    /// through 11000 can have a handler. SetPEHandler refuses other numbers and Update steps over
    /// them.
    /// </summary>
    private const int eventMaxLimited = 10000;
    public const int MAX_USER = 5;
    /// <summary>
    /// Filled by InitializeDelegate. A null slot means packets with that number are not consumed
    /// and stay in S_Process's list.
    /// </summary>
    private ProtocolEventCallWithPacket[] ptFunc;
    /// <summary>
    /// Set in Awake so other scripts can reach the live room object; a later instance's Awake
    /// overwrites it.
    /// </summary>
    public static GameMain Instance;
    public long _lJackpotMoney;
    /// <summary>
    /// Serial of the local user, copied from the room-entry record by _set_RoomInfo; -1 until then.
    /// </summary>
    public int _nMySerial = -1;
    /// <summary>
    /// Index of the local user in _r_gameUserList.lUSERS, written by GetMyInfoIfTrueSetIndex; -1
    /// when the local ID is not in the list.
    /// </summary>
    private int _piMyInfo = -1;
    /// <summary>
    /// Seat of the local user among those dealt cards in the current game. _rec_Start resets it to
    /// -1 and sets it only when the local ID is in the deal list, and _rec_CurrentBet opens the bet
    /// buttons only when it is 0.
    /// </summary>
    private int _piMyPlayerPos = -1;
    private bool _bIsHost;
    public R_GAMEUSERLIST _r_gameUserList;
    /// <summary>
    /// Entry i is the index into _r_gameUserList.lUSERS of the user drawn at seat i, or -1 for an
    /// empty seat. These indexes go stale whenever lUSERS gains or loses an entry, so each such
    /// change is followed by UpdateSortPlayerIndexs.
    /// </summary>
    private int[] playerPosIndexs = new int[MAX_USER];
    /// <summary>
    /// Set to 1 for seats dealt cards in _rec_Start and to 0 by ResetPlayersStateStart,
    /// GameInitialize and _rec_GameStateData. isPlaying reads it to decide whether a leaver is
    /// removed at once or kept until the round ends.
    /// </summary>
    private int[] playerState = new int[MAX_USER];
    private stGAMEINFO _stRoomInfo = new stGAMEINFO();
    private stGAMESTATE _stgame_State = new stGAMESTATE();
    /// <summary>
    /// Seats whose user left during a round. The entry stays in lUSERS until GameSync_IS_CHANGE
    /// removes it. If the same serial rejoins first, _rec_PlayerJoin clears the flag.
    /// </summary>
    private bool[] removePlayerCheck = new bool[MAX_USER];
    /// <summary>
    /// ID held by each seat when the last game started, filled by _rec_Start. _rec_PlayerOut
    /// compares a leaver against it so that only users in that game are folded.
    /// </summary>
    private cSaveStartPlayers[] saveStartPlayers = new cSaveStartPlayers[MAX_USER];
    SerializableList<stLevelup> levelUpList = new SerializableList<stLevelup>();
    private List<stRESULT_INFO> l_result = new List<stRESULT_INFO>();
    /// <summary>
    /// Seconds since the last ping request. PingProcess sends a new request each time this reaches
    /// 4.
    /// </summary>
    private float pingTickCount;
    /// <summary>
    /// Seconds since the last ping reply. _rec_Ping zeroes it, and PingProcess treats a value above
    /// 15 as a lost connection.
    /// </summary>
    private float pingReqCheck;
    /// <summary>
    /// Latch shared by PingProcess and _proc_NetState, so the disconnect popup or alarm is raised
    /// once and not on every frame.
    /// </summary>
    private bool actionDisconnect;
    private bool isStartButtonOn;
    /// <summary>
    /// Number of occupied seats, recounted by UpdateSortPlayerIndexs. The start button, the start
    /// countdown and the between-games reset all test it against 2.
    /// </summary>
    private int nEntryPlayers;
    /// <summary>
    /// ID of the one pending alarm; 0 means none. EnableAlram overwrites both this and AlramTick,
    /// so a new alarm replaces any pending one.
    /// </summary>
    private int AlramTimerID;
    private float AlramTick;
    /// <summary>
    /// Set just before this class closes the socket itself, in alarm 9000 and in the move to the
    /// info server.
    /// </summary>
    private bool blockSocket;
    private int UserNonActionTurnCount;
    /// <summary>
    /// Cleared by TurnReset and set only by SetUserActionInput.
    /// </summary>
    private bool UserActionInputOnTurn;
    /// <summary>
    /// Mirrors the server's exit reservation for the local user (see _rec_ExitFag).
    /// AutoExitRoomOutProcess sets the kick-out flag only while it is false.
    /// </summary>
    private bool exitCheckFlag;
    /// <summary>
    /// Counts the local user's betting turns, incremented in _rec_CurrentBet and zeroed by
    /// TurnReset.
    /// </summary>
    private int raceCountOnStep;
    /// <summary>
    /// Vibration option. Every Handheld.Vibrate call except the one in SetVibration checks it
    /// first.
    /// </summary>
    private bool vibeFlag;
    public UIPanel Logo_Mask;
    public GameObject s_window;
    public GameObject s_vol;
    public GameObject s_exit;
    /// <summary>
    /// Volume button state: 0 means sound on, 1 means muted. Only VolOnOff and GameInitialize
    /// change it.
    /// </summary>
    public int vol_type;
    public GameObject Ui_Top;
    public GameObject Ui_Bottom;
    public UITexture BG;
    public GameObject Invite_Msg;
    public UILabel L_InviteID;
    public GameObject Invite_Popup;
    public GameObject Obj_ActiveCon;
    public GameObject[] Obj_Emoticon;
    private int[] myCardFrames;
    /// <summary>
    /// When true, step changes in GameSyncProcess do not open the bet panel. It is cleared at game
    /// start and at the result. It is set when the local bet timer runs out and when joining a
    /// round already in progress.
    /// </summary>
    private bool isDie;

    private bool isTest = false;


    public bool GS_isDie
    {
        get { return isDie; }
        set { isDie = value; }
    }

    /// <summary>
    /// Hand rank of the local seat, stored by _rec_Jokbo. The first bet step, SortCard and
    /// JokboDelay pass it to the hand list.
    /// </summary>
    private JOKBO m_MyJokbo = 0;


    /// <summary>
    /// Resets per-room state and the buttons. GameSync_IS_CHANGE runs before the seat arrays are
    /// cleared below, so any seats still marked for removal are processed first.
    /// </summary>
    public void GameInitialize()
    {
        pingTickCount = 0.0f;
        pingReqCheck = 0.0f;
        nEntryPlayers = 0;
        FullScreenInit();
        s_vol.GetComponent<UIButton>().normalSprite = "ig_vol_on_btn_normal";
        s_vol.GetComponent<UIButton>().pressedSprite = "ig_vol_on_btn_press";
        vol_type = 0;
        s_exit.GetComponent<UIButton>().normalSprite = "ig_exit_normal_btn_normal";
        s_exit.GetComponent<UIButton>().pressedSprite = "ig_exit_normal_btn_press";
        actionDisconnect = false;
        GameSync_IS_CHANGE();
        ActiveconManager.Instant.GameInitialize();
        DealState.Instance.Clear();

        // Clears the seat map, seat play states and pending removals for all five seats.
        for (int i = 0; i < MAX_USER; i++)
        {
            playerPosIndexs[i] = -1;
            playerState[i] = 0;
            removePlayerCheck[i] = false;
        }

        // Vibration is only switched on here; if the option is not 1, vibeFlag keeps its current
        // value.
        if (Config.getInt(CONFIGIDX.OPTION_VIB) == 1)
        {
            vibeFlag = true;
        }

        // Overrides the IS_CHANGE step that GameSync_IS_CHANGE stored, so the room starts out
        // stopped.
        _stgame_State.nStep = GSTEP.IS_STOP;
    }

    /// <summary>
    /// Loads the "Pendu_ActiveCon" prefab. It tries the downloaded resource data first and the
    /// resource file second, then puts the instance under Obj_ActiveCon with unit local position
    /// and scale, and activates it.
    /// </summary>
    public void MakeActivecon()
    {
        string Prefab_Name = "Pendu_ActiveCon";
        GameObject Pop_Obj = null;
        UnityEngine.Object Pop_pf = null;
        Pop_pf = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.UI, Prefab_Name);
        string strPrefabDir = string.Empty;
        strPrefabDir = string.Format("UI/{0}", Prefab_Name);
        if (Pop_pf)
        {
            Pop_Obj = Instantiate(Pop_pf) as GameObject;
        }
        else
        {
            Pop_pf = DownloadData_Mng._Inst.LoadResourceFile(eBundleFolderType.UI, Prefab_Name);

            if (Pop_pf)
            {
                Pop_Obj = Instantiate(Pop_pf) as GameObject;
            }
        }
        Pop_Obj.transform.parent = Obj_ActiveCon.transform;
        Pop_Obj.transform.localPosition = Vector3.one;
        Pop_Obj.transform.localScale = Vector3.one;
        Pop_Obj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same loading order as MakeActivecon, but for the "Emoticon" prefab. The instance goes under
    /// Obj_Emoticon[iIndex]; Awake calls this for seats 0 to 4.
    /// </summary>
    public void MakeEmoticon(int iIndex)
    {
        string Prefab_Name = "Emoticon";
        GameObject Pop_Obj = null;
        UnityEngine.Object Pop_pf = null;
        Pop_pf = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.UI, Prefab_Name);
        string strPrefabDir = string.Empty;
        strPrefabDir = string.Format("UI/{0}", Prefab_Name);
        if (Pop_pf)
        {
            Pop_Obj = Instantiate(Pop_pf) as GameObject;
        }
        else
        {
            Pop_pf = DownloadData_Mng._Inst.LoadResourceFile(eBundleFolderType.UI, Prefab_Name);

            if (Pop_pf)
            {
                Pop_Obj = Instantiate(Pop_pf) as GameObject;
            }
        }
        Pop_Obj.transform.parent = Obj_Emoticon[iIndex].transform;
        Pop_Obj.transform.localPosition = Vector3.one;
        Pop_Obj.transform.localScale = Vector3.one;
        Pop_Obj.gameObject.SetActive(true);
    }

    /// <summary>
    /// The UI objects are built before Instance is set. The handler table is allocated before the
    /// server-IP check, so Update can always index it even when this scene is being left.
    /// </summary>
    void Awake()
    {
        MakeActivecon();
        for (int i = 0; i < MAX_USER; i++)
        {
            MakeEmoticon(i);

        }
        Instance = this;
        ptFunc = new ProtocolEventCallWithPacket[eventMaxLimited];
        // Without a channel server IP the socket is closed and the scene moves to server setup.
        // Returning here skips InitializeDelegate, so every slot stays null and no packet is
        // consumed.
        if (gPTBuffer.Channel_serverIP.Length <= 0)
        {
            GameSocket.End();
            GameSceneManager.Instance.SceneMove(SCENE_LEVEL.SERVER_SET);
            return;
        }
        else
        {
            InitializeDelegate();
        }

        // Device types 1 and 2 hide the window-size button and types 3 and 4 show it; any other
        // value leaves it as set in the scene.
        if (gPTBuffer.deviceType == 1 || gPTBuffer.deviceType == 2)
        {
            s_window.gameObject.SetActive(false);
        }
        else if (gPTBuffer.deviceType == 3 || gPTBuffer.deviceType == 4)
        {
            s_window.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Sets the window button sprite from the saved option: fullScreen 0 shows the full-screen icon
    /// and any other value shows the small-window icon.
    /// </summary>
    public void FullScreenInit()
    {
        if (OptionManager.Instance.fullScreen == 0)
        {
            s_window.GetComponent<UIButton>().normalSprite = "ig_btn_wfull_normal";
            s_window.GetComponent<UIButton>().pressedSprite = "ig_btn_wfull_press";
        }
        else
        {
            s_window.GetComponent<UIButton>().normalSprite = "ig_btn_wsmoll_normal";
            s_window.GetComponent<UIButton>().pressedSprite = "ig_btn_wsmoll_press";
        }
    }

    /// <summary>
    /// Toggles fullScreen between 0 and 1, applies it and saves it. It also swaps the sprite, so
    /// the button always offers the mode that is not active.
    /// </summary>
    public void ChangeWindow()
    {
        if (OptionManager.Instance.fullScreen == 0)
        {
            s_window.GetComponent<UIButton>().normalSprite = "ig_btn_wsmoll_normal";
            s_window.GetComponent<UIButton>().pressedSprite = "ig_btn_wsmoll_press";
            OptionManager.Instance.fullScreen = 1;
            OptionManager.Instance.FullScreenProgress();
            OptionManager.Instance.ClickSaveButton();
        }
        else
        {
            s_window.GetComponent<UIButton>().normalSprite = "ig_btn_wfull_normal";
            s_window.GetComponent<UIButton>().pressedSprite = "ig_btn_wfull_press";
            OptionManager.Instance.fullScreen = 0;
            OptionManager.Instance.FullScreenProgress();
            OptionManager.Instance.ClickSaveButton();
        }
    }

    /// <summary>
    /// Subtracts 1001 to get the slot, e.g. 3017 gives 2016 and 9036 gives 8035. Numbers below 1001
    /// or above 11000 return false and store nothing.
    /// </summary>
    bool SetPEHandler(int index, ProtocolEventCallWithPacket pEvent)
    {
        index -= 1001;
        if (index < 0 || index >= eventMaxLimited)
        {
            return false;
        }
        else
        {
            ptFunc[index] = pEvent;
        }
        return true;
    }

    void InitializeDelegate()
    {
        // Clears every slot first, so a repeated call leaves no handler from an earlier
        // registration.
        for (int i = 0; i < eventMaxLimited; i++)
            ptFunc[i] = null;

        SetPEHandler(3017, _rec_UserInfo);
        SetPEHandler(3018, _rec_UserInfoError);
        SetPEHandler(3502, _rec_IntoSessionOk);
        SetPEHandler(3007, _rec_Ping);				//유저 계속 연결 확인		
        SetPEHandler(3503, _rec_userList);
        SetPEHandler(3505, _rec_PlayerJoin);//다른 플레이어 입장		
        SetPEHandler(3516, _rec_PlayerModify);//다른 플레이어 정보변경
        SetPEHandler(3521, _rec_ChatMsg);			//대화 메시지		
        SetPEHandler(3506, _rec_PlayerOut);//다른 플레이어 나감		
        SetPEHandler(3517, _rec_Jackpot_Point);//잭팟 금액
        SetPEHandler(3510, _rec_InviteList); //초대 유저리스트
        SetPEHandler(3512, _rec_InviteError); //초대 에러
        SetPEHandler(3553, _rec_WarningMsg);

        SetPEHandler(3524, _rec_start_err);		//게임시작 에러
        SetPEHandler(3523, _rec_Start);				//게임 시작
        SetPEHandler(3537, _rec_Sync);					//게임 스탭 동기화
        SetPEHandler(3539, _rec_CurrentBet);			//현재 턴 - 투표
        SetPEHandler(3528, _rec_UserBetting);		//유저 투표 상황
        SetPEHandler(3540, _rec_CurrentChange);	//현재 턴 - 카드 교체
        SetPEHandler(3530, _rec_CardChange);			//카드 교체 완료
        SetPEHandler(3532, _rec_CardChangePass);	//카드 교체 패스		
        SetPEHandler(3533, _rec_Jokbo);					//족보 처리 //나의 족보

        SetPEHandler(3541, _rec_OpenTurn);			//카드 오픈 진행		
        SetPEHandler(3535, _rec_CardOpen);				//카드 오픈		
        SetPEHandler(3542, _rec_Result);					//승패 결과	
        SetPEHandler(3538, _rec_CurrentSun);			//선에 대한 정보
        SetPEHandler(3544, _rec_ExitBooking);
        SetPEHandler(3526, _rec_GameStateData);
        SetPEHandler(3545, _rec_Jackpot_Open); //잭팟 당첨자 정보
        
        SetPEHandler(3543, _rec_exit);
        SetPEHandler(3547, _rec_MoveRoomMsg);

        SetPEHandler(3550, _rec_ExitFag);				//퇴장 예약
        SetPEHandler(3549, _rec_EmoticonSend);		//이모티콘
        SetPEHandler(3515, _rec_AllMessage);
        SetPEHandler(3508, _rec_OutSessionRoomErr);
        SetPEHandler(3551, _rec_StartDelay);

        SetPEHandler(4001, _rec_AdminMsg);
        SetPEHandler(4002, _rec_AdminDisconnect);
        
        SetPEHandler(3027, _rec_GotoLobby);
        SetPEHandler(3025, _rect_rGotoinfo);
        // 3510 was already registered above for _rec_InviteList. This later call overwrites the
        // same slot, so packets numbered 3510 reach _rec_SessionInviteReq.
        SetPEHandler(3510, _rec_SessionInviteReq);


        SetPEHandler(9006, _rec_LevelUp);

        SetPEHandler(9012, _rec_FriendList);

        SetPEHandler(9036, _rec_GetProfile);
        SetPEHandler(3557, _rec_Activecon);
        SetPEHandler(3013, _rec_RoomOneDelete);

        SetPEHandler(9020, _rec_CommonSuccess);
        SetPEHandler(9005, _rec_CommonError);
        SetPEHandler(3024, _rec_Update);
    }

    /// <summary>
    /// Runs after Awake. Room info is applied only while the socket reports itself active.
    /// </summary>
    void Start()
    {
        if (GameSocket.isActive)
        {
            _set_RoomInfo();
        }
        SOUND.Instance.SetMWInx(gPTBuffer.stMyInfo.nSEX);

        // Grows the background by ScreenOffset at both ends and moves the top bar up and the
        // bottom bar down by the same amount. E.g. height 720 and offset 40 give an 800-high
        // background, with the bars moved 40 up and 40 down.
        BG.height = (int)gPTBuffer.ScreenResolutionHeight + gPTBuffer.ScreenOffset*2;
        Ui_Top.transform.localPosition = new Vector2(Ui_Top.transform.localPosition.x, Ui_Top.transform.localPosition.y + gPTBuffer.ScreenOffset);
        Ui_Bottom.transform.localPosition = new Vector2(Ui_Bottom.transform.localPosition.x, Ui_Bottom.transform.localPosition.y - gPTBuffer.ScreenOffset);
    }

    /// <summary>
    /// Each frame: check the socket, dispatch queued packets, run the ping logic, then count down
    /// the alarm.
    /// </summary>
    void Update()
    {
        _proc_NetState();
        if (S_Process.Instance.PacketList.Count > 0)
        {
            // i advances only when a packet is skipped. A handled packet is removed, which shifts
            // the next packet into position i.
            for (int i = 0; i < S_Process.Instance.PacketList.Count; )
            {
                // The first integer of a packet is its protocol number. E.g. 3523 gives slot 2522,
                // which InitializeDelegate filled with _rec_Start.
                int index = S_Process.Instance.PacketList[i].m_iData[0] - 1001;
                // Numbers outside the table are stepped over and stay in the list.
                if (index < 0 || index >= eventMaxLimited)
                {
                    i++;
                    continue;
                }

                if (ptFunc[index] != null)
                {
                    try
                    {  //처리중 예외로인해 삭제 호출을 받지 못하면 델리게이트된 메소드를 지울수 없기 때문에 이부분을 보호
                        ptFunc[index](S_Process.Instance.PacketList[i]);
                    }
                    finally
                    {
                        // The finally block removes the packet even when its handler throws, so
                        // the same packet does not run again on the next frame. The exception
                        // still propagates and ends this frame's loop, leaving later packets for
                        // the next frame.
                        S_Process.Instance.PacketList.Remove(S_Process.Instance.PacketList[i]);
                    }
                }
                else
                {
                    // A packet with no handler here stays in the list.
                    i++;
                }
            }
        }
        PingProcess();
        // Because of short-circuit evaluation, AlramTick is only decremented while an alarm is
        // pending. The alarm is cleared before AlramEvent runs, so the event handler can schedule
        // a new alarm without having it erased.
        if (AlramTimerID != 0 && (AlramTick -= Time.deltaTime) <= 0.0f)
        {
            int nID = AlramTimerID;
            DisableAlram();
            AlramEvent(nID);
        }
    }

    /// <summary>
    /// Every 4 seconds sends a lobby ping and restarts the send counter. The reply timeout is only
    /// checked on those 4-second ticks. E.g. if replies stop right after a send, pingReqCheck is 16
    /// on the fourth tick, exceeds 15, and the connection is dropped then.
    /// </summary>
    private void PingProcess()
    {
        pingTickCount += Time.deltaTime;
        pingReqCheck += Time.deltaTime;
        if (pingTickCount < 4.0f)
            return;
        gPTBuffer.req_Lobby_Ping();
        pingTickCount = 0.0f;

        if (pingReqCheck > 15.0f)
        {
            // Only the first timeout closes the socket and shows the reconnect popup, because
            // actionDisconnect stays true afterwards.
            if (!actionDisconnect)
            {
                GameSocket.End();
                Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, GameSceneManager.Instance.LanguageConvert(2210), null);
                actionDisconnect = true;
                return;
            }
        }
    }

    /// <summary>
    /// When the socket reports a disconnect message or a failure message, the table is reset and
    /// AlramEvent with ID 9009 is passed to AniTickMgr's time callback with a 3.0-second delay. A
    /// disconnect mark is also shown at seat 0. actionDisconnect ensures this happens once, and a
    /// timeout in PingProcess also blocks it.
    /// </summary>
    private void _proc_NetState()
    {
        if (GameSocket.m_bdisMessage && !actionDisconnect)
        {
            TurnReset();
            AniTickMgr.Instance.UTIL_TimeCallBack(this.gameObject, "AlramEvent", 9009, 3.0f);
            BetMents.Instance.EnableMarkDisConnect(0, true);
            actionDisconnect = true;
        }
        if (GameSocket.m_bfaileMsg && !actionDisconnect)
        {
            TurnReset();
            AniTickMgr.Instance.UTIL_TimeCallBack(this.gameObject, "AlramEvent", 9009, 3.0f);
            BetMents.Instance.EnableMarkDisConnect(0, true);
            actionDisconnect = true;
        }
    }

    /// <summary>
    /// Returns the table to a between-rounds look. Each manager resets its effects, seats, cards,
    /// bet marks, timer, hand display, chips and buttons, and the exit button gets its normal
    /// sprite back.
    /// </summary>
    private void TurnReset()
    {
        Panel_Effect.Instance.Reset();
        UserActionInputOnTurn = false;
        raceCountOnStep = 0;
        s_exit.GetComponent<UIButton>().normalSprite = "ig_exit_normal_btn_normal";
        s_exit.GetComponent<UIButton>().pressedSprite = "ig_exit_normal_btn_press";
        PlayersInfo.Instance.Reset();
        PlayersInfo.Instance.TurnReset();
        EnableBetButtons(false);
        CardPMgr.Instance.TurnReset();
        UIGround.Instance.TurnReset();
        BetMents.Instance.TurnReset();
        TimerBet.Instance.EnableTimerBet(false, 0, 0.0f, 0);
        JokboLevel.Instance.TurnReset();
        JokboScrollList.Instace.JokboBGAllClose();
        PTurnMark.Instance.Reset();
        CeremonyMgr.Instance.Reset();
        ChipsMgr.Instance.Reset();
        DealState.Instance.Clear();
        ButtonMgr.Instance.GameInitialize();
        CardSelect.Instance.GameInitialize();
    }

    /// <summary>
    /// Sets the shared kick-out flag unless the local user currently has an exit reserved.
    /// </summary>
    private void AutoExitRoomOutProcess()
    {
        if (!exitCheckFlag)
        {
            //자동종료 처리
            gPTBuffer.bKickOutByInput = true;
        }
    }

    public void CloseAllInfoWindow()
    {
    }

    /// <summary>
    /// Stores the option and vibrates once when it is switched on.
    /// </summary>
    public void SetVibration(bool onOff)
    {
        vibeFlag = onOff;
        if (onOff)
        {
            Handheld.Vibrate();
        }
    }

    public void SetUserActionInput()
    {
        UserActionInputOnTurn = true;
    }

    /// <summary>
    /// Copies the room-entry record held in gPTBuffer into _stRoomInfo, the local serial and the
    /// game count, resets the jackpot amount, and shows title, ante and bet type.
    /// </summary>
    public void _set_RoomInfo()
    {
        R_INTOSESSIONOK r_INTOROOMOK = gPTBuffer.intoRoomInfo;
        _stRoomInfo.szTitle = r_INTOROOMOK.szNAME;
        _stRoomInfo.szPwd = r_INTOROOMOK.szPWD;
        _stRoomInfo.nNo = r_INTOROOMOK.nNO;
        _stRoomInfo.nCurUserCnt = r_INTOROOMOK.nCURCNT;
        _stRoomInfo.nMaxUser = r_INTOROOMOK.nMAXCNT;
        // True only when nOPEN is 0: 1 - 0 == 1 holds, while with nOPEN 1 the test becomes 0 == 1.
        _stRoomInfo.bPrivate = (1 - r_INTOROOMOK.nOPEN == 1) ? true : false;
        _nMySerial = r_INTOROOMOK.nSERIAL;
        _stgame_State.nGameCnt = r_INTOROOMOK.nCURGAMECNT;
        _stRoomInfo.nRule1 = r_INTOROOMOK.nRULE1;
        _stRoomInfo.nRule2 = r_INTOROOMOK.nRULE2;
        _stRoomInfo.nRule3 = r_INTOROOMOK.nRULE3;
        _stRoomInfo.nRule4 = r_INTOROOMOK.nRULE4;
        _stRoomInfo.nRule5 = r_INTOROOMOK.nRULE5;
        _stRoomInfo.nLimit_MIN = r_INTOROOMOK.nMIN_LIMIT;
        _stRoomInfo.nPanMoney = Function.GetMoney(r_INTOROOMOK.nPANMONEY, false, false);
        _stRoomInfo.nCurObsCnt = r_INTOROOMOK.nCURVIEWPEOPLE;
        _stRoomInfo.nMaxObsCnt = r_INTOROOMOK.nMAXVIEWPEOPLE;

        _lJackpotMoney = 0L;

        // The room number is shown 1-based, so nNo 0 appears as 1, followed by the room-number
        // text.
        UIGround.Instance.SetRoomTitle(gPTBuffer.intoRoomInfo.szNAME + "  [" + (_stRoomInfo.nNo + 1).ToString() + GTEXT.get(GTEXTIDX.T_W_RoomNUM) + "]");
        UIGround.Instance.SetRoomAnte(_stRoomInfo.nPanMoney);
        UIGround.Instance.SetBetType(_stRoomInfo.nRule2);
    }

    /// <summary>
    /// Stores the record in gPTBuffer before calling _set_RoomInfo, because that method reads it
    /// from there.
    /// </summary>
    private void _rec_IntoSessionOk(S_Process.Packet packet)
    {
        R_INTOSESSIONOK r_INTOROOMOK = new R_INTOSESSIONOK(packet.m_bytebuffer);
        gPTBuffer.intoRoomInfo = r_INTOROOMOK;
        _set_RoomInfo();
    }

    private void EnableBetButtons(bool onOff)
    {
        ButtonMgr.Instance.EnableBetButtons(onOff);
    }

    /// <summary>
    /// Switching on schedules alarm 1000 five seconds later, but only on an off-to-on change, so
    /// repeated true calls do not restart the countdown. When it fires, AlramEvent calls
    /// OnClickGameStart. Switching off clears whichever alarm is pending, whatever its ID.
    /// </summary>
    private void EnableStartButton(bool onOff)
    {
        if (onOff)
        {
            if (isStartButtonOn != onOff)
            {
                EnableAlram(1000, 5.0f);
            }
            CloseAllInfoWindow();
        }
        else
        {
            DisableAlram();
        }
        isStartButtonOn = onOff;
    }

    /// <summary>
    /// Speaks a hand rank in the voice of the given seat, then restores the previous voice index.
    /// Number ranks play the number clip and then the Base or Made clip; the other listed ranks
    /// play a single clip. Only the "En" and "Id" languages produce sound, and ranks without a case
    /// play nothing.
    /// </summary>
    private void PlayJokboSound(int nPlayer, JOKBO jokbo)
    {
        int MWInx = SOUND.Instance.GetMWInx();
        

        SOUND.Instance.SetMWInx(GetPlayerSex(nPlayer));
        switch (jokbo)
        {
            case JOKBO._BASE_3:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Three_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Three_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_4:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Four_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Four_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_5:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Five_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Five_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_6:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Six_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Six_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_7:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Seven_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Seven_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_8:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Eight_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Eight_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_9:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Nine_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Nine_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_10:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Ten_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Ten_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_J:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.J_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.J_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_Q:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Q_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Q_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._BASE_K:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.K_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.K_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Base_Id_M1, 1f, false);
                }
                break;
            case JOKBO._TWOBASE:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.TwoBase_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.TwoBase_Id_M1, false);
                }
                break;
            case JOKBO._MADE_5:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Five_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Five_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_Id_M1, 1f, false);
                }
                break;
            case JOKBO._MADE_6:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Six_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Six_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_Id_M1, 1f, false);
                }
                break;
            case JOKBO._MADE_7:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Seven_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Seven_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_Id_M1, 1f, false);
                }
                break;
            case JOKBO._MADE_8:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Eight_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Eight_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_Id_M1, 1f, false);
                }
                break;
            case JOKBO._MADE_9:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Nine_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Nine_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_Id_M1, 1f, false);
                }
                break;
            case JOKBO._MADE_J:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.J_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.J_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_Id_M1, 1f, false);
                }
                break;
            case JOKBO._MADE_Q:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Q_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Q_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_Id_M1, 1f, false);
                }
                break;
            case JOKBO._MADE_K:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.K_En_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_En_M1, 1f, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.K_Id_M1, false);
                    SOUND.Instance.play(SOUNDIDX.Made_Id_M1, 1f, false);
                }
                break;
            case JOKBO._MADE_TH:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Third_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Third_Id_M1, false);
                }
                break;
            case JOKBO._MADE_SE:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Second_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Second_Id_M1, false);
                }
                break;
            case JOKBO._MADE_G:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Golf_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Golf_Id_M1, false);
                }
                break;
        }
        SOUND.Instance.SetMWInx(MWInx);
    }

    /// <summary>
    /// Plays one clip, waits 2.0 seconds, then plays a second clip.
    /// </summary>
    IEnumerator JokboSoundCoroutine(JOKBO jokbo)
    {
        SOUND.Instance.play(SOUNDIDX.Three_En_M1, false);
        yield return new WaitForSeconds(2.0f);
        SOUND.Instance.play(SOUNDIDX.Base_En_M1, false);
    }

    /// <summary>
    /// Uses the same voice swap as PlayJokboSound for bet actions. DOUBLE and any value without a
    /// case play nothing.
    /// </summary>
    private void PlayBetSound(int player, BET betStat)
    {
        int MWInx = SOUND.Instance.GetMWInx();
        SOUND.Instance.SetMWInx(GetPlayerSex(player));
        switch (betStat)
        {
            case BET.DIE:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Fold_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Fold_Id_M1, false);
                }
                break;
            case BET.CHECK:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Check_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Check_Id_M1, false);
                }
                break;
            case BET.ANTE:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Blind_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Blind_Id_M1, false);
                }
                break;
            case BET.CALL:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Call_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Call_Id_M1, false);
                }
                break;
            case BET.HALF:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.HalfPot_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.HalfPot_Id_M1, false);
                }
                break;
            case BET.FULL:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.FullPot_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.FullPot_Id_M1, false);
                }
                break;
            case BET.DOUBLE:
                break;
            case BET.ALLIN:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.AllIn_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.AllIn_Id_M1, false);
                }
                break;
            case BET.PASS:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.Pass_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.Pass_Id_M1, false);
                }
                break;
        }
        SOUND.Instance.SetMWInx(MWInx);
    }

    /// <summary>
    /// Plays the card-move and card-open clips with 3 as the first argument, then starts
    /// ChangeSoundCoroutine by name. The voice index is restored right after the start, so the
    /// coroutine's clips, played 0.6 seconds later, use whatever index is set at that moment.
    /// </summary>
    private void PlayChangeSound(int nSex, CHANGE type)
    {
        int MWInx = SOUND.Instance.GetMWInx();
        SOUND.Instance.SetMWInx(nSex);
        SOUND.Instance.play(3, SOUNDIDX.CardMove, false);
        SOUND.Instance.play(3, SOUNDIDX.CardOpen, 1f, false);
        StartCoroutine("ChangeSoundCoroutine", type);
        SOUND.Instance.SetMWInx(MWInx);
    }

    /// <summary>
    /// After 0.6 seconds, MORNING, NOON and EVENING also play round animations 1, 2 and 3 before
    /// their voice. The cut types play only a voice, and BOX uses the four-cut clip.
    /// </summary>
    IEnumerator ChangeSoundCoroutine(CHANGE type)
    {
        yield return new WaitForSeconds(0.6f);
        switch (type)
        {
            case CHANGE.MORNING:
                UIGround.Instance.GameRoundSpineAni(1);
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.RoundONE_En_M1, false);
                }
                else if(gPTBuffer.stMyInfo.szLANG == "Id") 
                {
                    SOUND.Instance.play(SOUNDIDX.RoundONE_Id_M1, false);
                }
                break;
            case CHANGE.NOON:
                UIGround.Instance.GameRoundSpineAni(2);
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.RoundTWO_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.RoundTWO_Id_M1, false);
                }
                break;
            case CHANGE.EVENING:
                UIGround.Instance.GameRoundSpineAni(3);
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.RoundTHREE_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.RoundTHREE_Id_M1, false);
                }
                break;
            case CHANGE.ONECUT:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.ONECut_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.ONECut_Id_M1, false);
                }
                break;
            case CHANGE.TWOCUT:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.TWOCut_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.TWOCut_Id_M1, false);
                }
                break;
            case CHANGE.THREECUT:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.THREECut_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.THREECut_Id_M1, false);
                }
                break;
            case CHANGE.BOX:
                if (gPTBuffer.stMyInfo.szLANG == "En")
                {
                    SOUND.Instance.play(SOUNDIDX.FOURCut_En_M1, false);
                }
                else if (gPTBuffer.stMyInfo.szLANG == "Id")
                {
                    SOUND.Instance.play(SOUNDIDX.FOURCut_Id_M1, false);
                }
                break;
        }
    }

    /// <summary>
    /// Ends a round. Every user marked in removePlayerCheck is removed, the scores and result
    /// panels are hidden, seats are rebuilt if anyone was removed, and the table is reset. The
    /// IS_STOP_WAIT step is then sent to the server.
    /// </summary>
    private void GameSync_IS_CHANGE()
    {
        _stgame_State.nStep = GSTEP.IS_CHANGE;
        bool flag = false;
        stSESSIONUSERINFO[] array = new stSESSIONUSERINFO[MAX_USER];
        // Every marked user is looked up before any removal. Deleting from lUSERS shifts the
        // indexes in playerPosIndexs, so resolving all of them first keeps each lookup valid.
        for (int i = 0; i < MAX_USER; i++)
        {
            array[i] = null;
            if (removePlayerCheck[i])
            {
                stSESSIONUSERINFO info = _r_gameUserList.lUSERS[playerPosIndexs[i]];
                array[i] = info;
            }
        }
        for (int i = 0; i < MAX_USER; i++)
        {
            if (removePlayerCheck[i])
            {
                if (array[i] != null)
                {
                    stSESSIONUSERINFO sessionInfo = array[i];

                    PlayersInfo.Instance.ReservationExit(i, false);
                    PlayersInfo.Instance.ResetPlayer(i);
                    // Removal is by object reference, so the order of removals does not matter
                    // once the users are collected.
                    _r_gameUserList.lUSERS.Remove(sessionInfo);
                    flag = true;
                }
                removePlayerCheck[i] = false;
            }
        }
        UIGround.Instance.P_TotalMoney.SetActive(true);
        // Hides the score display of every seat, counting with gPTBuffer.MAX_USER.
        for (int i = 0; i < gPTBuffer.MAX_USER; i++)
        {
            PlayersInfo.Instance.EnableScore(i, false, 0L);
        }
        PlayersInfo.Instance.Result_Jokbo.SetActive(false);
        PlayersInfo.Instance.Result_NickChip.SetActive(false);

        // Seats are rebuilt only after a removal; otherwise playerPosIndexs still matches lUSERS.
        if (flag)
            UpdateSortPlayerIndexs();
        TurnReset();

        GameFunction.SendSync(GSTEP.IS_STOP_WAIT);
    }

    /// <summary>
    /// Applies a step from the server: records it in _stgame_State and runs that step's UI. Bet
    /// steps open the bet panel unless GS_isDie is set. Change steps clear bet icons, play the
    /// round sound in the local seat's voice and start the deal counter with nTime.
    /// </summary>
    private void GameSyncProcess(GSTEP step, int nTime)
    {
        switch (step)
        {
            case GSTEP.IS_STOP:
                _stgame_State.nStep = GSTEP.IS_STOP;
                break;
            case GSTEP.IS_FIRST_BET:
                // The first bet step only runs for a local user who holds a seat and is playing.
                // Anyone else returns here, and the step keeps the value _rec_Sync already stored.
                int serial = GetPlayerNFromID(gPTBuffer.stMyInfo.szID);
                if (serial == -1 || !PlayersInfo.Instance.pyINFO[serial].isPlaying)
                    return;
                UIGround.Instance.RoundReset();
                CardPMgr.Instance.StartCardSort();
                if(m_MyJokbo != JOKBO.NOJOKBO)
                    JokboScrollList.Instace.JokboListUpdate(m_MyJokbo);
                CardSelect.Instance.GS_GamePlay = true;
                _stgame_State.nStep = GSTEP.IS_FIRST_BET;
                if (!GS_isDie)
                {
                    JokboLevel.Instance.MyJokboBGOpen();
                    CardSelect.Instance.JokboBGVisible(true);
                    CardPMgr.Instance.SetChangeTurn(0, true);
                    ButtonMgr.Instance._BetButton.SetEnablePanel(true);
                }
                break;

            case GSTEP.IS_FIRST_BET_END:
                _stgame_State.nStep = GSTEP.IS_FIRST_BET_END;
                break;

            case GSTEP.IS_MORNING_CHANGE:
                _stgame_State.nStep = GSTEP.IS_MORNING_CHANGE;
                BetMents.Instance.BetIconAllOff();
                PlayChangeSound(GetPlayerSex(0), CHANGE.MORNING);
                UIGround.Instance.SetDealCount(GSTEP.IS_MORNING_CHANGE, nTime);
                break;
            case GSTEP.IS_MORNING_CHANGE_END:
                _stgame_State.nStep = GSTEP.IS_MORNING_CHANGE_WAIT;
                break;

            case GSTEP.IS_MORNING_CHANGE_WAIT:
                _stgame_State.nStep = GSTEP.IS_MORNING_CHANGE_WAIT;
                break;

            case GSTEP.IS_MORNING_BET:
                UIGround.Instance.RoundReset();
                _stgame_State.nStep = GSTEP.IS_MORNING_BET;
                BetMents.Instance.BetIconAllOff();
                if (!GS_isDie)
                {
                    ButtonMgr.Instance._BetButton.SetEnablePanel(true);
                }
                break;

            case GSTEP.IS_MORNING_BET_END:
                _stgame_State.nStep = GSTEP.IS_MORNING_BET_END;
                break;

            case GSTEP.IS_MORNING_BET_WAIT:
                _stgame_State.nStep = GSTEP.IS_MORNING_BET_WAIT;
                break;

            case GSTEP.IS_NOON_CHANGE:
                _stgame_State.nStep = GSTEP.IS_NOON_CHANGE;
                BetMents.Instance.BetIconAllOff();
                PlayChangeSound(GetPlayerSex(0), CHANGE.NOON);
                UIGround.Instance.SetDealCount(GSTEP.IS_NOON_CHANGE, nTime);
                break;
            case GSTEP.IS_NOON_CHANGE_END:
                _stgame_State.nStep = GSTEP.IS_NOON_CHANGE_END;
                break;

            case GSTEP.IS_NOON_CHANGE_WAIT:
                _stgame_State.nStep = GSTEP.IS_NOON_CHANGE_WAIT;
                break;

            case GSTEP.IS_NOON_BET:
                UIGround.Instance.RoundReset();
                _stgame_State.nStep = GSTEP.IS_NOON_BET;
                BetMents.Instance.BetIconAllOff();
                if (!GS_isDie)
                {
                    ButtonMgr.Instance._BetButton.SetEnablePanel(true);
                }
                break;

            case GSTEP.IS_NOON_BET_END:
                _stgame_State.nStep = GSTEP.IS_NOON_BET_END;
                break;

            case GSTEP.IS_NOON_BET_WAIT:
                _stgame_State.nStep = GSTEP.IS_NOON_BET_WAIT;
                break;

            case GSTEP.IS_EVENING_CHANGE:
                _stgame_State.nStep = GSTEP.IS_EVENING_CHANGE;
                BetMents.Instance.BetIconAllOff();
                PlayChangeSound(GetPlayerSex(0), CHANGE.EVENING);
                UIGround.Instance.SetDealCount(GSTEP.IS_EVENING_CHANGE, nTime);
                break;

            case GSTEP.IS_EVENING_CHANGE_WAIT:
                _stgame_State.nStep = GSTEP.IS_EVENING_CHANGE_WAIT;
                break;

            case GSTEP.IS_EVENING_CHANGE_END:
                _stgame_State.nStep = GSTEP.IS_EVENING_CHANGE_END;
                break;

            case GSTEP.IS_EVENING_BET:
                UIGround.Instance.RoundReset();
                _stgame_State.nStep = GSTEP.IS_EVENING_BET;
                BetMents.Instance.BetIconAllOff();
                // The evening bet ends the local card-change turn before betting opens.
                CardPMgr.Instance.SetChangeTurn(0, false);
                if (!GS_isDie)
                {
                    ButtonMgr.Instance._BetButton.SetEnablePanel(true);
                }
                break;
            case GSTEP.IS_EVENING_BET_END:
                _stgame_State.nStep = GSTEP.IS_EVENING_BET_END;
                break;

            case GSTEP.IS_EVENING_BET_WAIT:
                _stgame_State.nStep = GSTEP.IS_EVENING_BET_WAIT;
                break;

            case GSTEP.IS_CHANGE:
                // IS_CHANGE runs the full round-end cleanup, including the stop-wait report to the
                // server.
                GameSync_IS_CHANGE();
                break;
        }
    }

    /// <summary>
    /// Returns a new array of n copies of fillValue, e.g. (3, -1) gives {-1, -1, -1}.
    /// </summary>
    private int[] CreateArrayInt(int n, int fillValue)
    {
        int[] retArr = new int[n];
        for (int i = 0; i < n; i++)
        {
            retArr[i] = fillValue;
        }
        return retArr;
    }

    public long GetBetMoney()
    {
        return _stgame_State.nBetMoney;
    }

    public int GetIsCheck()
    {
        return _stgame_State.nCheck;
    }

    /// <summary>
    /// Returns the step as its integer value; other code compares it with 0, 28 and 30.
    /// </summary>
    public int GetStep()
    {
        return (int)_stgame_State.nStep;
    }

    /// <summary>
    /// IDs 9001 and 9009 also vibrate when vibration is enabled in options. Update counts the
    /// delay down and then calls AlramEvent with the ID.
    /// </summary>
    public void EnableAlram(int nID, float delay)
    {
        if (nID == 9001 || nID == 9009)
        {//진동
            if (vibeFlag)
            {
                Handheld.Vibrate();
            }
        }
        // Only one alarm can be pending, so these two stores replace any earlier ID and delay.
        AlramTimerID = nID;
        AlramTick = delay;
    }

    public void DisableAlram()
    {
        AlramTimerID = 0;
        AlramTick = 0.0f;
    }

    /// <summary>
    /// Runs when an alarm's delay has passed. 1000 requests the game start and 999 sets the step to
    /// IS_CHANGE_WAIT. 9000 and 9001 close the socket and leave: device type 2 runs the page's
    /// close script and other types go to the login scene, and 9000 also sets blockSocket. 9009
    /// shows the disconnect message box in login mode.
    /// </summary>
    public void AlramEvent(int nID)
    {
        if (nID == 1000)
        {
            OnClickGameStart();
        }
        else if (nID == 999)
        {
            _stgame_State.nStep = GSTEP.IS_CHANGE_WAIT;
        }
        else if (nID == 9000)
        {
            blockSocket = true;
            GameSocket.End();
            if (gPTBuffer.deviceType == 2)
            {
                Application.ExternalEval("webPlayerClose();");
            }
            else
            {
                GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
            }
        }
        else if (nID == 9001)
        {
            GameSocket.End();
            if (gPTBuffer.deviceType == 2)
            {
                Application.ExternalEval("webPlayerClose();");
            }
            else
            {
                GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
            }
        }
        else if (nID == 9009)
        {
            PANMsgBox.Instance.Set_MsgType(MSG_TYPE.LOGIN);
            PANMsgBox.Instance.MessageBox(GTEXT.get(GTEXTIDX.MSG_DISCONNECT));
        }
    }

    private void OnEmoticonUnLock(int nID)
    {
        P_Emoticon.Instance.UnlockEmoticon();
    }

    /// <summary>
    /// Receives the ID given to TimerBet.EnableTimerBet. 1038 is the local bet timer: it disables
    /// the buttons, hides the timer and marks the local user folded. 1049, used for other turns,
    /// only hides the timer. Other IDs, including 0 from _rec_OpenTurn, do nothing.
    /// </summary>
    public void TimerEnd(int endID)
    {
        if (endID == 2)
        {
        }
        else if (endID == 1038)
        {
            EnableBetButtons(false);
            TimerBet.Instance.EnableTimerBet(false, 0, 0.0f, 0);
            GS_isDie = true;
        }
        else if (endID == 1049)
        {
            TimerBet.Instance.EnableTimerBet(false, 0, 0.0f, 0);
        }
    }

    /// <summary>
    /// Sends a move-room request; nothing changes locally here.
    /// </summary>
    public void OnMoveRoom()
    {
        S_MOVEROOM req = new S_MOVEROOM();
        req.send();
    }

    /// <summary>
    /// Flips vol_type and the button sprite, and mutes or unmutes all sound to match.
    /// </summary>
    public void VolOnOff()
    {
        if (vol_type == 0)
        {
            s_vol.GetComponent<UIButton>().normalSprite = "ig_vol_off_btn_normal";
            s_vol.GetComponent<UIButton>().pressedSprite = "ig_vol_off_btn_press";
            vol_type = 1;
            SOUND.Instance.mute(true);
        }
        else
        {
            s_vol.GetComponent<UIButton>().normalSprite = "ig_vol_on_btn_normal";
            s_vol.GetComponent<UIButton>().pressedSprite = "ig_vol_on_btn_press";
            vol_type = 0;
            SOUND.Instance.mute(false);
        }

    }

    /// <summary>
    /// Sends the start request only from step 0. EnableStartButton(false) runs first, which also
    /// clears any pending alarm.
    /// </summary>
    private void OnClickGameStart()
    {
        if ((int)_stgame_State.nStep != 0)
            return;

        S_GAMESTART req = new S_GAMESTART();
        EnableStartButton(false);
        req.send();
    }

    public void OnInvite()
    {
        GameFunction.req_InviteOpen();
    }

    /// <summary>
    /// A user who is not playing in the current game runs the round-end cleanup locally before the
    /// room-out request is sent with 1.
    /// </summary>
    public void OnGameExit()
    {
        int nIndex = GetIndexFromUserID(gPTBuffer.stMyInfo.szID);
        stSESSIONUSERINFO pUser = _r_gameUserList.lUSERS[nIndex];
        int player = GetPlayerNFromSerial(pUser.stUSER.nSERIAL);
        bool playCheck = isPlaying(player);
        if (playCheck == false)//관전
            GameSync_IS_CHANGE();
        GameFunction.req_RoomOut(1);
    }

    private void OnUserInfoCLOSE()
    {
        Panel_Game_UserProfile.Instance.EnableWindow(false);
    }

    /// <summary>
    /// Writes the local user's list index to _piMyInfo, or -1 if absent. The return value is 0 when
    /// the user is absent, so callers then get list entry 0.
    /// </summary>
    private int GetMyInfoIfTrueSetIndex()
    {
        _piMyInfo = -1;
        int retValue = 0;
        for (int i = 0; i < _r_gameUserList.lUSERS.Count; i++)
        {
            stSESSIONUSERINFO pUser = _r_gameUserList.lUSERS[i];
            if (gPTBuffer.stMyInfo.szID.Equals(pUser.stUSER.szID))
            {
                _piMyInfo = i;
                retValue = i;
                break;
            }
        }
        return retValue;
    }

    /// <summary>
    /// Linear search of lUSERS by serial; returns -1 when no entry has that serial.
    /// </summary>
    private int GetIndexFromUserSerial(int serial)
    {
        int retValue = -1;
        for (int i = 0; i < _r_gameUserList.lUSERS.Count; i++)
        {
            stSESSIONUSERINFO pUser = _r_gameUserList.lUSERS[i];
            if (pUser.stUSER.nSERIAL == serial)
            {
                retValue = i;
                break;
            }
        }
        return retValue;
    }

    /// <summary>
    /// Linear search of lUSERS by ID; returns -1 when no entry has that ID.
    /// </summary>
    private int GetIndexFromUserID(string szID)
    {
        int retValue = -1;
        for (int i = 0; i < _r_gameUserList.lUSERS.Count; i++)
        {
            stSESSIONUSERINFO pUser = _r_gameUserList.lUSERS[i];
            if ((pUser.stUSER.szID).Equals(szID))
            {
                retValue = i;
                break;
            }
        }
        return retValue;
    }

    /// <summary>
    /// Returns -1 for an index outside the list; otherwise the serial of that entry.
    /// </summary>
    private int GetUserSerialFromIndex(int index)
    {
        int result = -1;
        if (index >= 0 && index < _r_gameUserList.lUSERS.Count)
        {
            stSESSIONUSERINFO user = _r_gameUserList.lUSERS[index];
            result = user.stUSER.nSERIAL;
        }
        return result;
    }

    /// <summary>
    /// True only for serials 0 to 4, the range UpdateSortPlayerIndexs maps onto seats.
    /// </summary>
    private bool isPlayerSerialFromIndex(int index)
    {
        int result = GetUserSerialFromIndex(index);

        if (result < 0 || result > 4)
            return false;

        return true;
    }

    /// <summary>
    /// True when the user at _piMyInfo is drawn at seat 0.
    /// </summary>
    private bool isMyPlayer0()
    {
        int player = GetPlayerNFromSerial(GetUserSerialFromIndex(_piMyInfo));
        if (player == 0)
            return true;

        return false;
    }

    /// <summary>
    /// Scans occupied seats for the serial. Returns -1 when the user has no seat, as for serials
    /// above 4.
    /// </summary>
    private int GetPlayerNFromSerial(int serial)
    {
        int result = -1;
        for (int i = 0; i < MAX_USER; i++)
        {
            if (playerPosIndexs[i] != -1)
            {
                stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[i]];
                if (user.stUSER.nSERIAL == serial)
                {
                    result = i;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the first seat whose user has nISHOST 1, or -1 if none does.
    /// </summary>
    private int GetHostPlayerN()
    {
        int result = -1;
        for (int i = 0; i < MAX_USER; i++)
        {
            if (playerPosIndexs[i] != -1)
            {
                stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[i]];
                if (user.nISHOST == 1)
                {
                    result = i;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Marks the seat holding id as host and clears the flag on every other seated user. If id
    /// holds no seat, nothing changes and -1 is returned. Users without a seat keep their flag
    /// either way.
    /// </summary>
    private int SetHost(string id)
    {
        int result = GetPlayerNFromID(id);
        if (result != -1)
        {
            for (int i = 0; i < MAX_USER; i++)
            {
                if (playerPosIndexs[i] != -1)
                {
                    stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[i]];
                    if (i == result)
                        user.nISHOST = 1;
                    else
                        user.nISHOST = 0;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the seat of the user with this ID, or -1. Before any user list has arrived every
    /// seat is -1, so this returns -1.
    /// </summary>
    public int GetPlayerNFromID(string szID)
    {
        int result = -1;
        for (int i = 0; i < MAX_USER; i++)
        {
            if (playerPosIndexs[i] != -1 && _r_gameUserList != null)
            {
                stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[i]];
                if (user == null) return 0;
                if (user.stUSER.szID.Equals(szID))
                {
                    result = i;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the nickname of the seated user with this ID, or an empty string when no seat holds
    /// that ID.
    /// </summary>
    public string GetPlayerNFromNick(string szID)
    {
        string result = string.Empty;
        for (int i = 0; i < MAX_USER; i++)
        {
            if (playerPosIndexs[i] != -1 && _r_gameUserList != null)
            {
                stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[i]];
                if (user.stUSER.szID.Equals(szID))
                {
                    result = user.stUserInfo.szNick;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the seat whose map entry equals the list index, or -1 if that user has no seat.
    /// </summary>
    private int GetPlayerNFromIndex(int index)
    {
        int result = -1;
        for (int i = 0; i < MAX_USER; i++)
        {
            if (playerPosIndexs[i] == index)
            {
                result = i;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Empty or out-of-range seats give an empty string.
    /// </summary>
    public string GetPlayerID(int player)
    {
        string result = string.Empty;
        if (isEnablePlayer(player))
        {
            stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[player]];
            result = user.stUSER.szID;
        }
        return result;
    }

    /// <summary>
    /// Empty or out-of-range seats give 0, which PlayJokboSound and PlayBetSound then use as the
    /// voice index.
    /// </summary>
    private int GetPlayerSex(int player)
    {
        int result = 0;
        if (isEnablePlayer(player))
        {
            stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[player]];
            result = user.stUserInfo.nSEX;
        }
        return result;
    }

    /// <summary>
    /// Empty or out-of-range seats give -1.
    /// </summary>
    public int GetPlayerSerial(int player)
    {
        int result = -1;
        if (isEnablePlayer(player))
        {
            stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[player]];
            result = user.stUSER.nSERIAL;
        }
        return result;
    }

    /// <summary>
    /// Counts seats with a user mapped, the same count UpdateSortPlayerIndexs stores in
    /// nEntryPlayers.
    /// </summary>
    private int GetEntryPlayer()
    {
        int nValue = 0;
        for (int i = 0; i < MAX_USER; i++)
        {
            if (playerPosIndexs[i] != -1)
            {
                nValue++;
            }
        }
        return nValue;
    }

    /// <summary>
    /// A seat is valid only when it lies in 0 to 4 and has a user mapped.
    /// </summary>
    private bool isEnablePlayer(int pos)
    {
        if (pos < 0 || pos > 4)
            return false;

        if (playerPosIndexs[pos] == -1)
            return false;

        return true;
    }

    /// <summary>
    /// Reads playerState, so it is only true for seats dealt in by _rec_Start and not reset since.
    /// </summary>
    private bool isPlaying(int player)
    {
        if (player < 0 || player > 4)
            return false;

        if (playerState[player] > 0)
            return true;

        return false;
    }

    /// <summary>
    /// Rebuilds the seat map so the local user sits at seat 0 and the others follow by descending
    /// serial, wrapping from 0 to 4. E.g. local serial 2 fills seats 0 to 4 with serials 2, 1, 0,
    /// 4, 3. A spectator (serial above 4) is laid out as if it were serial 0. Seats and the host
    /// mark are then redrawn.
    /// </summary>
    private void UpdateSortPlayerIndexs()
    {
        B_ProfileManager.Instance.ShowPopup(false);

        // If the local user is not in the list, entry 0's serial is used as the starting point.
        int nMyListIndex = GetMyInfoIfTrueSetIndex();
        int serial = GetUserSerialFromIndex(nMyListIndex);
        nEntryPlayers = 0;
        if (serial > 4)
        {
            serial = 0;
        }

        for (int i = 0; i < 5; i++)
        {
            playerPosIndexs[i] = GetIndexFromUserSerial(serial);
            if (playerPosIndexs[i] != -1)
            {
                nEntryPlayers++;
            }
            if (serial > 0)
            {
                serial--;
            }
            else
            {
                serial = 4;
            }
        }
        UpdatePlayers();
        UpdateHostMark();
    }

    /// <summary>
    /// _bIsHost is taken from the first user flagged as host. If no user has the flag, _bIsHost
    /// keeps its previous value.
    /// </summary>
    private void UpdateHostMark()
    {
        for (int i = 0; i < _r_gameUserList.lUSERS.Count; i++)
        {
            if (_r_gameUserList.lUSERS[i].nISHOST == 1)
            {
                if (_r_gameUserList.lUSERS[i].stUSER.szID.Equals(gPTBuffer.stMyInfo.szID))
                {
                    _bIsHost = true;
                }
                else
                {
                    _bIsHost = false;
                }
                break;
            }
        }
        PlayersInfo.Instance.SetHostMark(GetHostPlayerN());
    }

    /// <summary>
    /// Clears playerState for all five seats before a new deal marks the seats dealt in.
    /// </summary>
    private void ResetPlayersStateStart()
    {
        for (int i = 0; i < 5; i++)
        {
            playerState[i] = 0;
        }
    }

    /// <summary>
    /// Money of the seat's user from the list, or 0 for an empty seat. _rec_Start and
    /// _rec_GameStateData use it as turnStartMoney.
    /// </summary>
    private long GetPlayerMoney(int player)
    {
        long result = 0;
        if (playerPosIndexs[player] != -1)
        {
            stSESSIONUSERINFO user = _r_gameUserList.lUSERS[playerPosIndexs[player]];
            result = user.stUserInfo.nMONEY;
        }
        return result;
    }


    /// <summary>
    /// An occupied seat shows its user with wait mode visible; an empty seat is cleared and wait
    /// mode hidden. Both cases pass the current list count.
    /// </summary>
    private void UpdatePlayer(int i)
    {
        if (playerPosIndexs[i] != -1)
        {
            stSESSIONUSERINFO pSessionInfo = _r_gameUserList.lUSERS[playerPosIndexs[i]];
            PlayersInfo.Instance.WaitModeVisible(i, _r_gameUserList.lUSERS.Count, true);
            PlayersInfo.Instance.SetPlayerInfo(i, pSessionInfo);
        }
        else
        {
            PlayersInfo.Instance.ResetPlayer(i);
            PlayersInfo.Instance.WaitModeVisible(i, _r_gameUserList.lUSERS.Count, false);
        }
    }

    private void UpdatePlayers()
    {
        for (int i = 0; i < MAX_USER; i++)
        {
            UpdatePlayer(i);
        }
    }

    /// <summary>
    /// Shows the sun mark at sunPos and records its serial. For steps 2 to 27 the mark is added to
    /// the existing marks; otherwise old marks are cleared first. The start button turns on only
    /// when the local user is the sun, sits at seat 0, the step is 0 and at least 2 seats are
    /// filled.
    /// </summary>
    private void SetSunProcess(int sunPos)
    {
        if (sunPos != -1)
        {
            if ((int)_stgame_State.nStep > 1 && (int)_stgame_State.nStep < 28)
            {
                PlayersInfo.Instance.SetSunMark(sunPos);
            }
            else
            {
                PlayersInfo.Instance.ResetSunMark();
                PlayersInfo.Instance.SetSunMark(sunPos);
            }
            _stgame_State.nSunSerial = GetPlayerSerial(sunPos);
            int myPlayerInfo = GetPlayerNFromID(gPTBuffer.stMyInfo.szID);
            if (myPlayerInfo == sunPos && (int)_stgame_State.nStep == 0)
            {
                int condition = 2;
                if (myPlayerInfo == 0)
                {
                    if (nEntryPlayers >= condition)
                    {
                        EnableStartButton(true);
                    }
                }
            }
        }
    }

    private void SetSun(string sunID)
    {
        SetSunProcess(GetPlayerNFromID(sunID));
    }

    private void SetSun(int nSunSerial)
    {
        SetSunProcess(GetPlayerNFromSerial(nSunSerial));
    }

    /// <summary>
    /// Copies the fields into the existing entry rather than replacing it, so the seat map indexes
    /// stay valid. An index past the end of the list is ignored. stUserInfo is stored as the result
    /// of Clone.
    /// </summary>
    private void SetUserInfoToGameUserList(int index, stSESSIONUSERINFO pSt)
    {
        if (index >= _r_gameUserList.lUSERS.Count)
            return;
        stSESSIONUSERINFO user = _r_gameUserList.lUSERS[index];
        user.stUSER.nSERIAL = pSt.stUSER.nSERIAL;
        user.stUSER.szID = pSt.stUSER.szID;
        user.nISHOST = pSt.nISHOST;
        user.szUSERIP = pSt.szUSERIP;
        user.stUserInfo = (stUSERINFO)pSt.stUserInfo.Clone();
    }

    /// <summary>
    /// Shows the profile window with the received user info and the local host flag.
    /// </summary>
    void _rec_UserInfo(S_Process.Packet packet)
    {
        R_USERINFOREQUEST rec = new R_USERINFOREQUEST(packet.m_bytebuffer);
        stUSERINFO pSt = new stUSERINFO();
        pSt = (stUSERINFO)rec.stUSER.Clone();
        Panel_Game_UserProfile.Instance.UpdateUserInfo(pSt, _bIsHost);
        Panel_Game_UserProfile.Instance.EnableWindow(true);
    }

    void _rec_UserInfoError(S_Process.Packet packet)
    {
        R_USERINFOREQUESTERROR rec = new R_USERINFOREQUESTERROR(packet.m_bytebuffer);
        PANMsgBox.Instance.MessageBox(rec.szERRMSG);
    }

    /// <summary>
    /// Any ping reply restarts the timeout counted by PingProcess.
    /// </summary>
    void _rec_Ping(S_Process.Packet packet)
    {
        pingReqCheck = 0.0f;
    }

    /// <summary>
    /// Replaces the whole user list, rebuilds the seats, and shows the sun mark at the host's seat,
    /// which may also turn on the start button.
    /// </summary>
    void _rec_userList(S_Process.Packet packet)
    {
        if (_r_gameUserList != null)
        {
            _r_gameUserList.clear();
        }
        _r_gameUserList = new R_GAMEUSERLIST(packet.m_bytebuffer);

        UpdateSortPlayerIndexs();
        SetSunProcess(GetHostPlayerN());
    }

    /// <summary>
    /// Handles a user entering. It hides the start countdown, swaps the logo when its language
    /// differs, and plays a greeting for the local user or a knock for anyone else. It then merges
    /// the user into the list and refreshes seats and the sun mark.
    /// </summary>
    void _rec_PlayerJoin(S_Process.Packet packet)
    {
        UIGround.Instance.ShowStartDelay(false, 0);

        // The logo texture name is split on '_' and its third part is compared with the language,
        // e.g. "Pendu_logo_En" gives "En". On a mismatch the texture named with the current
        // language is loaded.
        string[] _Splits = ((UnityEngine.Object)Logo_Mask.clipTexture).name.Split(new char[] { '_' });
        if (!_Splits[2].Equals(gPTBuffer.stMyInfo.szLANG))
        {
            Logo_Mask.clipTexture = Resources.Load("Images/Texture/Pendu_logo_" + gPTBuffer.stMyInfo.szLANG) as Texture2D;
        }
     

        LoadingManager.Instance.CloseLoding();

        stSESSIONUSERINFO _stUserInfo = new stSESSIONUSERINFO();
        _stUserInfo.set(packet.m_bytebuffer);


        if (_stUserInfo.stUserInfo.szID == gPTBuffer.stMyInfo.szID)
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
            {
                SOUND.Instance.play(SOUNDIDX.Hi_En_M1, false);
            }
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
            {
                SOUND.Instance.play(SOUNDIDX.Hi_Id_M1, false);
            }
        }
        else
        {
            if (gPTBuffer.stMyInfo.szLANG == "En")
            {
                SOUND.Instance.play(SOUNDIDX.Knock, false);
            }
            else if (gPTBuffer.stMyInfo.szLANG == "Id")
            {
                SOUND.Instance.play(SOUNDIDX.Knock, false);
            }
        }
        // With no seat filled, the user list has not been applied yet, so merging is skipped and
        // seating waits for _rec_userList.
        if (nEntryPlayers == 0)
            return;

        //이미 있는 사용자인지 체크
        bool bExist = false;
        // Matching by serial replaces an existing entry in place, so a rejoin does not add a
        // duplicate.
        for (int i = 0; i < _r_gameUserList.lUSERS.Count; i++)
        {
            if (_r_gameUserList.lUSERS[i].stUSER.nSERIAL == _stUserInfo.stUSER.nSERIAL)
            {
                _r_gameUserList.lUSERS[i] = _stUserInfo;
                bExist = true;
                break;
            }
        }
        if (!bExist)
        {
            _r_gameUserList.lUSERS.Add(_stUserInfo);
        }

        // Only serials that map to seats trigger a re-seat. During a round, a user returning to a
        // seat marked for removal is kept.
        if (_stUserInfo.stUSER.nSERIAL <= 4)
        {
            UpdateSortPlayerIndexs();
            if ((int)_stgame_State.nStep > 0)
            {
                int player = GetPlayerNFromSerial(_stUserInfo.stUSER.nSERIAL);
                if (player != -1 && removePlayerCheck[player])
                {
                    removePlayerCheck[player] = false;
                }
            }
        }
        SetSunProcess(GetHostPlayerN());

        // Between games (step 0 or below, or 30 and above) with at least two seats filled, the
        // countdown is shown with time 0.
        if ((int)_stgame_State.nStep <= 0 || (int)_stgame_State.nStep >= 30)
        {
            if (nEntryPlayers > 1)
            {
                UIGround.Instance.ShowStartDelay(true, 0);
            }
        }
    }

    /// <summary>
    /// Updates the list entry and, if the user has a seat, redraws it. From step 28 on, a seat
    /// whose displayed money is 0 or less gets the all-in mark.
    /// </summary>
    void _rec_PlayerModify(S_Process.Packet packet)
    {
        stSESSIONUSERINFO info = new stSESSIONUSERINFO();
        info.set(packet.m_bytebuffer);
        int index = GetIndexFromUserSerial(info.stUSER.nSERIAL);
        if (index == -1)
            return;

        SetUserInfoToGameUserList(index, info);
        int player = GetPlayerNFromIndex(index);
        if (player != -1)
        {
            UpdatePlayer(player);
        }
        if ((int)_stgame_State.nStep >= 28 && PlayersInfo.Instance.GetPlayerInfoMoney(player) <= 0L)
        {
            BetMents.Instance.EnableAllinMark(player, true);
        }
    }
    void _rec_ChatMsg(S_Process.Packet packet)
    {
        R_SESSIONCHATMSG rec = new R_SESSIONCHATMSG(packet.m_bytebuffer);
        //채팅 메시지가 입력된 위치에 따라 말풍선 출력함.
        int index = GetPlayerNFromID(rec.szID);

        // Senders without a seat (-1) get no chat bubble.
        if (index != -1)
        {
            Panel_Chat.Instance.ChatMessage(index, rec.szID ,rec.szCHATMSG ,rec.szNickname);   
        }
    }

    /// <summary>
    /// Handles another user leaving; the local user's own departure is ignored here. The host flag
    /// moves first. Between games, or if the leaver was not dealt in, the user is removed at once
    /// and seats are rebuilt. Otherwise the seat is marked for removal at round end.
    /// </summary>
    void _rec_PlayerOut(S_Process.Packet packet)
    {
        R_OTHERPLAYERLEFT rec = new R_OTHERPLAYERLEFT(packet.m_bytebuffer);
        if (gPTBuffer.stMyInfo.szID.Equals(rec.szOUTID))
        {
            return;
        }
        SetHost(rec.szHOSTID);

        int serial = GetIndexFromUserID(rec.szOUTID);
        if (serial == -1)
            return;

        stSESSIONUSERINFO user = _r_gameUserList.lUSERS[serial];
        int player = GetPlayerNFromSerial(user.stUSER.nSERIAL);

        bool playCheck = isPlaying(player);

        if ((int)_stgame_State.nStep <= 0 || (int)_stgame_State.nStep >= 30 || !playCheck)
        {
            PlayersInfo.Instance.ReservationExit(player, false);
            PlayersInfo.Instance.ResetPlayer(player);
            _r_gameUserList.lUSERS.Remove(user);
            UpdateSortPlayerIndexs();
        }
        else
        {
            // A leaver without a seat skips the mid-round handling below.
            if (player != -1)
            {
                removePlayerCheck[player] = true;
                if (saveStartPlayers[player].szID.Equals(rec.szOUTID))
                {
                    // Only in a bet step does a leaver from the starting line-up get DIE as their
                    // last bet.
                    if (_stgame_State.nStep == GSTEP.IS_FIRST_BET || _stgame_State.nStep == GSTEP.IS_MORNING_BET || _stgame_State.nStep == GSTEP.IS_NOON_BET || _stgame_State.nStep == GSTEP.IS_EVENING_BET)
                    {
                        PlayersInfo.Instance.pyINFO[player].lastBet = BET.DIE;
                        // The fold is shown right away only when the leaver is not the current
                        // bettor.
                        if (GetPlayerSerial(player) != _stgame_State.nCurrentTurn)
                        {
                            Action_UserBeted(player, BET.DIE, 0L);
                        }
                    }
                }
            }
        }

        // Between games, fewer than two seated users resets the table, turns the start button off
        // and hides the countdown. nEntryPlayers already excludes a leaver removed above.
        int condition = 2;
        if ((int)_stgame_State.nStep <= 0 || (int)_stgame_State.nStep >= 30)
        {
            if (nEntryPlayers < condition)
            {
                TurnReset();
                EnableStartButton(false);
				UIGround.Instance.ShowStartDelay (false, 0);
            }
        }

        // During a round, a seated leaver who was dealt in gets the disconnect mark, a DIE last
        // bet and folded cards. nEntryPlayers still counts them, because their seat stays mapped
        // until the round ends.
        if (nEntryPlayers > 1)
        {
            if (user.stUSER.nSERIAL <= 4 && player != -1)
            {//관전이 아닐때
                if ((int)_stgame_State.nStep > 0 && (int)_stgame_State.nStep < 30)
                {
                    if (playCheck)
                    {
                        //계산시 폴드를 동의로 카운팅 되는걸 방지
                        BetMents.Instance.EnableMarkDisConnect(player, true);
                        PlayersInfo.Instance.SetLastBet(player, BET.DIE);
                        CardPMgr.Instance.SetDieCardLevelNoFlip(player, 2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Negative amounts are shown as 0.
    /// </summary>
    void _rec_Jackpot_Point(S_Process.Packet packet)
    {
        R_CURRENTJACKPOTPOINT rec = new R_CURRENTJACKPOTPOINT(packet.m_bytebuffer);
        _lJackpotMoney = rec.nMONEY;
        if (_lJackpotMoney <= 0)
        {
            _lJackpotMoney = 0;
        }
        UIGround.Instance.ShowLolingJackPot(_lJackpotMoney);
    }

    /// <summary>
    /// Opens the invite window, adds each user by ID and money, then lays the list out again.
    /// </summary>
    void _rec_InviteList(S_Process.Packet packet)
    {
        R_SESSIONINVITEREQUEST rec = new R_SESSIONINVITEREQUEST(packet.m_bytebuffer);
        PANEL_SEND_INVITE._Instance.EnableWindow(true);
        for (int i = 0; i < rec.lUSERS.Count; i++)
        {
            stSESSIONINVITELIST a_stUSERS = rec.lUSERS[i];
            PANEL_SEND_INVITE._Instance.CreateListUser(a_stUSERS.stUserInfo.szID, a_stUSERS.stUserInfo.nMONEY);
        }
        PANEL_SEND_INVITE._Instance.Reposition();
    }

    void _rec_InviteError(S_Process.Packet packet)
    {
        R_SESSIONINVITEERROR rec = new R_SESSIONINVITEERROR(packet.m_bytebuffer);
        PANMsgBox.Instance.MessageBox(rec.szERRMSG);
    }

    void _rec_start_err(S_Process.Packet packet)
    {
        R_GAMESTARTERROR rec = new R_GAMESTARTERROR(packet.m_bytebuffer);
    }

    /// <summary>
    /// nBET is the player's cumulative bet for the round, so its difference from the recorded
    /// betMoney is this action's bet. E.g. betMoney 100 and nBET 300 give curBetMoney 200 and
    /// betMoney 300, and curMoney becomes turnStartMoney - 300.
    /// </summary>
    private void SetPYINFO_from_stUSERBET(int player, stUSERBET uBet)
    {
        PlayersInfo.Instance.pyINFO[player].curBetMoney = uBet.nBET - PlayersInfo.Instance.pyINFO[player].betMoney;
        PlayersInfo.Instance.pyINFO[player].betMoney += PlayersInfo.Instance.pyINFO[player].curBetMoney;
        PlayersInfo.Instance.pyINFO[player].raceMoney = uBet.nRACE;
        PlayersInfo.Instance.pyINFO[player].raceCount = uBet.nRACE_CNT;
        PlayersInfo.Instance.pyINFO[player].nSerial = uBet.stUSER.nSERIAL;
        PlayersInfo.Instance.pyINFO[player].curMoney = PlayersInfo.Instance.pyINFO[player].turnStartMoney - PlayersInfo.Instance.pyINFO[player].betMoney;
        PlayersInfo.Instance.SetPlayerInfoMoney(player, PlayersInfo.Instance.pyINFO[player].curMoney);
    }

    /// <summary>
    /// Same arithmetic as SetPYINFO_from_stUSERBET, fed from a state record.
    /// </summary>
    private void SetPYINFO_from_stUSERSTATE(int player, stUSERSTATE uState)
    {
        PlayersInfo.Instance.pyINFO[player].curBetMoney = uState.nBET - PlayersInfo.Instance.pyINFO[player].betMoney;
        PlayersInfo.Instance.pyINFO[player].betMoney += PlayersInfo.Instance.pyINFO[player].curBetMoney;
        PlayersInfo.Instance.pyINFO[player].raceMoney = uState.nRACE;
        PlayersInfo.Instance.pyINFO[player].raceCount = uState.nRACE_CNT;
        PlayersInfo.Instance.pyINFO[player].nSerial = uState.stUSER.nSERIAL;
        PlayersInfo.Instance.pyINFO[player].curMoney = PlayersInfo.Instance.pyINFO[player].turnStartMoney - PlayersInfo.Instance.pyINFO[player].betMoney;
        PlayersInfo.Instance.SetPlayerInfoMoney(player, PlayersInfo.Instance.pyINFO[player].curMoney);
    }


    /// <summary>
    /// The search stops at the first null slot and returns -1. Before the first game start every
    /// slot is null.
    /// </summary>
    private int GetPlayerNFromSaveStart(string szID)
    {
        for (int i = 0; i < MAX_USER; i++)
        {
            if (saveStartPlayers[i] == null)
            {
                return -1;
            }
            if (saveStartPlayers[i].szID.Equals(szID))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Starts a game. It plays the start animation and sounds, resets seat states and the host
    /// mark, and stores step, sun, pot and ante. It then saves the starting IDs, applies the
    /// opening bets with chips, marks the seats dealt in, and starts the deal. GS_isDie is cleared
    /// at the end.
    /// </summary>
    void _rec_Start(S_Process.Packet packet)
    {
        R_GAMESTART rec = new R_GAMESTART(packet.m_bytebuffer);

        UIGround.Instance.ShowStartDelay(false, 0);
        UIGround.Instance.GameStartSpineAni("game_start");
        StartCoroutine("GameStartSoundCoroutine");

        CloseAllInfoWindow();

        EnableStartButton(false);

        _piMyPlayerPos = -1;

        ResetPlayersStateStart();
        UpdateHostMark();

        _stgame_State.nGameCnt = 0;
        _stgame_State.nStep = (GSTEP)rec.nSTEP;

        _stgame_State.nSunSerial = rec.stSUN.nSERIAL;
        SetSun(_stgame_State.nSunSerial);

        _stgame_State.nTotalBetMoney = rec.nTOTAL;
        _stgame_State.nBetMoney = rec.nBET;
        _stgame_State.nCheck = 0;
        _stgame_State.nAnteMoney = rec.nANTE;

        // Saves each seat's ID as the game starts, with an empty ID for empty seats.
        for (int i = 0; i < 5; i++)
        {
            saveStartPlayers[i] = new cSaveStartPlayers();
            saveStartPlayers[i].szID = string.Empty;
            if (playerPosIndexs[i] != -1)
            {
                saveStartPlayers[i].szID = GetPlayerID(i);
            }
        }

        long curBetTotal = 0L;
        int nBetCnt = 0;
        // turnStartMoney is set from the listed money before the bet is applied, so curMoney is
        // the balance before the game minus the amount bet.
        for (int i = 0; i < rec.lBET.Count; i++)
        {
            stUSERBET uBet = rec.lBET[i];
            int player = GetPlayerNFromSerial(uBet.stUSER.nSERIAL);
            if (player != -1)
            {
                PlayersInfo.Instance.pyINFO[player].isPlaying = true;
                PlayersInfo.Instance.pyINFO[player].turnStartMoney = GetPlayerMoney(player);
                SetPYINFO_from_stUSERBET(player, uBet);
                nBetCnt |= ((0x1 << (player & 0x1f)));
                curBetTotal = PlayersInfo.Instance.pyINFO[player].curBetMoney;
                ChipsMgr.Instance.ThrowChip(player, curBetTotal);
            }
        }

        // The pot label is read back from the chip tower after the opening chips are thrown.
        UIGround.Instance.SetTotalMoney(ChipsTower.Instance.GetTowerMoney());

        CardPMgr.Instance.UserCardInfo.Clear();

        // Seats in the deal list get playerState 1. _piMyPlayerPos is set only when the local user
        // is dealt in and was found in the list.
        for (int i = 0; i < rec.lDIVIDUSERCARD.Count; i++)
        {
            stDIVIDCARD pSt = rec.lDIVIDUSERCARD[i];
            int player = GetPlayerNFromID(pSt.stUSER.szID);
            if (player != -1)
            {
                if (gPTBuffer.stMyInfo.szID.Equals(pSt.stUSER.szID) && _piMyInfo != -1)
                {
                    _piMyPlayerPos = player;
                }

                playerState[player] = 1;
                CardPMgr.Instance.SetCardInfo(pSt);
            }
        }

        // CardMoveDivide plays four card-move sounds 0.15 seconds apart while the deal coroutine
        // runs.
        StartCoroutine("CardMoveDivide");
        CardPMgr.Instance.SetSelectCardList(rec.lCandidateCard);
        StartCoroutine(CardPMgr.Instance.DealCardStart());

        GS_isDie = false;
    }

    IEnumerator CardMoveDivide()
    {
        SOUND.Instance.play(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);
        SOUND.Instance.play(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);
        SOUND.Instance.play(SOUNDIDX.CardMove, false);
        yield return new WaitForSeconds(0.15f);
        SOUND.Instance.play(SOUNDIDX.CardMove, false);
    }
  
    /// <summary>
    /// After 0.2 seconds, plays the start voice and start sound; one second later, the good-luck
    /// voice. Languages other than "En" and "Id" stay silent.
    /// </summary>
    IEnumerator GameStartSoundCoroutine()
    {
        yield return new WaitForSeconds(0.2f);

        if (gPTBuffer.stMyInfo.szLANG == "En")
        {
            SOUND.Instance.play(3, SOUNDIDX.GameStart_En_M1, false);
            SOUND.Instance.play(SOUNDIDX.START, false);	
        }
        else if(gPTBuffer.stMyInfo.szLANG == "Id")
        {
            SOUND.Instance.play(3, SOUNDIDX.GameStart_Id_M1, false);
            SOUND.Instance.play(SOUNDIDX.START, false);
        }

        yield return new WaitForSeconds(1f);

        if (gPTBuffer.stMyInfo.szLANG == "En")
        {
            SOUND.Instance.play(SOUNDIDX.GoodLuck_En_M1, false);
        }
        else if (gPTBuffer.stMyInfo.szLANG == "Id")
        {
            SOUND.Instance.play(SOUNDIDX.GoodLuck_Id_M1, false);
        }
    }

    /// <summary>
    /// The step is stored before GameSyncProcess runs, so it is recorded even when that method
    /// returns early.
    /// </summary>
    void _rec_Sync(S_Process.Packet packet)
    {
        R_GAMESYNC recSync = new R_GAMESYNC(packet.m_bytebuffer);
        _stgame_State.nStep = (GSTEP)recSync.nSTEP;

        GameSyncProcess((GSTEP)recSync.nSTEP, recSync.nTIME);
    }

    /// <summary>
    /// Opens a bet turn. Pot, table bet and check count go into the state, and the call amount is
    /// the table bet minus what the bettor has put into this race, e.g. 500 - 200 = 300. The local
    /// seat gets timer 1038 and buttons unless auto-bet is 1; other seats get timer 1049. nTIME is
    /// in milliseconds, so 15000 becomes 15.0.
    /// </summary>
    void _rec_CurrentBet(S_Process.Packet packet)
    {
        R_CURRENTBET recBet = new R_CURRENTBET(packet.m_bytebuffer);

        _stgame_State.nStep = (GSTEP)recBet.nSTEP;
        _stgame_State.nCurrentTurn = recBet.stCURRENT.stCURRENT.nSERIAL;
        _stgame_State.nSunSerial = recBet.stSUN.nSERIAL;
        _stgame_State.nTotalBetMoney = recBet.stCURRENT.nTOTAL;
        _stgame_State.nBetMoney = recBet.stCURRENT.nBET;
        _stgame_State.nCheck = recBet.stCURRENT.nCHECK;

        SetSun(_stgame_State.nSunSerial);

        int player = GetPlayerNFromSerial(_stgame_State.nCurrentTurn);
        if (player != -1)
        {
            SetPYINFO_from_stUSERBET(player, recBet.stCURRENT.stBET);
            PTurnMark.Instance.SetTurnMark(player);
            _stgame_State.nCallMoney = _stgame_State.nBetMoney - PlayersInfo.Instance.pyINFO[player].raceMoney;

            UIGround.Instance.SetTotalMoney(_stgame_State.nTotalBetMoney);
            UIGround.Instance.SetCallMoney(_stgame_State.nCallMoney);

            // _piMyPlayerPos 0 confirms the local user was dealt into this game, not just seated.
            if (player == 0 && (_piMyPlayerPos == 0))
            {
                raceCountOnStep++;
                ButtonMgr.Instance.SetBtnsPanel(ButtonMgr.ButtonType.BET_BTN);
                if (recBet.nAUTOBET != 1)
                {
                    EnableBetButtons(true);
                }
                else
                {
                    EnableBetButtons(false);
                }
                TimerBet.Instance.EnableTimerBet(
                    true, player, ((float)recBet.nTIME) / 1000.0f, 1038);
            }
            else
            {
                EnableBetButtons(false);
                TimerBet.Instance.EnableTimerBet(
                    true, player, ((float)recBet.nTIME) / 1000.0f, 1049);
            }
        }

        // The card-select panel closes and the bet buttons are refreshed on every turn, even when
        // no seat matched.
        CardSelect.Instance.CloseCardSelect();
        ButtonMgr.Instance._BetButton.UpdateUI(_stgame_State);
    }

    /// <summary>
    /// Applies a finished bet. Buttons, timer and turn mark are cleared, the cumulative bet is
    /// applied, and the action is shown with the newly added amount.
    /// </summary>
    void _rec_UserBetting(S_Process.Packet packet)
    {
        R_USERBATTING recBet = new R_USERBATTING(packet.m_bytebuffer);

        _stgame_State.nStep = (GSTEP)recBet.nSTEP;
        EnableBetButtons(false);
        TimerBet.Instance.EnableTimerBet(false, 0, 0.0f, 0);

        PTurnMark.Instance.HideTurnMark();
        int player = GetPlayerNFromSerial(recBet.stUSER.nSERIAL);
        if (player != -1)
        {
            SetPYINFO_from_stUSERBET(player, recBet.stCURRENT);
            Action_UserBeted(player, (BET)recBet.nBETSTAT, PlayersInfo.Instance.pyINFO[player].curBetMoney);
        }
    }

    /// <summary>
    /// Throws chips when the amount is positive. The first time a player's money is 0 or less they
    /// are flagged all-in and only the all-in voice plays. Later actions by that player, and all
    /// other actions, show the icon and voice. DIE greys the cards and, at seat 0, also ends the
    /// card-change turn.
    /// </summary>
    void Action_UserBeted(int player, BET betStat, long betMoney)
    {
        if (betMoney > 0)
        {
            ChipsMgr.Instance.ThrowChip(player, betMoney);
        }

        if (PlayersInfo.Instance.pyINFO[player].curMoney <= 0 && !PlayersInfo.Instance.pyINFO[player].bAllin)
        {
            PlayersInfo.Instance.pyINFO[player].bAllin = true;
            PlayBetSound(player, BET.ALLIN);
        }
        else
        {
            BetMents.Instance.BetIcon(player, betStat);
            PlayersInfo.Instance.pyINFO[player].lastBet = betStat;
            if (betStat == BET.DIE)
            {
                if (player == 0)
                    CardPMgr.Instance.SetChangeTurn(0, false);
                CardPMgr.Instance.SetDieCardLevel(player, 2);
            }
            PlayBetSound(player, betStat);
        }
    }

    /// <summary>
    /// Starts a card-change turn. Every seat, the local one included, gets timer 1049, so expiry
    /// only hides it. The pot label is read back from the chip tower and the call amount shows 0.
    /// The local seat gets the change buttons set by the number of cards it has selected.
    /// </summary>
    void _rec_CurrentChange(S_Process.Packet packet)
    {
        R_CURRENTCHANGE recChange = new R_CURRENTCHANGE(packet.m_bytebuffer);
        _stgame_State.nStep = (GSTEP)recChange.nSTEP;

        int player = GetPlayerNFromSerial(recChange.stTURN.nSERIAL);

        SetSun(recChange.stSUN.nSERIAL);
        PTurnMark.Instance.SetTurnMark(player);

        DealState.Instance.RoundStarAni(_stgame_State.nStep, player);
        TimerBet.Instance.EnableTimerBet(
            true, player, ((float)recChange.nTIME) / 1000.0f, 1049);
        UIGround.Instance.SetTotalMoney(ChipsTower.Instance.GetTowerMoney());
        UIGround.Instance.SetCallMoney(0L);

        if (player == 0)
        {
            ButtonMgr.Instance.SetBtnsPanel(ButtonMgr.ButtonType.CHANGE_BTN);
            ButtonMgr.Instance.SetEnableChangeMenu(CardPMgr.Instance.GetChangeCards().Count);
        }
    }

    /// <summary>
    /// Applies a completed card change. The number of swapped cards plus 2 is cast to CHANGE to
    /// pick the sound. Other seats re-sort their card backs. The local seat swaps its cards, ends
    /// the change turn in the evening steps, and clears the candidate list in the evening change.
    /// SortCard then runs 0.6 seconds later.
    /// </summary>
    void _rec_CardChange(S_Process.Packet packet)
    {
        R_CARDCHANGE recChange = new R_CARDCHANGE(packet.m_bytebuffer);
        _stgame_State.nStep = (GSTEP)recChange.nSTEP;
        int player = GetPlayerNFromSerial(recChange.stUSER.nSERIAL);

        TimerBet.Instance.ResetContents();

        ButtonMgr.Instance.SetBtnsPanel(ButtonMgr.ButtonType.BET_BTN);
        ButtonMgr.Instance.EnableBetButtons(false);

        PlayChangeSound(GetPlayerSex(0), (CHANGE)(recChange.lFROM.Count + 2));

        DealState.Instance.SetState(player, recChange.stCARD_CNT);

        int cnt = 0;
        cnt = recChange.lFROM.Count;
        if (player != 0)
        {
            CardPMgr.Instance.PPocket[player].PlayerCardSort(0, cnt);
        }
        else
        {
            if(_stgame_State.nStep == GSTEP.IS_EVENING_CHANGE || _stgame_State.nStep == GSTEP.IS_EVENING_CHANGE_END)
            {
                if (player == 0)
                    CardPMgr.Instance.SetChangeTurn(player, false);
            }
            CardPMgr.Instance.ChangeCard(player, recChange.lFROM, recChange.lTO, recChange.nTIME, false);
            if(_stgame_State.nStep == GSTEP.IS_EVENING_CHANGE)
                CardPMgr.Instance.SetSelectCardList(null);
            else
                CardPMgr.Instance.SetSelectCardList(recChange.lCandidateCard);
            Invoke("SortCard", 0.6f);
        }
    }

    public JOKBO GetJOKBO()
    {
        return m_MyJokbo;
    }

    /// <summary>
    /// Re-sorts the local cards, refreshes the hand list from m_MyJokbo and plays the made sounds.
    /// </summary>
    void SortCard()
    {
        CardPMgr.Instance.StartCardSort();
        JokboScrollList.Instace.JokboListUpdate(m_MyJokbo);
        SOUND.Instance.play(SOUNDIDX.MadeOver, false);
        SOUND.Instance.play(3, SOUNDIDX.MadeUnder, false);
    }

    /// <summary>
    /// Handles a pass on card change like _rec_CardChange but with no swap. It ends the evening
    /// change turn and closes card select for the local seat, then plays the pass voice.
    /// </summary>
    void _rec_CardChangePass(S_Process.Packet packet)
    {
        R_CARDCHANGEPASS recChange = new R_CARDCHANGEPASS(packet.m_bytebuffer);
        _stgame_State.nStep = (GSTEP)recChange.nSTEP;
        int player = GetPlayerNFromSerial(recChange.stTURN.nSERIAL);
        if (_stgame_State.nStep == GSTEP.IS_EVENING_CHANGE || _stgame_State.nStep == GSTEP.IS_EVENING_CHANGE_END)
        {
            if (player == 0)
                CardPMgr.Instance.SetChangeTurn(player, false);
        }

        if (player == 0)
        {
            CardSelect.Instance.CloseCardSelect();
        }
        TimerBet.Instance.ResetContents();

        ButtonMgr.Instance.SetBtnsPanel(ButtonMgr.ButtonType.BET_BTN);
        ButtonMgr.Instance.EnableBetButtons(false);

        PlayBetSound(player, BET.PASS);
        DealState.Instance.SetState(player, recChange.stCARD_CNT);
    }

    /// <summary>
    /// Opens a reveal turn. The timer ID is 0, so TimerEnd does nothing when it runs out. The local
    /// seat gets the open buttons.
    /// </summary>
    void _rec_OpenTurn(S_Process.Packet packet)
    {
        R_CURRENTISOPEN recTurn = new R_CURRENTISOPEN(packet.m_bytebuffer);
        int player = GetPlayerNFromSerial(recTurn.stTURN.nSERIAL);
        TimerBet.Instance.EnableTimerBet(true, player, ((float)recTurn.nTIME) / 1000.0f, 0);
        if (player == 0)
        {
            ButtonMgr.Instance.SetBtnsPanel(ButtonMgr.ButtonType.OPEN_BTN);
        }
        SetSun(recTurn.stSUN.szID);
    }

    /// <summary>
    /// Sets the seat's hand. When nISOPEN is 1, each card gets frame (kind - 1) * 13 + number, e.g.
    /// kind 3 and number 12 give 38, and the cards flip over nTIME milliseconds. When it is not 1,
    /// only the local seat flips its own cards.
    /// </summary>
    void _rec_CardOpen(S_Process.Packet packet)
    {
        R_CARDOPEN recOpen = new R_CARDOPEN(packet.m_bytebuffer);

        int player = GetPlayerNFromSerial(recOpen.stCARD.stUSER.nSERIAL);
        if (player != -1)
        {
            TimerBet.Instance.ResetContents();
            CardPMgr.Instance.SetJokbo(player, (JOKBO)recOpen.stCARD.nJOKBO_IDX, recOpen.stCARD.szJOKBO);

            if (recOpen.nISOPEN == 1)
            {
                if (player == 0)
                {
                    ButtonMgr.Instance.SetBtnsPanel(ButtonMgr.ButtonType.BET_BTN);
                    ButtonMgr.Instance.EnableBetButtons(false);
                }

                List<stCARDINFO> listCARD = recOpen.stCARD.lUSERCARDINFO;
                for (int i = 0; i < listCARD.Count; i++)
                {
                    CardPMgr.Instance.SetFrame(player, i, (listCARD[i].nCARDKIND - 1) * 13 + listCARD[i].nCARDNUM);
                }
                CardPMgr.Instance.OpenCard(player, (float)recOpen.nTIME / 1000f);
            }
            else if(player == 0)
            {
                CardPMgr.Instance.OpenCard(player, (float)recOpen.nTIME / 1000f);
                ButtonMgr.Instance.SetBtnsPanel(ButtonMgr.ButtonType.BET_BTN);
                ButtonMgr.Instance.EnableBetButtons(false);
            }
        }
    }

    /// <summary>
    /// Sets any seat's hand; the rank is also stored in m_MyJokbo when the seat is the local
    /// user's.
    /// </summary>
    void _rec_Jokbo(S_Process.Packet packet)
    {
        R_CARDJOKBO recJokbo = new R_CARDJOKBO(packet.m_bytebuffer);
        int player = GetPlayerNFromSerial(recJokbo.stUSER.nSERIAL);
        CardPMgr.Instance.SetJokbo(player, (JOKBO)recJokbo.nJOKBO_IDX, recJokbo.szJOKBO);

        if (GetPlayerNFromID(gPTBuffer.stMyInfo.szID) == player)
            m_MyJokbo = (JOKBO)recJokbo.nJOKBO_IDX;
    }

    /// <summary>
    /// Refreshes the hand list with the stored local rank.
    /// </summary>
    void JokboDelay()
    {
        JokboScrollList.Instace.JokboListUpdate(m_MyJokbo);
    }
    
    /// <summary>
    /// Shows the round result. Round UI is cleared and the winnings shown. Rank-1 seats get the
    /// winning cards and win box, plus the hand voice when more than one live player remains, and
    /// the win animation and score unless it is a jackpot round. Other seats get a negative score.
    /// Results are kept in l_result for _rec_Jackpot_Open.
    /// </summary>
    void _rec_Result(S_Process.Packet packet)
    {
        R_RESULT recResult = new R_RESULT(packet.m_bytebuffer);
        l_result.Clear();
        _stgame_State.nStep = (GSTEP)recResult.nSTEP;

        PTurnMark.Instance.Reset();
        BetMents.Instance.BankruptReset();
        BetMents.Instance.AllinMarkAllClose();
        BetMents.Instance.FoldMarkAllClose();
        BetMents.Instance.BetMoneyReset();
        TimerBet.Instance.ResetContents();
        CardPMgr.Instance.SetChangeTurn(0, false);
        UIGround.Instance.PanRoundReset();
        DealState.Instance.ColorReset();

        JokboScrollList.Instace.JokboBGAllClose();
        CardSelect.Instance.GameInitialize();
        UIGround.Instance.P_TotalMoney.SetActive(false);
        CloseAllInfoWindow();
        PlayersInfo.Instance.WaitModeVisible(0, _r_gameUserList.lUSERS.Count, true);
        // The live-player count is taken before the results are drawn and decides whether the hand
        // voice plays.
        int player_count = PlayersInfo.Instance.GetEntryLivePlayer();

        ChipsTower.Instance.ShowWinMoney();
        l_result = recResult.lRESULT;
        for (int i = 0; i < recResult.lRESULT.Count; i++)
        {
            stRESULT_INFO pSt = recResult.lRESULT[i];
            int player = GetPlayerNFromSerial(pSt.stUSER.nSERIAL);
            if (player != -1)
            {
                if (pSt.nRANK == 1)
                {
                    int[] cards = CardPMgr.Instance.GetPocketCards(player);
                    JOKBO myJokbo = CardPMgr.Instance.GetJokbo(player);
                    CardPMgr.Instance.ResultWinCard(player);

                    if (player_count > 1)
                        PlayJokboSound(player, myJokbo);
                    // When byIsJackpot is not 0, the win animation and score are skipped here.
                    if (recResult.byIsJackpot == 0)
                    {
                        PlayersInfo.Instance.ShowWinAnimation(player, pSt);
                        PlayersInfo.Instance.EnableScore(player, true, pSt.nRESULT);
                    }

                    JokboLevel.Instance.SetWinLoseTie(player, 1);
                    PTurnMark.Instance.EnableWinBox(true, player);
                }
                else
                {
                    PlayersInfo.Instance.EnableScore(player, true, -pSt.nRESULT);
                    JokboLevel.Instance.SetWinLoseTie(player, 2);
                }
            }
        }

        if (vibeFlag)
        {
            Handheld.Vibrate();
        }

        ButtonMgr.Instance._BetButton.UpdateUI(null);
        GS_isDie = false;
        ButtonMgr.Instance._BetButton.SetEnablePanel(false);
        isTest = false;
    }

    void _rec_CurrentSun(S_Process.Packet packet)
    {
        R_CURRENTSUN recPacket = new R_CURRENTSUN(packet.m_bytebuffer);

        SetSun(recPacket.stSUN.szID);
    }

    /// <summary>
    /// Rebuilds a round already in progress for a user who joins during it: state, sun, pot chips,
    /// deal states, and each listed player's bets and cards. Each listed seat gets playerState 0
    /// and GS_isDie is set, so the local user gets no bet panel. The step is replayed with time 0,
    /// and in bet steps the turn mark and call amount are restored.
    /// </summary>
    void _rec_GameStateData(S_Process.Packet packet)
    {
        R_USERGAMESTATE recData = new R_USERGAMESTATE(packet.m_bytebuffer);

        PlayersInfo.Instance.WaitModeVisible(0, _r_gameUserList.lUSERS.Count, false);

        _stgame_State.nStep = (GSTEP)recData.nSTEP;
        _stgame_State.nCurrentTurn = recData.stCURRENTBET.nSERIAL;
        _stgame_State.nSunSerial = recData.stSUN.nSERIAL;
        _stgame_State.nTotalBetMoney = recData.nTOTAL;
        _stgame_State.nBetMoney = recData.nBET;
        _stgame_State.nCheck = recData.nCHECK;

        SetSun(_stgame_State.nSunSerial);
        ChipsTower.Instance.DefaultChips(_stgame_State.nTotalBetMoney);

        UIGround.Instance.SetTotalMoney(_stgame_State.nTotalBetMoney);

        for (int getCounts = 0; getCounts < recData.lBET.Count; getCounts++)
        {
            int player = GetPlayerNFromSerial(recData.lBET[getCounts].stUSER.nSERIAL);
            if (player != -1)
            {
                DealState.Instance.SetState(player, recData.lBET[getCounts].stCARD_CNT);
            }
        }

        for (int i = 0; i < recData.lBET.Count; i++)
        {
            stUSERSTATE uState = recData.lBET[i];

            int player = GetPlayerNFromID(uState.stUSER.szID);
            if (player != -1)
            {
                PlayersInfo.Instance.pyINFO[player].isPlaying = false;
                // Only nLIVE 1 marks the seat as playing.
                if (uState.nLIVE == 1)
                {
                    PlayersInfo.Instance.pyINFO[player].isPlaying = true;
                }
                PlayersInfo.Instance.pyINFO[player].turnStartMoney = GetPlayerMoney(player);
                SetPYINFO_from_stUSERSTATE(player, uState);
                for (int c = 0; c < uState.lUSERCARDINFO.Count; c++)
                {
                    stCARDINFO pSt = uState.lUSERCARDINFO[c];
                    // Same frame formula as _rec_CardOpen, e.g. kind 1 and number 5 give 5.
                    int myCardFrame = (pSt.nCARDKIND - 1) * 13 + pSt.nCARDNUM;
                    if(myCardFrame == 729)
                        myCardFrame = 53;
                    CardPMgr.Instance.EnableCardFrame(player, c, myCardFrame);
                }
                playerState[player] = 0;
            }
        }

        CardPMgr.Instance.SetSelectCardList(recData.lCandidateCard);
        CardPMgr.Instance.SetMyCardSelect();
        GS_isDie = true;
        GameSyncProcess(_stgame_State.nStep, 0);
        switch (_stgame_State.nStep)
        {
            case GSTEP.IS_FIRST_BET:
            case GSTEP.IS_MORNING_BET:
            case GSTEP.IS_NOON_BET:
            case GSTEP.IS_EVENING_BET:
                int aTurn = GetPlayerNFromSerial(recData.stCURRENTBET.nSERIAL);
                PTurnMark.Instance.SetTurnMark(aTurn);
                _stgame_State.nCallMoney = _stgame_State.nBetMoney - PlayersInfo.Instance.pyINFO[aTurn].raceMoney;
                UIGround.Instance.SetCallMoney(_stgame_State.nCallMoney);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs the jackpot ceremony. It plays the hand voice for the winner's seat and takes the
    /// winnings from the last matching entry in l_result (0 if there is none). It then shows the
    /// ceremony with nickname, profile image, jackpot amount, hand, cards and formatted winnings.
    /// </summary>
    void _rec_Jackpot_Open(S_Process.Packet packet)
    {
        R_JACKPOTOPEN rec = new R_JACKPOTOPEN(packet.m_bytebuffer);
        int player = GetPlayerNFromID(rec.szID);
        int[] cards = CardPMgr.Instance.GetPocketCards(player);

        PlayJokboSound(player, (JOKBO)rec.nJOKBOIDX);

        long winMoney = 0;

        for (int i = 0; i < l_result.Count; i++)
        {
            stRESULT_INFO pSt = l_result[i];
            if (pSt.stUSER.szID == rec.szID)
            {
                winMoney = pSt.nRESULT;
            }
        }

        string jackpotMoney = Function.GetMoney(winMoney, false, false);

        UITexture m_img = PlayersInfo.Instance.GetProfileImg(player);

        CeremonyMgr.Instance.ShowLolingJackPot(GetPlayerNFromNick(rec.szID), m_img, rec.nMONEY, (JOKBO)rec.nJOKBOIDX, cards, jackpotMoney);
    }
    
    /// <summary>
    /// Confirms an exit. For the local user, the server message is kept when the balance is 0 or
    /// less and the message is not empty. The round is then cleaned up and the room-out request is
    /// sent with the server's goto flag. ExitInit runs for every exit record.
    /// </summary>
    void _rec_exit(S_Process.Packet packet)
    {
        R_EXIT rec = new R_EXIT(packet.m_bytebuffer);

        if (gPTBuffer.stMyInfo.szID.Equals(rec.szID))
        {
            if (gPTBuffer.stMyInfo.nMONEY <= 0 && rec.szMsg != string.Empty)
            {
                gPTBuffer.Exit_Msg = rec.szMsg;
            }
            GameSync_IS_CHANGE();
            GameFunction.req_RoomOut(rec.byGotoFlag);
        }
        PlayersInfo.Instance.ExitInit();
    }

    /// <summary>
    /// For the local user's own reservation only: 0 restores the normal exit sprite and any other
    /// value shows the selected one.
    /// </summary>
    void _rec_ExitBooking(S_Process.Packet packet)
    {
        R_EXITBOOTKING recFlag = new R_EXITBOOTKING(packet.m_bytebuffer);

        int player = GetPlayerNFromID(recFlag.szID);
        if (gPTBuffer.stMyInfo.szID.Equals(recFlag.szID))
        {
            if (recFlag.nEXIT == 0)
            {
                s_exit.GetComponent<UIButton>().normalSprite = "ig_exit_normal_btn_normal";
                s_exit.GetComponent<UIButton>().pressedSprite = "ig_exit_normal_btn_press";
            }
            else
            {
                s_exit.GetComponent<UIButton>().normalSprite = "ig_exit_select_btn_normal";
                s_exit.GetComponent<UIButton>().pressedSprite = "ig_exit_select_btn_press";
            }
        }
    }

    /// <summary>
    /// Shows or hides the exit reservation on the user's seat. For the local user it also sets
    /// exitCheckFlag.
    /// </summary>
    void _rec_ExitFag(S_Process.Packet packet)
    {
        R_EXITFLAG recFlag = new R_EXITFLAG(packet.m_bytebuffer);

        int player = GetPlayerNFromID(recFlag.szID);
        if (player != -1)
        {
            if (recFlag.nEXIT == 0)
            {
                PlayersInfo.Instance.ReservationExit(player, false);
            }
            else
            {
                PlayersInfo.Instance.ReservationExit(player, true);
            }
        }

        if (gPTBuffer.stMyInfo.szID.Equals(recFlag.szID))
        {
            if (recFlag.nEXIT == 0)
            {
                exitCheckFlag = false;
            }
            else
            {
                exitCheckFlag = true;
            }
        }
    }

    void _rec_MoveRoomMsg(S_Process.Packet packet)
    {
        R_MOVEROOM rec = new R_MOVEROOM(packet.m_bytebuffer);
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, rec.szMSG,null);
    }

    void _rec_WarningMsg(S_Process.Packet packet)
    {
        R_WARNING_MSG rec = new R_WARNING_MSG(packet.m_bytebuffer);
        PANMsgBox.Instance.MessageBox(rec.szMSG);
    }

    void _rec_SessionInviteReq(S_Process.Packet packet)
    {
        R_SESSIONINVITEREQUEST rec = new R_SESSIONINVITEREQUEST(packet.m_bytebuffer);
        // Hands the received user list to the invite popup.
        Invite_Popup.GetComponent<C_Invite_Manager>().UpdateInfo(rec.lUSERS);
    }

    void _rec_Ante(S_Process.Packet packet)
    {
        R_ANTE rec = new R_ANTE(packet.m_bytebuffer);
    }

    void _rec_EmoticonSend(S_Process.Packet packet)
    {
        R_EMOTICONSEND rec = new R_EMOTICONSEND(packet.m_bytebuffer);

        // 현재 플레이어 position을 구해서 emoticon을 해당 유저 위치에 출력
        int player = GetPlayerNFromID(rec.szID);

        // Shows the emoticon at the sender's seat.
        PlayersInfo.Instance.PlayEmoticon(player, rec.nEINDEX);
    }

    void _rec_AllMessage(S_Process.Packet packet)
    {
        R_SESSIONALLMESSAGE rec = new R_SESSIONALLMESSAGE(packet.m_bytebuffer);
        PANMsgBox.Instance.MessageBox(rec.szERRMSG);
    }

    void _rec_OutSessionRoomErr(S_Process.Packet packet)
    {
        R_OUTTOSESSIONERROR rec = new R_OUTTOSESSIONERROR(packet.m_bytebuffer);
        PANMsgBox.Instance.MessageBox(rec.szERRMSG);
    }

    /// <summary>
    /// The countdown is shown only between games with at least two seats filled; in every other
    /// case it is hidden.
    /// </summary>
    void _rec_StartDelay(S_Process.Packet packet)
    {
        R_STARTDELAY rec = new R_STARTDELAY(packet.m_bytebuffer);
        if ((int)_stgame_State.nStep <= 0 || (int)_stgame_State.nStep >= 30)
        {
            if (nEntryPlayers > 1)
            {
                UIGround.Instance.ShowStartDelay(true, rec.nTIME);
            }
            else
            {
                UIGround.Instance.ShowStartDelay(false, 0);
            }
        }
        else
        {
            UIGround.Instance.ShowStartDelay(false, 0);
        }
    }

    void _rec_AdminMsg(S_Process.Packet packet)
    {
        R_ADMIN_INFOMESSAGE rec = new R_ADMIN_INFOMESSAGE(packet.m_bytebuffer);

        Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, rec.szINFOMSG, null);
    }
    void _rec_AdminDisconnect(S_Process.Packet packet)
    {
        R_ADMIN_DISCONNECT rec = new R_ADMIN_DISCONNECT(packet.m_bytebuffer);
        // The socket is closed before the popup is shown.
        GameSocket.End();
        Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, rec.szINFOMSG, null);
    }

    /// <summary>
    /// Returns to the lobby: unmutes, shows loading, clears exit state, moves to the main home in
    /// lobby mode and asks for a fresh room list.
    /// </summary>
    void _rec_GotoLobby(S_Process.Packet packet)
    {
        SOUND.Instance.mute(false);

        LoadingManager.Instance.ShowLoding(SCENE_LEVEL.C_GAME, 1.0f);
        R_GOTO_LOBBY rec = new R_GOTO_LOBBY(packet.m_bytebuffer);
        PlayersInfo.Instance.ExitInit();
        GameSceneManager.Instance.SceneMove(SCENE_LEVEL.MAINHOME);
        GameSceneManager.Instance.ChangeMainHome(MAIN_TYPE.LOBBY);
        S_REFRESH_ROOMLIST req = new S_REFRESH_ROOMLIST();
        req.send();
    }

    /// <summary>
    /// Moves to the info server. A non-empty message is kept, blockSocket is set and the socket is
    /// closed. The scene moves only if the reconnect to the info server succeeds, while bInfoLogin
    /// is set either way.
    /// </summary>
    void _rect_rGotoinfo(S_Process.Packet packet)
    {
        SOUND.Instance.mute(false);
        LoadingManager.Instance.ShowLoding(SCENE_LEVEL.GAME, 1.0f);
        R_GOTO_INFO rec = new R_GOTO_INFO(packet.m_bytebuffer);
        PlayersInfo.Instance.ExitInit();
        if (rec.szCMSG.Length > 0)
        {
            gPTBuffer.szGOTOMsg = rec.szCMSG;
        }
        blockSocket = true;
        GameSocket.End();
        if (GameSocket.Connect(gPTBuffer.Info_serverIP, gPTBuffer.Info_serverPort))
        {
            GameSceneManager.Instance.SceneMove(SCENE_LEVEL.MAINHOME);
        }
        gPTBuffer.bInfoLogin = true;
    }

    /// <summary>
    /// Fills an R_JACKPOTOPEN locally with fixed numbers and the local ID, then plays only the hand
    /// voice for the local seat; nothing is sent or shown.
    /// </summary>
    private void _rec_Jackpot_OpenTest()
    {
        R_JACKPOTOPEN rec = new R_JACKPOTOPEN();
        rec.nJOKBOIDX = 23;
        rec.nMONEY = 65156440;
        rec.szID = gPTBuffer.stMyInfo.szID;
        int player = GetPlayerNFromID(rec.szID);
        int[] cards = CardPMgr.Instance.GetPocketCards(player);
        PlayJokboSound(player, (JOKBO)rec.nJOKBOIDX);
    }
    //닉네임 대신 userid로 플레이어를 찾음 (특수문자 오인식 방지)
    void _rec_LevelUp(S_Process.Packet packet)
    {
        // An empty list is ignored. levelUpList is replaced by the received list, so the Clear at
        // the end empties that received list. Each entry's seat is found by ID (-1 if unseated),
        // and the local level is updated when the entry is the local user's.
        R_LEVELUP rec = new R_LEVELUP(packet.m_bytebuffer);
        if (rec.levelUpInfoList.Count <= 0) return;
        levelUpList.Clear();
        levelUpList = rec.levelUpInfoList;
        for (int i = 0; i < rec.levelUpInfoList.Count; i++)
        {
            int serial = GetPlayerNFromID(levelUpList[i].userId);
            if (levelUpList[i].userId.Equals(gPTBuffer.stMyInfo.szID))
            {
                gPTBuffer.stMyInfo.nLV = levelUpList[i].afterLevel;
            }
            PlayersInfo.Instance.PlayLevelUp(serial, levelUpList[i]);
        }
        levelUpList.Clear();
    }

    /// <summary>
    /// Asks for the friend list with status 2, the only status _rec_FriendList stores.
    /// </summary>
    public void SendFriend()
    {
        S_GET_FRIENDLIST req = new S_GET_FRIENDLIST();
        req.friendStatus = 2;
        req.send();
    }

    void _rec_FriendList(S_Process.Packet packet)
    {
        R_GET_FRIENDLIST rec = new R_GET_FRIENDLIST(packet.m_bytebuffer);
        if (rec.friendStatus == 2)
        {
            gPTBuffer.f_MyList = rec.friendList;
            B_ProfileManager.Instance.SetFriendButton();
        }
    }

    void _rec_GetProfile(S_Process.Packet packet)
    {
        R_GETPROFILE rec = new R_GETPROFILE(packet.m_bytebuffer);
        B_ProfileManager.Instance.RecvProfile(rec);
    }

    /// <summary>
    /// Moves the activecon, and closes the profile popup when the sender is the local user.
    /// </summary>
    void _rec_Activecon(S_Process.Packet packet)
    {
        R_ACTIVECONSEND rec = new R_ACTIVECONSEND(packet.m_bytebuffer);

        ActiveconManager.Instant.B_MoveActivecon(rec);
        if (rec.szID.Equals(gPTBuffer.stMyInfo.szID))
        {
            B_ProfileManager.Instance.ShowPopup(false);
        }
    }

    /// <summary>
    /// Dispatches on the number of the original request: 9019 confirms a like, 9017 asks for the
    /// friend list again, and 9013 does nothing.
    /// </summary>
    void _rec_CommonSuccess(S_Process.Packet packet)
    {
        R_COMMONSUCCESS rec = new R_COMMONSUCCESS(packet.m_bytebuffer);
        if (rec.orgPacketNo == 9013)
        {
        }
        else if (rec.orgPacketNo == 9019)
        {//라이크 확인 처리
            B_ProfileManager.Instance.RecvLike();
        }
        else if (rec.orgPacketNo == 9017)
        {
            SendFriend();
        }
    }

    void _rec_CommonError(S_Process.Packet packet)
    {
        R_COMMON_ERROR rec = new R_COMMON_ERROR(packet.m_bytebuffer);
    }

    void _rec_RoomOneDelete(S_Process.Packet packet)
    {
    }

    void _rec_Update(S_Process.Packet packet)
    {
        R_UPDATE rec = new R_UPDATE(packet.m_bytebuffer);
        // Shows the update popup with the server's message.
        Common_Popup.Instance.SetPopup(COMMON_POPUP.UPDATE, rec.szCMSG, null);
    }

    /// <summary>
    /// Closes the invite popup, shows the invite message with the ID and localized text, and
    /// restarts its animation from normalized time 0.
    /// </summary>
    public void InviteOk(string id)
    {
        Invite_Popup.GetComponent<C_Invite_Manager>().CloseInvitePopup();
        Invite_Msg.SetActive(true);
        L_InviteID.text = id + " " + GameSceneManager.Instance.LanguageConvert(11);
        Invite_Msg.GetComponent<Animator>().Play("invite_complet", -1, 0);
    }

    /// <summary>
    /// Holds one seat's ID as saved when a game starts.
    /// </summary>
    public class cSaveStartPlayers
    {
        public string szID;
    }
}
