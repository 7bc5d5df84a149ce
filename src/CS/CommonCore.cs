using System;
using System.Xml;
using UnityEngine;
using Random = UnityEngine.Random;

// 공통 팝업 타입
public enum COMMON_POPUP
{
	/// <summary>
	/// COMMON_POPUP_MAX is not a popup. Members start at 0 with no gaps, so it equals the number of
	/// popup kinds (10) and can size arrays indexed by this enum. New kinds go above it.
	/// </summary>
	WEB_SERVER_ERROE,
	NET_RECONNEC,
	NOTICE,
	FB_LOGIN_ERROR,
	RETURN_MESSAGE,
	SHOP_NORMAL_ITEM,
	FACEBOOK_ACCOUNT,
	LOGIN_OUT,
	EXIT,
	UPDATE,
	COMMON_POPUP_MAX
}

// Web Url
public enum WEBURL
{
	REQ_LOGIN_IP,
	REQ_LOGIN_PORT,
	REQ_IAB_CONFIRM,
}

// 화면 상태 값
public enum SCENE_LEVEL
{
	LOGO,
	SERVER_SET,
	LOGIN,
	MAINHOME,
	GAME,
	C_GAME,
	/// <summary>
	/// SCENE_MAX counts the scenes (6) because members run from 0 with no gaps. Reordering members
	/// changes every scene's numeric value.
	/// </summary>
	SCENE_MAX
}

// Store payment type
public enum PG_TYPE
{
	/// <summary>
	/// Numbering starts at 1, so a default-initialised PG_TYPE (0) matches no named store.
	/// </summary>
	PLAYSTORE = 1,
	APPSTORE = 2,
	UNIPIN = 3,
	MOL = 4,
	CODA = 5,
	MOGPLAY  = 6,
}

// Player info
public struct PYINFO
{
	public bool isPlaying;
	public BET lastBet;
	public int nSerial;
	public bool bAllin;
	public long turnStartMoney;
	public long curMoney;
	public long betMoney;
	public long curBetMoney;
	public long raceMoney;
	public int raceCount;
}

// 판단코드
public enum MSG_TYPE
{
	NULL		= 0x00,
	QUIT		= 0x01,
	LOGIN		= 0x02,
	WEB			= 0x03
}

public enum WEB_STATE
{
	WEB_NONE,
	WEB_REGISTER,
	WEB_FACEBOOK
}

#region Interface
public interface IReuseCellData
{
	int Index { get; set; }
}

public interface ISerializableObject
{
	void @set(ByteBuffer[] bBuffer);
	void @get(ByteBuffer bBuffer);
}
#endregion

