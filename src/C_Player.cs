/*
 * Holds one seat's player state and its UI at a card table. JoinPlayer copies the session user
 * info into fields and labels and picks a profile image. SetState and SetResult then update the
 * live, disconnect, card and line-result data each round, and for the local user SetResult also
 * writes the cards into C_Cardmanager. Init and ExitInit reset the seat, and Init creates the
 * fresh userJokbo that SetState writes into. The level-up and emoticon animations subscribe to
 * Spine events and unsubscribe when their closing event arrives.
 */
using UnityEngine;
using CS;
using System;
using System.Collections.Generic;
using CS_PacketType;

public class C_Player : MonoBehaviour
{

	/// <summary>
	/// Set in Awake; when there are several seats, each Awake overwrites it, so it refers to the
	/// last one woken.
	/// </summary>
	public static C_Player Instance;
	
	/// <summary>
	/// Seat 0 counts as the local player: only for it does SetResult copy the after-round money
	/// into gPTBuffer.stMyInfo.
	/// </summary>
	public int Table_Idx = 0;
	public UITexture T_ProfileImg;
	public UILabel Player_Money;

	/// <summary>
	/// False after ExitInit and true only once JoinPlayer has filled everything.
	/// </summary>
	public  bool isAvtive  = false;
	
	public string   UserId;
	public string   UserNick;
	public int      UserLevel;
	public long    UserMoney;
	public int      UserLike;
	public string   szFacebookID;
	public int      nSEX;
	public int UserTableIdx = 0;
	[HideInInspector]
	public int nLIVE;
	[HideInInspector]
	public int      nDIS;
	[HideInInspector]
	public int      nFinishCardMove;
	[HideInInspector]
	public bool     salahSusun;
	[HideInInspector]
	public stSESSIONUSERINFO  UserInfo;

	public UILabel L_Nick;
	public UILabel L_Level;
	public GameObject LogOut_Obj;


	public GameObject Exit_Edge_Obj;
	public GameObject Exit_Booking_Obj;


	[HideInInspector]
	public  CS.stCardAndJokbo userJokbo;	

	[HideInInspector]
	public long nRESULT;
	[HideInInspector]
	public long nGainJackPotMoney;
	[HideInInspector]
	public  long nBeforeMoney;
	[HideInInspector]
	public long nAfterMoney;
	[HideInInspector]
	public long nSpecialMoney;
	[HideInInspector]
	public List<CS.stLineResult> vtFrontLineResult= new List<CS.stLineResult>();
	[HideInInspector]
	public List<CS.stLineResult> vtMiddleLineResult = new List<CS.stLineResult>();
	[HideInInspector]
	public List<CS.stLineResult> vtBackLineResult = new List<CS.stLineResult>();
	[HideInInspector]
	public List<stUSERID> AllWinUsers = new List<stUSERID>();

	// 모바일 마크
	public GameObject Mobile_Obj;

	public Spine.Unity.SkeletonAnimation levelup_spine;
	void Awake()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public  void Init()
	{
		// Runs ExitInit first, so the flags and overlay objects are reset before the image and
		// result lists are cleared.
		ExitInit ();
		
		if( LogOut_Obj != null)
		{
			LogOut_Obj.SetActive (false);
		}
		// Default Img
		T_ProfileImg.mainTexture = null;
		if( T_ProfileImg.gameObject.GetComponent<LoadingProfileImage>() != null)
		{ 
			T_ProfileImg.gameObject.GetComponent<LoadingProfileImage>().Init();
		}
		
		UserInfo = null;
		userJokbo = null;
		UserInfo =new stSESSIONUSERINFO();
		userJokbo = new  CS.stCardAndJokbo();

		// SetResult assigns the result packet's own list objects to these fields, so these Clear
		// calls empty those same lists.
		vtFrontLineResult.Clear ();
		vtMiddleLineResult.Clear ();
		vtBackLineResult.Clear ();
		AllWinUsers.Clear ();
		

	}
	
	public  void ExitInit()
	{
		isAvtive = false;
		nLIVE = 0;
		nDIS = 0;
		nFinishCardMove =0;
		salahSusun = false;
		// These objects are used without null checks, so every one of them must be assigned.
		ChatBalloon.SetActive (false);
		Exit_Edge_Obj.SetActive(false);
		Exit_Booking_Obj.SetActive(false);
		levelup_spine.gameObject.SetActive(false);
	}

