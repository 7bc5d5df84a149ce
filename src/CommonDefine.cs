using UnityEngine;

/// <summary>
/// stUser and nUserCount are separate fields. Code reading the array should bound by nUserCount,
/// which need not equal stUser.Length. Copying the struct shares the same array object.
/// </summary>
public struct stALLUSER		//방의 인원
{
	public	stUSERINFO[]	stUser;		//회원정보
	public	int				nUserCount;	//회원수
	public	int				nTopLine;   //게임에서 방장
}

/// <summary>
/// The Away and Action time fields are floats, so they suit Unity time values in seconds.
/// </summary>
public struct stAWAY_STATE
{
	//휴식관련
	public	bool		bAwayCheck;			//방 체크
	public	bool		bIsAway;			//자리비움
	public	float		dwAwayAction;		//자리비움

										//게임 킵관련
	public	bool		bNoInput;			//입력없음
	public	bool		bActionDlg;			//액션중
	public	float		dwAction;			//액션 시간

	public	bool		bgame_KeyInput;			//조작무시
	public	bool		bgame_bSendExit	;		//게임끝날때 나가는지 체크
}
/// <summary>
/// This is a value type with about seventy fields. Every assignment or by-value parameter copies
/// all of them, and edits to a copy do not reach the stored instance. String fields are shared by
/// reference but are immutable.
/// </summary>
public struct stMYINFO
{
	public 	string			szId;							//아이디
	public	string			szTeam;
	public	string			szPwd;							//패스워드
	public	string			szComId;						//회사 아이디
	public	string			szIp;							//접속 아이피
	public	string			szIpTrick;						//접속아이피
	public	string			szName;							//네임
	public	string			szHostIp;						//호스트IP
	public	string			szChannelName;					//채널네임
	public	string			szHOME;
	public	Rect			rtId;
	public	Rect			rtNick;
	public	Rect			rtMoney;
	public	Rect			rtLevel;
	public	Rect			rtScore;
	public	Rect			rtAvt;

	public	int				nPort;							//포트
	public	int				nYear, nMon, nDay;				//년 월 일
	public	int				nShow;
	public	int				nUrlNum;						//URL 갯수
	public	int				nAwayState;						//자리비움상태
	public	int				nPlatinum;						//프리미엄 1달			
	public	int				nChannel;						//채널 구분번호
	public	int				nGameCnt;						//게임 플레이 횟수
	public	int				nGameWin;						//게임 승리 횟수
	public	int				nGameLose;						//게임 패배 횟수
	public	int				nSuperRoom;						//슈퍼룸
	public	int				nGamePoint;						//게임스코어
	public	int				nSex;							//성별
	public	int				nAge;							//나이
	public	int				nLevel;							//레벨	
	public	int				nDisconnect;					//나가지기능
	public	int				nHiMoney;						//로비 채팅 가정 큰머니
	public	int				nLoMoney;						//로비 채팅 가정 적은머니
	public	int				nCurUser;						//리스트 방정보 유저 카운팅
	public	int				nMaxUser;						//리스트 방정보 최대 카운팅
	public	int				nChLevel;							//고급 채팅
	public	int				nTeam;								//팀 번호
	public	int				nAutoBet;							//따당,하프
	public	int				nAutoMade;							//자동 메이드
	public	int				nChatColor;							//채팅창 글씨 색
	/// <summary>
	/// This is a 64-bit field, so money beyond the int range is kept here and not in the int fields
	/// above.
	/// </summary>
	public	long			n64Money;
	
	public	string			szAVB;
	//토글 값들
	public	bool			bStoryHide;							//사연 팝업
	public	bool			bIsProfile;							//프로필 설정
	public	bool			bDontShow;							//다시보지않기
	public	bool			bAutoShow;							//자동 공개 설정
	public	bool			bAdmin;								//관리자 토글
	public	bool			bViewMode;							//관전 토글	
	public	bool			bHost;								//방장
	public	bool			bKickOut;							//강퇴됨
	public	bool			bDisInvite;							//초대 거부
	public	bool			bDisGameMsg;						//게임내 쪽지 거부
	public	bool			bDisAllMsg;							//전체에서 쪽지 거부
	public	bool			bFullScreen;						//전체 화면 여부
	public	bool			bSound;								//사운드 출력 여부
	public	bool			bVoice;								//음성 출력 여부
	public	int				nVoiceNum;							//음성 출력 선택
	public	int				nKeyType;							//대전 키조작 설정 타입	
	public	int				nCharacterNum;						//대전 캐릭터 선택	
}


public struct stDownload
{
	public	int			nIdx;
	public	string		strURL;
}

public struct stCol
{
	public string szContent;
	public string szImg;
}

public struct stImgSet
{
	public string szImg;
	public Rect   rtRect;
};

public struct stTextSet
{
	public	string szText;
	public	string szFont;
	public	Rect   rtRect;
};

public struct stTextureSet
{
	public	Texture tTex;
	public	Rect	rtRect;
};