#region OtherDefine
/// <summary>
/// Unlisted members take the previous value plus one. For example, R_CONNECTREQUESTERROR is 3004,
/// R_ROOMLIST 3008, R_GAMEUSERLIST 3503 and R_RESULT 3542. Inserting a member without an explicit
/// value renumbers every implicit code after it.
/// </summary>
public enum PK : int							//패킷 형식
{
	/// <summary>
	/// Most requests sit one below their reply. S_CONNECTREQUEST 3002 answers to R_CONNECTREQUEST
	/// 3003, and S_PING 3006 to R_PING 3007.
	/// </summary>
	R_CONNECTED			= 3001,				//S_CONNECTREQUEST에 대한 응답으로 연결여부를 확인 할 수 있다.
	R_CONNECTREQUEST	= 3003,				//S_CONNECTREQUEST에 대한 응답으로 연결여부를 확인 할 수 있다.
	R_CONNECTREQUESTERROR	,				//S_CONNECTREQUEST에 대한 응답으로 연결여부를 확인 할 수 있다.
	R_PING					=3007,			//S_PING 대한 응답
	R_ROOMLIST				,				//게임 리스트 결과
	R_ADDROOMLIST			,				//게임 리스트 추가
	R_ROOMCREATEERROR		=3011,			//방 생성 실패 했을때..
	R_ROOMONEINSERT			,				//방만들기 성공
	R_ROOMONEDELETE			,				//방 삭제 
	R_ROOMMOD				,				//룸정보 변경
	R_ROOMINVITE			,				//방에 초대
	R_USERINFOREQUEST		=3017,			//요청 할때 ..
	R_USERINFOREQUESTERROR	,				//상대방 정보 리턴 값 없을때 오류
	R_USERINFOMOD			=3020,			//정보 요청의 결과
	R_ANTE					=3022,			//앤티 날라온경우
	R_MSGPOPUP				,				//메세지 팦업
	R_UPDATE				,				//버젼이 다른 회원				
	R_GOTO_INFO				,				//통합회원의 특정 게임으로 직행시
	R_GOTO_LOBBY			=3027,			//통합회원의 특정 로비로 직행시
	R_INTOSESSIONOK			=3502,			//세션에 들어온 후 기본정보를 얻어 오는 패킷
	R_GAMEUSERLIST			,				//세션에 들어온 후 유저 정보를 업데이트 하는 패킷
	R_INTOSESSIONERROR		,				//세션 들어오기 실패
	R_OTHERPLAYERJOINED		,				//세션에 유저가 입장했음을 알리는 패킷
	R_OTHERPLAYERLEFT		,				//세선에 유저가 퇴장했음을 알리는 패킷
	R_OUTTOSESSIONERROR		=3508,			//게임에서 게임 전체 대기실로 나가기 실패
	R_SESSIONINVITEREQUEST	=3510,			//게임내에서 타인 초대
	R_SESSIONINVITEERROR	=3512,			//게임내 초대 실패
	R_SESSIONGAMEDATA		=3514,			//게임내에 데이터 오는 패킷
	R_SESSIONALLMESSAGE		,				//게임내 전체 메세지
	R_PLAYERINFOMOD			,				//게임내에서 개인 정보 변경
	R_CURRENTJACKPOTPOINT	,				//잭팟 결과 리턴
	R_SESSIONCHATMSG		=3521,			//게임내 채팅
	R_GAMESTART				=3523,			//배팅 시작
	R_GAMESTARTERROR		,				//배팅 시작 에러 체크
	R_BATTINGSTART			,				//모두에 배팅 시작 확인
	R_USERGAMESTATE			,				//유저상태
	R_USERBATTING			=3528,			//유저배팅
	R_CARDCHANGE			=3530,			//카드 받았어요
	R_CARDCHANGEPASS		=3532,			//카드패스
	R_CARDJOKBO				,				//족보확인
	R_CARDOPEN				=3535,			//오픈
	/// <summary>
	/// From here R_CURRENTSUN through R_JACKPOTOPEN count up from 3537, reaching 3545. R_MOVEROOM
	/// is then pinned at 3547.
	/// </summary>
	R_GAMESYNC				=3537,			//게임동기화
	R_CURRENTSUN			,				//현재 선유저
	R_CURRENTBET			,				//현재 배팅유저
	R_CURRENTCHANGE			,				//체인지유저
	R_CURRENTISOPEN			,				//오픈한유저
	R_RESULT				,				//결과
	R_EXIT					,				//회원퇴장
	R_EXITBOOTKING			,				//강제퇴장시킴

	R_JACKPOTOPEN			,				//잭팟
	R_MOVEROOM				=3547,			//방이동
	R_EMOTICONSEND			=3549,			//이모티콘전송
	R_EXITFLAG				,				//강제종료
	R_STARTDELAY			,				//딜레이시작(회원별)

	R_WARNING_MSG			=3553,			// 부방장 임명후 경고 메시지
	R_CHEAT_ERROR			=3555,
	R_ACTIVECONSEND			=3557,

	S_CONNECTREQUEST		=3002,			//처음 서버에 접속했을때 서버와 통신이 가능 한지 확인 할 수 있다.
	S_DISCONNECTED			=3005,			//강제 종료
	S_PING					=3006,			//접속유지
	S_ROOMCREATE			=3010,			//방생성
	S_USERINFOREQUEST		=3016,			//다른 유저의 정보를 얻을때 사용
	S_USERINFOREFRESH		=3019,			//변경된 정보 다시 재요청
	S_INVITESETUP			=3021,			//초대기능 셋업
	S_INTOSESSION			=3501,			//게임에 들어 올 때 
	S_OUTTOSESSION			=3507,			//세션에서 나감
	S_SESSIONINVITEREQUEST	=3509,			//해당 아이디 유저에게 초대 요청을 보냄
	S_SESSIONINVITE			=3511,			//게임 복귀
	S_SESSIONGAMEDATA		=3513,			//게임 내 데이터 요청
	S_SESSIONCHATMSG		=3520,			//게임내 채팅 보내기
	S_GAMESTART				=3522,			//게임 시작한다고 서버에 요청
	S_USERBATTING			=3527,			//배팅
	S_CARDCHANGE			=3529,			//카드받기
	S_CARDCHANGEPASS		=3531,			//카드패스
	S_CARDOPEN				=3534,			//손패확인
	S_GAMESYNC				=3536,			//게임동기화
	S_MOVEROOM				=3546,			//방이동
	S_EMOTICONSEND			=3548,			//이모티콘전송
	S_WARNING_KICKOUT		=3552,			//경고누적 강퇴된 전체사용자에게 전송