	public void EmoticonInit()
	{
		// Takes the first SkeletonAnimation under Obj_Emoticon as the emoticon player; an empty
		// array throws at index 0. It detaches EmoticonAni and sorts the player behind at -1.
		Spine.Unity.SkeletonAnimation [] CS_Spine_Array = Obj_Emoticon.GetComponentsInChildren<Spine.Unity.SkeletonAnimation> ();
		Spine_Emoticon = CS_Spine_Array [0];
		Spine_Emoticon.state.Event -=  EmoticonAni;
		Spine_Emoticon.gameObject.GetComponent<MeshRenderer> ().sortingOrder = -1;
	}

	public void JoinPlayer(stSESSIONUSERINFO info)
	{
		
		UserInfo = info;

		UserId    = UserInfo.stUserInfo.szID;
		UserNick  = info.stUserInfo.szNick;
		UserTableIdx = UserInfo.stUSER.nSERIAL;

		UserLevel = UserInfo.stUserInfo.nLV;
		UserMoney = UserInfo.stUserInfo.nMONEY;
		UserLike  = UserInfo.stUserInfo.nLIKE_CNT;
		szFacebookID = UserInfo.stUserInfo.szFacebookID;
		nSEX = UserInfo.stUserInfo.nSEX;
		// OS types 1 and 2 show the mobile mark; any other value hides it.
		if (UserInfo.stUserInfo.nOSType == 1 || UserInfo.stUserInfo.nOSType == 2) {
			Mobile_Obj.SetActive(true);
		} else {
			Mobile_Obj.SetActive(false);
		}


		L_Nick.text = UserNick ;  // 플레이어 정보 보드인경우
		L_Level.text = UserLevel.ToString();    // 플레이어 정보 보드인경우
		Player_Money.text	= Function.GetMoney(UserMoney);  // 플레이어 정보 보드인경우

		// The local user's image comes from FBManager, which calls SetProfileImg back by name on
		// this object. Other users follow the bot, default, then Facebook order.
		if (UserId == gPTBuffer.stMyInfo.szID) // 사용자는 프로필 이미지 갱신해주기
		{
			FBManager.Instance.getProfileImg(gameObject,"SetProfileImg");
		} else {
			// 봇인경우
			if (info.stUserInfo.isBot == 1) {
				if( T_ProfileImg.gameObject.GetComponent<LoadingProfileImage>() != null)
				{ 
					T_ProfileImg.gameObject.GetComponent<LoadingProfileImage>().GetBotProfileImg(info.stUserInfo.szNick,true);
				}
			}
			else if (string.IsNullOrEmpty (szFacebookID)) {
				if (nSEX == 1) {
					T_ProfileImg.mainTexture = FBManager.Instance.D_Male;
				} else {
					T_ProfileImg.mainTexture = FBManager.Instance.D_Female; 
				}
			} else {

				if( T_ProfileImg.gameObject.GetComponent<LoadingProfileImage>() != null)
				{ 
					T_ProfileImg.gameObject.GetComponent<LoadingProfileImage>().GetProfileImg(szFacebookID,true);
				}
			}
		}
		
		
		isAvtive = true;
	}
	
	public void SetProfileImg(Texture profile)
	{
		T_ProfileImg.mainTexture = profile;
	}
	 
	
	// 플레이어 상태 설정
	public void SetState(CS.stUSERSTATE state)
	{
		nLIVE =  state.nLIVE;


		nFinishCardMove = state.nFinishCardMove;
		userJokbo.vtCard = state.lUSERCARDINFO;

		// 이탈체크
		nDIS = state.nDIS;


		// The logout mark shows only for other players whose nDIS is 1. Nothing here hides it
		// again; only Init does.
		if ((state.stUSER.szID != gPTBuffer.stMyInfo.szID) && (nDIS == 1)) {
			LogOut_Obj.SetActive(true);
		}
	}