	S_CHEAT					=3554,
	S_REFRESH_ROOMLIST		=3026,			//게임서버에서 리스트 요청이 왔을 때 전체 리프레쉬 해당 보냄
	S_ACTIVECONSEND			=3556,

	/// <summary>
	/// PACKET_MAX follows S_ACTIVECONSEND (3556), so it takes 3557, the same value as
	/// R_ACTIVECONSEND. It is not a count of codes. Two equal constants cannot both be case labels
	/// in one switch.
	/// </summary>
	PACKET_MAX
}
#endregion

#region Protocol CallBack Event Delegate
/// <summary>
/// Handlers registered for codes that carry a payload get the parsed packet. ProtocolEventCall
/// suits codes with no body.
/// </summary>
public delegate void ProtocolEventCallWithPacket( S_Process.Packet packet );
public delegate void ProtocolEventCall();
#endregion

#region Define
public enum eUpdateState                            //업데이트 상태
{
	None,                                           //업데이트 사용 안함
	Update,                                         //업데이트 사용 함
}
public enum eBundleDownLocation
{
	NonUseBundleDown,                               //번들 다운 쓰지 않고 리소스 폴더 액세스
	UseBundleFolderDown,                            //번들폴더에서 다운해서 액세스
	UseBundleNetDown,
	NonSet,											//아직 정하지 않음
}

public enum eBundleDownState
{
	None,                                           //None
	Start,                                          //번들 다운로드 Start
	DownLoading,                                    //번들 다운로드 DownLoading
	Complete,                                       //번들 다운로드 Complete
	Fail,                                           //번들 다운로드 Fail
	TimeOut,                                        //타임 아웃
}

public enum eBundleFolderType
{
	None,                                           //None
	Xml,                                            //Xml 폴더
	UI,                                             //UI 폴더
	Effect,                                         //Effect 폴더
	Sound,                                          //Sound 폴더
}

public enum eBundleSceneType
{
	None,                                           //None
	CommonInfo,                                     //로그인 씬  
	Max,                                            //최대
}

public enum MAIN_TYPE
{
	MAIN		= 0,
	LOBBY
}

public enum ProcessType
{
	MainHome	= 0,
	GameLobby
}
#endregion

#region Popup
public enum POPUP							//디자인 상 팝업 사용하는 창
{
	PROFILE_BOX		= 0,			// 프로필 창
	GIFT_BOX		,				// 선물	
	MSG_BOX			,				// 쪽지
	FRIENDS_BOX		,				// 친구 대기실
	OPTION_BOX		,				// 옵션 창 (options)
	POPUP_MAX
}

public enum QA_ACK
{
	YES			= 0,
	NO			,
	OK			,
	END
}
#endregion

#region Localization
/// <summary>
/// Indices start at 0 with no explicit gaps, so T_MAX equals the number of UI text entries.
/// Inserting a member shifts the index of every entry after it.
/// </summary>
public enum LTEXTUIIDX
{
	OPTION_ROOM_MONEY	= 0,
	OPTION_ROOM_USER_COUNT,
	OPTION_ROOM_MISSION,
	OPTION_ALL,
	B_T_OK,
	B_T_CANCEL,
	B_T_YES,
	B_T_NO,
	B_T_JOIN,
	B_T_REGIST,
	B_T_FIND_PASSWORD,
	B_T_CENTER,
	B_T_OPTION,
	B_T_INVITE_OK,
	B_T_INVITE_NO,
	T_NOITCE,
	B_T_RETRY,
	B_T_EXIT,
										//먼저 로그인 팦업
	T_GAMENAME_B0,
	T_GAMENAME_M0,
	T_GAMENAME_P0,
	D_T_GUDIE,
	D_T_ID,
	D_T_ID_GUDIE,
	D_T_MAIL,
	D_T_NICK,
	D_T_NICK_GUDIE,
	D_T_PASSWORD,
	D_T_PASSWORD_GUDIE,
	D_T_PASSWORD_CHECK,
	D_T_PASSWORD_CHECK_GUDIE,
	D_T_SEX,

	D_T_CONGRATULATION,				//상황 팦업
	D_T_WARNING,					//상황 팦업

	T_NICK_NIM,						//닉네임

	B_T_CHARGE,						//충전소	
	D_T_UPDATE,						//업데이트
	D_T_ERROR,						//오류

	D_T_INVITE_TITLE,				//초대할 방정보 보여주기
	D_T_ROOMNO,
	D_T_ROOMNAME,
	D_T_ROOMMONEY,
	B_T_MAKEROOM,					//방만들기 생성버튼
	B_T_IN_MONEY,					//머니체우기
	B_T_OUT_MONEY,					//머니빼기
	D_T_NORMAL,						//일반선물함에서 사용

	T_MAX	
}

/// <summary>
/// Like LTEXTUIIDX, T_MAX here is the entry count. The MAKEROOM_TITLE_0 to _15 members are
/// consecutive, so a title can be reached as MAKEROOM_TITLE_0 plus an offset from 0 to 15.
/// </summary>
public enum LTEXTMSGIDX
{
	ERR_INPUT_ID		= 0,
	ERR_INPUT_EMAIL,
	ERR_INPUT_PASSWORD,
	ERR_INPUT_PWDCONFIRM,
	ERR_INPUT_NICK,
	ENTER_PASSWORD,
	PASSWORD_WRONG,
	KICKOUTBYINPUT,
	ERR_INPUT_ALL,
	ERR_CHOICE_SEX,
	REFILL_LEFT_COUNT,
	REFILL_EMPTY,					// 선물 다받았음.
	FREE_CHARGE_MSG1,				// 무료칩 받아가라는 메세지
	FREE_CHARGE_MSG2,				// 무료칩 쿠폰 메세지.
	FREE_CHARGE_CONDITION,			// 무료칩 수령 조건
	BUY_CHARGE_MSG,
	RETRY_CONNECT,
	DISCONNECT,
	MAKEROOM_TITLE_0,
	MAKEROOM_TITLE_1,
	MAKEROOM_TITLE_2,
	MAKEROOM_TITLE_3,
	MAKEROOM_TITLE_4,
	MAKEROOM_TITLE_5,
	MAKEROOM_TITLE_6,
	MAKEROOM_TITLE_7,
	MAKEROOM_TITLE_8,
	MAKEROOM_TITLE_9,
	MAKEROOM_TITLE_10,
	MAKEROOM_TITLE_11,
	MAKEROOM_TITLE_12,
	MAKEROOM_TITLE_13,
	MAKEROOM_TITLE_14,
	MAKEROOM_TITLE_15,
	EXIT_MSG1,
	EXIT_MSG2,
	EXIT_MSG3,
	ALLIN_MSG,
	DISCONNECT_GAME,
	STORE_MSG1,
	STORE_MSG2,
	STORE_MSG3,
	STORE_MSG4,
	STORE_MSG5,
	ERR_READY,

	IAP_NOT_READY_IAP,
	IAP_NO_PRODUCT,

	T_MAX

}
#endregion

#region Configs
/// <summary>
/// Values are 1 and 2, so 0, the default for an unset int or enum, is neither gender.
/// </summary>
public enum Gender
{
	Male		= 1,
	Famale		= 2
}
#endregion