	// 라인 결과 설정
	public void SetResult(CS.stADVANCE_RESULT_INFO result)
	{
		vtFrontLineResult = result.vtFrontLineResult;
		vtMiddleLineResult = result.vtMiddleLineResult;
		vtBackLineResult = result.vtBackLineResult;

		nRESULT = result.nRESULT;

		nGainJackPotMoney = result.nGainJackPotMoney;

		nBeforeMoney = result.nBeforeMoney;
		nAfterMoney = result.nAfterMoney;
		nSpecialMoney = result.nSpecialMoney;
		if (Table_Idx == 0) {
			gPTBuffer.stMyInfo.nMONEY = result.nAfterMoney;
		}
		userJokbo = result.stMyCardAndJokbo;

		// salahSusun becomes true when any line's arrange flag is 0. For example, front 1, middle
		// 0, back 1 gives true.
		salahSusun = false;
		if (userJokbo.byIsFrontArrange == 0) 
		{
			salahSusun = true;
		} 
		if (userJokbo.byIsMiddleArrange == 0) 
		{
			salahSusun = true;
		}
		if (userJokbo.byIsBackArrange == 0) 
		{
			salahSusun = true;
		}

		if (UserId.Equals (gPTBuffer.stMyInfo.szID)) {

			// For each card i, MY_CARD_OBJ[i] gets the card number, the kind minus 1 as its type
			// (kind 3 becomes type 2), and i as its serial. MY_CARD_OBJ needs at least as many
			// entries as vtCard.
			for (int i = 0; i < userJokbo.vtCard.Count; i ++){
				
				C_Cardmanager.Instance.MY_CARD_OBJ[i].GetComponent<C_Card> ().cardNum = userJokbo.vtCard[i].nCARDNUM;
				
				C_Cardmanager.Instance.MY_CARD_OBJ[i].GetComponent<C_Card> ().cardType = userJokbo.vtCard[i].nCARDKIND-1;
				
				C_Cardmanager.Instance.MY_CARD_OBJ[i].GetComponent<C_Card> ().cardSerial = i;
			}
		

			C_Cardmanager.Instance.SetJokboState();
		}
		
		AllWinUsers = result.AllWinUsers;
					
	}
	
	
	
	// 레벨 올라가면 캐릭터에게 이펙트
	public void PlayLevelUpAni(stLevelup levelUp){

		levelup_spine.gameObject.SetActive (true);

		SOUND.Instance.play (SOUNDIDX.LvUP, false);

		levelup_spine.state.SetAnimation (0, "levelup_my", false);
		// Stays subscribed until LevelUpAniEnd sees the event "time" with Int 2, which also hides
		// the spine.
		levelup_spine.state.Event += LevelUpAniEnd;

		L_Level.text = levelUp.afterLevel.ToString ();
	}

	public void LevelUpAniEnd(Spine.AnimationState state,  int trackIndex, Spine.Event e){
		if (e.ToString () == "time") {
			if (e.Int == 2) {
				levelup_spine.state.Event -= LevelUpAniEnd;
				levelup_spine.gameObject.SetActive (false);
			}
		}
	}
	
	// 플레이어 상단 대기화면(특화, 일반) :: 프로필 출력
	public void ShowProfile()
	{
		// 카드 터치 이슈
		P_Emoticon_Capsa.Instance.OnClose();
 		C_GameMain.Instance.Close_Chatbox_Big();

		// Popup Show
		C_ProfileManager.Instance.ShowPopup (true);
		
		// User Profile Request
		ReqProfile (UserId);
	}

	/// <summary>
	/// Only sends the request for the given id; nothing in this class handles the reply.
	/// </summary>
	public void ReqProfile(string UserId){
		S_GETPROFILE packet = new S_GETPROFILE ();
		packet.id =  UserId;
		packet.send ();
	}
	
	
	#region it: 말풍선

	public GameObject ChatBalloon;
	public UILabel L_Chat;

	#endregion
	
	#region it: 이모티콘 효과 

	public Spine.Unity.SkeletonAnimation Spine_Emoticon;
	public GameObject Obj_Emoticon;
	
	public void PlayEmoticon(int idx) {
		Spine_Emoticon.state.Event +=  EmoticonAni;
		// Sorting order 30 brings the emoticon to the front while it plays. EmoticonAni sets it
		// back to -1 and calls UnlockEmoticon when the event "emoticon_1" carries Int 2.
		Spine_Emoticon.gameObject.GetComponent<MeshRenderer> ().sortingOrder = 30;
		
		// The animation name is the index plus "_my", so idx 3 plays "3_my".
		Spine_Emoticon.state.SetAnimation(0, idx + "_my", false);
	}
	
	public void EmoticonAni (Spine.AnimationState state, int trackIndex, Spine.Event e) {
		if (e.ToString () == "emoticon_1") {
			if (e.Int == 2) {
				Spine_Emoticon.state.Event -= EmoticonAni;
				Spine_Emoticon.gameObject.GetComponent<MeshRenderer> ().sortingOrder = -1;
				
				P_Emoticon_Capsa.Instance.UnlockEmoticon();
			}
		} 
	}
	
	#endregion
	
}