#region 카드게임
// 프리카 텍스트 인덱스 -->카드게임
public enum GTEXTIDX
{
	T_W_ROOMNO		= 0,
	T_ERROR		,
	T_WAIT_CONNECT	,
	T_MISSION		,
						//게임 공통 -- 진동 추가.
	T_VIBRATION	,
	T_NOTICE		,
	T_B_START		,
	T_B_DIE		,
	T_B_CHECK		,				// 체크
	T_B_CALL		,				// 콜
	T_B_BET		,				// 베팅
	T_B_HALF		,				// 하프
	T_B_DOUBLE		,				// 따당
	T_CHOICE_CARD	,				// 고른 카드:
	T_B_CANCEL		,				// 채팅창 닫기
	T_B_OK			,				// 확인
	T_B_YES		,				// Yes		
	T_B_NO			,				// No
	T_B_INVITE		,				// 초대스
	T_D_INVITE		,				// 초대
	T_D_ID			,				// 아이디
	T_D_MONEY		,				// 머니
	T_D_DISCONNECT	,				// countDown
	MSG_DISCONNECT	,
	T_W_MAN		,				// D_prof_male
	T_W_WOMAN		,				// D_prof_female
	T_W_WIN		,				// 승리
	T_W_LOSE		,				// 패배				
	T_W_RoomNUM	,				// 프로필 방번호
	T_MAX
}
// 프리카 게임 스텝 인덱스
public enum GSTEP
{
	IS_STOP						=0,					// 랜덤플레이어
	IS_DIVIDE,											// Divide
	IS_FIRST_BET_WAIT,									// 첫번째 배팅 기다림
	IS_FIRST_BET,										// 첫번째 배팅				
	IS_FIRST_BET_END,									// 첫번째배팅 끝
	IS_MORNING_CHANGE_WAIT,								// 아침 체인지 기다림
	IS_MORNING_CHANGE,									// 아침 체인지
	IS_MORNING_CHANGE_END,								// 아침 체인지 끝
	IS_MORNING_BET_WAIT,								// 아침 배팅 기다림
	IS_MORNING_BET,										// 아침 배팅
	IS_MORNING_BET_END,									// 아침 배팅 끝
	IS_NOON_CHANGE_WAIT,								// 점심 체인지 기다림
	IS_NOON_CHANGE,										// 점심 체인지							
	IS_NOON_CHANGE_END,									// 점심 체인지 끝
	IS_NOON_BET_WAIT,									// 점심 배팅 기다림 
	IS_NOON_BET,										// 점심 배팅
	IS_NOON_BET_END,									// 점심 배팅 끝
	IS_EVENING_CHANGE_WAIT,								// 저녁 체인지 기다림
	IS_EVENING_CHANGE,									// 저녁 체인지
	IS_EVENING_CHANGE_END,								// 저녁 체인지 끝
	IS_EVENING_BET_WAIT,								// 저녁 배팅 기다림 
	IS_EVENING_BET,										// 저녁 배팅 
	IS_EVENING_BET_END,									// 저녁 배팅 끝
	IS_CARD_OPEN_WAIT,									// 카드 오픈 기다림
	IS_CARD_OPEN,										// 카드 오픈
	IS_CARD_AUTO_OPEN,									// 카드 오픈AUTO
	IS_CARD_OPEN_END,									// 카드 오픈 끝
	IS_RESULT_WAIT,										// 결과 기다림
	IS_RESULT,											// 결과
	IS_CHANGE_WAIT,										// 체인지 기다림
	IS_CHANGE,											// 체인지
	IS_STOP_WAIT,										// 정지 기다림
	STEP_MAX
};

// 족보
public enum JOKBO
{
	_EMPTY		= 0,
	NOJOKBO		= _EMPTY,	// no rank received yet
	_TOP,
	_TWOBASE,
	_BASE_K,
	SANGDO		= _BASE_K,	// K base and up: gold label
	_BASE_Q,
	_BASE_J,
	_BASE_10,
	_BASE_9,
	_BASE_8,
	_BASE_7,
	_BASE_6,
	_BASE_5,
	_BASE_4,
	_BASE_3,
	_MADE_K,
	MANHE		= _MADE_K,	// made hands: made effect
	_MADE_Q,
	_MADE_J,
	_MADE_10,
	_MADE_9,
	_MADE_8,
	_MADE_7,
	_MADE_6,
	_MADE_5,
	_MADE_TH,
	_MADE_SE,
	_MADE_G,
	_JOKBO_MAX
}

// 최고 족보
internal enum MAX_JOKBO
{
	_NONE		= 0,
	_TOP,
	_ONEPAIR,
	_TWOPAIR,
	_TRIPLE,
	_STRAIGHT,
	_FLUSH,
	_FULLHOUSE,
	_POKER,
	_NORMAL_SF,
	_ROYAL_SF,
	_THREE_FLUSH,
	_THREE_STRAIGHT,
	_SIX_PAIR,
	_DRAGON,
	_GOLD_DRAGON
}
#endregion

#region CS
namespace CS
{
	/// <summary>
	/// This is a separate code table in namespace CS, mostly the outer PK values plus 2000. For
	/// example, S_PING is 5006 here against 3006. Implicit members follow the same plus-one rule:
	/// R_GAMEUSERLIST is 5503 and R_EXIT 5542.
	/// </summary>
	public enum PK : int							//패킷 형식
	{
		R_INTOSESSIONOK		= 5502,				//세션에 들어온 후 기본정보를 얻어 오는 패킷
		R_GAMEUSERLIST	,							//세션에 들어온 후 유저 정보를 업데이트 하는 패킷
		R_INTOSESSIONERROR,							//세션 들어오기 실패
		R_OTHERPLAYERJOINED,						//세션에 유저가 입장했음을 알리는 패킷
		R_OTHERPLAYERLEFT,							//세선에 유저가 퇴장했음을 알리는 패킷
		R_OUTTOSESSIONERROR	= 5508,					//게임에서 게임 전체 대기실로 나가기 실패
		R_SESSIONINVITEREQUEST=5510,				//게임내에서 타인 초대
		R_SESSIONINVITEERROR= 5512,					//게임내 초대 실패
		R_SESSIONGAMEDATA		= 5514,				//게임내에 데이터 오는 패킷
		R_SESSIONALLMESSAGE	,						//게임내 전체 메세지
		R_PLAYERINFOMOD		,						//게임내에서 개인 정보 변경
		R_CURRENTJACKPOTPOINT,						//잭팟 결과 리턴
		R_SESSIONCHATMSG = 5521,					//게임내 채팅
		/// <summary>
		/// Unlike the outer table, game start and its error are 5526 and 5527. They are not 2000
		/// above 3523 and 3524.
		/// </summary>
		R_GAMESTART		=5526,						//배팅 시작
		R_GAMESTARTERROR,							//배팅 시작 에러 체크
		R_BATTINGSTART		=5530,					//모두에 배팅 시작 확인
		R_CARDREQUEST		=5532,					//카드 받았어요
		R_USERGAMESTATE		,						//유저상태
		R_GAMESYNC			=5537,					//게임동기화
		R_RESULT			=5541,					//결과
		R_EXIT				,						//회원퇴장
		R_EXITBOOTKING		,						//강제퇴장시킴
		R_JACKPOTOPEN		,						//잭팟
		R_MOVEROOM			=5546,					//방이동
		R_EMOTICONSEND		=5548,					//이모티콘전송
		R_EXITFLAG			,						//강제종료
		R_STARTDELAY			,					//딜레이시작(회원별)
		R_WARNING_MSG		=5552	,				// 부방장 임명후 경고 메시지
		R_CONNECTED			= 5001,
		R_CONNECTREQUEST	= 5003,					//처음 서버에 접속했을때 서버와 통신이 가능 한지 확인 할 수 있다.
		R_CONNECTREQUESTERROR,						//처음 서버에 접속했을때 서버와 통신이 가능 한지 확인 할 수 있다.
		R_PING				= 5007,
		R_ROOMLIST			,						//게임 리스트 결과
		R_ADDROOMLIST		,						//게임 리스트 추가
		R_ROOMCREATEERROR	= 5011,					//방 생성 실패 했을때..
		R_ROOMONEINSERT		,						//방만들기 성공
		R_ROOMONEDELETE		,						//방 삭제 
		R_ROOMMOD			,						//룸정보 변경
		R_ROOMINVITE		,						//방에 초대
		R_USERINFOREQUEST	= 5017,					//요청 할때 ..
		R_USERINFOREQUESTERROR,						//상대방 정보 리턴 값 없을때 오류
		R_USERINFOMOD		= 5020,					//정보 요청의 결과
		R_ANTE				= 5022,					//앤티 날라온경우
		R_MSGPOPUP			,						//메세지 팦업
		R_UPDATE			,						//버젼이 다른 회원
		R_GOTO_INFO			,						//통합회원의 특정 게임으로 직행시
		R_GOTO_LOBBY		= 5027,					//통합회원의 특정 로비로 직행시

		R_CHEAT_ERROR		=5554,
		R_CARDS_STATE		=5556,
		R_ACTIVECONSEND		=5558,
		S_INTOSESSION		= 5501,
		S_OUTTOSESSION		= 5507,					//세션에서 나감
		S_SESSIONINVITEREQUEST=5509,				//해당 아이디 유저에게 초대 요청을 보냄
		S_SESSIONINVITE		=5511,					//게임 복귀
		S_SESSIONGAMEDATA		= 5513,				//게임 내 데이터 요청
		S_SESSIONCHATMSG		= 5520,				//게임내 채팅 보내기
		S_GAMESTART			=5525,					// 게임 시작 요청
		S_CARDREQUEST		=5531,					//카드받기
		S_GAMESYNC			=5536,					//게임 동기화
		S_GAMEEND			=5538,					//게임 종료 요청
		S_MOVEROOM			=5545,					//방이동
		S_EMOTICONSEND		=5547,					//이모티콘전송
		S_WARNING_KICKOUT	=5551,					//경고누적 강퇴된 전체사용자에게 전송

		S_CONNECTREQUEST 	= 5002,					//처음 서버에 접속했을때 서버와 통신이 가능 한지 확인 할 수 있다.
		S_DISCONNECTED		= 5005,					//강제 종료
		S_PING				= 5006,					//접속유지
		S_ROOMCREATE		= 5010,					//방생성
		S_USERINFOREQUEST	= 5016,					//다른 유저의 정보를 얻을때 사용
		S_USERINFOREFRESH	= 5019,					//변경된 정보 다시 재요청
		S_INVITESETUP		= 5021,					//초대기능 셋업

		S_REFRESH_ROOMLIST	=5026,					//게임서버에서 리스트 요청이 왔을 때 전체 리프레쉬 해당 보냄
		S_CHEAT				=5553,
		S_CARDMOVE			=5555,
		S_ACTIVECONSEND		=5557,
		/// <summary>
		/// PACKET_MAX follows S_ACTIVECONSEND (5557), so it equals R_ACTIVECONSEND at 5558. It is
		/// not a count.
		/// </summary>
		PACKET_MAX
	}
}
#endregion

#region Option
//config info
public enum CONFIGIDX
{
	LOGIN_ID		= 0,
	LOGIN_PASS		,
	LOGIN_KIND		,					//로그인 종류
	OPTION_VOLUME	,					//음량
	BLOCK_ROOM_INVITE	,				//초대채팅차단
	BLOCK_FRIEND_REQ	,
	BLOCK_ALLMSG		,				//전체 메세지 차단
	LANGUAGE			,				//언어
	FULLSCREEN		,					//전체 화면
	SOUND			,					//소리
	OPTION_VIB			,				//바이브레이션
	BACK_SOUND			,				//백그라운드 자동 켜짐 off
	INTTYPE_MAX		,					//INT형 정보 끝
	LAST_TRANSACTIONID	,				//마지막 IAB 처리 트랙잭션 아이디
	PHONEBOOK_DATA	,					//휴대폰 연락처
	NICKNAME		,					//닉네임
	C_MAX				
}
#endregion

#region Dradarex - IAP System

/// <summary>
/// Each step names the result currently awaited. NONE, at 0, is the default when no purchase is in
/// progress.
/// </summary>
public enum IAP_STEP
{
	NONE,
	IAP_PRODUCT_DATA_WAIT,
	IAP_PURCHASE_RESULT_WAIT,
	IAP_SAND_RECEIPT_VALID_WAIT,			//  자사 영수증 검증 서버 결과
	IAP_REAL_RECEIPT_VALID_WAIT,			//  자사 영수증 검증 서버 결과
	EVTANIA_RECEIPT_VALID_WAIT,				//  인앱 영수증 결과
	PENDING_TRANSACTION_CHECK,
}
#endregion

#region Dradarex - Android Billing System
/// <summary>
/// EVTANIA_RECEIPT_VALID_WAIT also exists in IAP_STEP, but each enum is its own type. Their values
/// (5 there, 6 here) do not match.
/// </summary>
public enum IAB_STEP
{
	NONE,
	IAB_INIT_WAIT,
	IAB_QUERY_INVENTORY_WAIT,
	IAB_PENDING_BILLING_CHECK,
	IAB_PURCHASE_RESULT_WAIT,
	IAB_CONSUME_RESULT_WAIT,
	EVTANIA_RECEIPT_VALID_WAIT,
}

public enum CONFIRM_TYPE
{
	BUY,
	IAP,
	IAB,
	RETRY,
}

#endregion

#region SoundIndex Information

/// <summary>
/// Voice clips come in adjacent _En_/_Id_ pairs, so the second clip of a pair is always one above
/// the first. S_CNT is the total number of sound indices, because numbering starts at 0 with no
/// gaps.
/// </summary>
public enum SOUNDIDX
{
	BGM_Main		= 0,
	Alarm,
	Attach,
	AttachRanker,
	Bankrupt,
	CardMove,
	CardOpen,
	Cheer,
	ChipMove,
	Coin1,
	Coin2,
	InstantFind,
	InstantWin,
	Knock,
	LOSE,
	LvUP,
	MadeOver,
	MadeUnder,
	MyTurn,
	ROUND,
	START,
	Touch,
	Win,
	AllIn_En_M1,
	AllIn_Id_M1,
	Back_En_M1,
	Back_Id_M1,
	Base_En_M1,
	Base_Id_M1,
	Blind_En_M1,
	Blind_Id_M1,
	Call_En_M1,
	Call_Id_M1,
	CapsaSusun_En_M1,
	CapsaSusun_Id_M1,
	Check_En_M1,
	Check_Id_M1,
	CI_En_M1,
	CI_Id_M1,
	Cut_En_M1,
	Cut_Id_M1,
	Dragon_En_M1,
	Dragon_Id_M1,
	Eight_En_M1,
	Eight_Id_M1,
	Five_En_M1,
	Five_Id_M1,
	Flush_En_M1,
	Flush_Id_M1,
	Fold_En_M1,
	Fold_Id_M1,
	Four_En_M1,
	Four_Id_M1,
	FOURCut_En_M1,
	FOURCut_Id_M1,
	FourofaKind_En_M1,
	FourofaKind_Id_M1,
	Front_En_M1,
	Front_Id_M1,
	FullPot_En_M1,
	FullPot_Id_M1,
	FullHouse_En_M1,
	FullHouse_Id_M1,
	GameStart_En_M1,
	GameStart_Id_M1,
	GoldDragon_En_M1,
	GoldDragon_Id_M1,
	Golf_En_M1,
	Golf_Id_M1,
	GoodLuck_En_M1,
	GoodLuck_Id_M1,
	HalfPot_En_M1,
	HalfPot_Id_M1,
	Hello_En_M1,
	Hello_Id_M1,
	HGT_En_M1,
	HGT_Id_M1,
	Hi_En_M1,
	Hi_Id_M1,
	HighCard_En_M1,
	HighCard_Id_M1,
	J_En_M1,
	J_Id_M1,
	K_En_M1,
	K_Id_M1,
	LiarPoker_En_M1,
	LiarPoker_Id_M1,
	Made_En_M1,
	Made_Id_M1,
	Middle_En_M1,
	Middle_Id_M1,
	Nine_En_M1,
	Nine_Id_M1,
	One_En_M1,
	One_Id_M1,
	ONECut_En_M1,
	ONECut_Id_M1,
	Pair_En_M1,
	Pair_Id_M1,
	Pass_En_M1,
	Pass_Id_M1,
	PerfectWin_En_M1,
	PerfectWin_Id_M1,
	Q_En_M1,
	Q_Id_M1,
	Round_En_M1,
	Round_Id_M1,
	RoundONE_En_M1,
	RoundONE_Id_M1,
	RoundTHREE_En_M1,
	RoundTHREE_Id_M1,
	RoundTWO_En_M1,
	RoundTWO_Id_M1,
	Royalstraightflush_En_M1,
	Royalstraightflush_Id_M1,
	Second_En_M1,
	Second_Id_M1,
	Seven_En_M1,
	Seven_Id_M1,
	Six_En_M1,
	Six_Id_M1,
	SixPairs_En_M1,
	SixPairs_Id_M1,
	Straight_En_M1,
	Straight_Id_M1,
	StraightFlush_En_M1,
	StraightFlush_Id_M1,
	Ten_En_M1,
	Ten_Id_M1,
	Third_En_M1,
	Third_Id_M1,
	Three_En_M1,
	Three_Id_M1,
	THREECut_En_M1,
	THREECut_Id_M1,
	Threeflush_En_M1,
	Threeflush_Id_M1,
	ThreeofaKind_En_M1,
	ThreeofaKind_Id_M1,
	Threestraight_En_M1,
	Threestraight_Id_M1,
	TimeOut_En_M1,
	TimeOut_Id_M1,
	Top_En_M1,
	Top_Id_M1,
	Two_En_M1,
	Two_Id_M1,
	TwoBase_En_M1,
	TwoBase_Id_M1,
	TWOCut_En_M1,
	TWOCut_Id_M1,
	Twopair_En_M1,
	Twopair_Id_M1,
	S_CNT,
	InstantWin_Human,					// voice without a clip in the table, see SOUND.play(SOUNDIDX, SOUNDIDX, bool)
};
#endregion

#region Out type

/// <summary>
/// LOGOUT is 0 and QUIT is 1. Default-initialised values therefore mean LOGOUT.
/// </summary>
public enum OUT_TYPE
{
	LOGOUT = 0,
	QUIT
};

#endregion
