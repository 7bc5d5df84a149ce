/*
 * Drives a profile popup: a server profile reply fills in the nickname, level, chips and picture,
 * the friend and like controls, a paged grid of activecon items, and a records tab with play
 * counts, best hands and win rates. RecvProfile is the entry point and calls LanguageChange,
 * UpdateInfo, ItemCollider and TabHistory in turn. It also stores the viewed user's id in userId,
 * which the friend and like buttons then send. Scroll-view handlers and the panel width are set up
 * once, on the first ShowPopup(true). The page dots follow the scroll position through
 * currentPageCnt and oldPageCnt.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

using UnityEngine.UI;

using Facebook.Unity;

public class C_ProfileManager : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so other code can reach the popup through this field without holding a
	/// reference.
	/// </summary>
	public static C_ProfileManager Instance;

	public GameObject		Edge;
	public UISprite			S_Blind;

	public UITexture		T_ProfileImg;
	public UILabel			L_Lv;
	public UISprite			S_Icon;
	public UILabel			L_Nick;
	public UILabel			L_Money;

	public UILabel			Label_Title;
	public UILabel			Label_BtnFriendReqeust;
	public UILabel			Label_Activecon;
	public UILabel			Label_Records;
	public UILabel			Label_WiningChip;
	public UILabel			Label_LosingChips;
	public UILabel			Label_Play;
	public UILabel			Label_TopHand;
	public UILabel			Label_WinningRate;
	public UILabel			Label_PlayCapsa;
	public UILabel			Label_PlayPendu;
	public UILabel			Label_TopHandCapsa;
	public UILabel			Label_TopHandPendu;
	public UILabel			Label_WinningRateCapsa;
	public UILabel			Label_WinningRatePendu;

	public GameObject		Teman_Obj = null;
	/// <summary>
	/// True when userId is in gPTBuffer.f_MyList; CheckFriend sets it and ClickTeman reads it to
	/// choose between the delete and request packets.
	/// </summary>
	private bool			b_Friend = false;
	public UISprite			S_Friend;

	public GameObject		Like_Obj = null;
	/// <summary>
	/// The like total on screen; the profile reply sets it and RecvLike adds to it.
	/// </summary>
	private int				likeCount = 0;
	public UILabel			L_LikeCount = null;

	[HideInInspector]
	public string			userId = string.Empty;

	// 스크롤 윈도우
	public UIScrollView		m_ScrollView;
	public UIGrid			ugRoot;
	/// <summary>
	/// Visible panel width, read in PopupInit; both scroll handlers divide by it to get a page
	/// number.
	/// </summary>
	private float			Panel_Size_W;
	/// <summary>
	/// The page the scroll position maps to now; oldPageCnt holds the page whose dot is lit, and
	/// ChangeSprite swaps the two.
	/// </summary>
	private int				currentPageCnt;		//Current Page Count
	private int				oldPageCnt;		//Old Page Count
	/// <summary>
	/// Cleared after PopupInit runs, so the scroll handlers are subscribed only once however often
	/// the popup opens.
	/// </summary>
	private bool			b_firstInit = true;

	// Button 
	public GameObject		Obj_Activecon 				= null;
	public UIButton			Btn_Activecon				= null;
	public GameObject		Obj_Records 				= null;
	public UIButton			Btn_Records 				= null;

	// 프로파일 - 에티켓
	public GameObject	pageItem	= null;	// 페이지
	public GameObject	acItem 		= null;	// 잠금 풀린 에티켓 아이템
	public GameObject	acBuyItem 	= null;	// 검정 잠금 화면의 에티켓 아이템
	public UIGrid		ugRootPage	= null;	// UIGrid Root
	public GameObject	pointItem	= null;	// Point
	/// <summary>
	/// Every item UpdateInfo built, in page order; ItemCollider walks this list.
	/// </summary>
	public List<GameObject> activeConList = new List<GameObject>();
	/// <summary>
	/// One dot per page, indexed by page number, so ChangeSprite can light dot N for page N.
	/// </summary>
	public List<GameObject> arrayPoint = new List<GameObject>();

	// 프로파일 - 기록
	public UILabel		L_gainChip;					// 획득 칩
	public UILabel		L_lostChip;					// 잃은 칩
	public UILabel		L_playCnt_C;				// 캡사 플레이 카운트
	public UILabel		L_playCnt_P;				// 바둑이 플레이 카운트
	public UILabel		L_bestJokboCS;				// 캡사 베스트 족보
	public UILabel		L_bestJokboBaduki;			// 바둑이 베스트 족보
	public UILabel		L_winCntCS;					// 캡사 승 카운트
	public UILabel		L_loseCntCS;				// 캡사 패 카운트
	public UILabel		L_per;						// 캡사 승률
	public UILabel		L_winCntBaduki;				// 바둑이 승 카운트
	public UILabel		L_loseCntBaduki;			// 바둑이 패 카운트
	public UILabel		L_perBaduki;				// 바둑이 승률
	public stPlayHistory stPlayHistory = new stPlayHistory();


	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{

	}

	private void PopupInit()
	{
		// The blind covers the screen width and the height plus the offset on both sides, e.g. a
		// height of 720 with an offset of 40 gives 800.
		S_Blind.SetDimensions( (int)gPTBuffer.ScreenResolutionWidth, (int)gPTBuffer.ScreenResolutionHeight + gPTBuffer.ScreenOffset*2 );

		// The handlers are subscribed in the same step that reads Panel_Size_W, so they never run
		// while the width is still zero.
		m_ScrollView.onStoppedMoving += this.OnScrollWindowDragFinished;
		m_ScrollView.onMomentumMove += this.OnScrollWindowMomentumMove;
		Panel_Size_W = m_ScrollView.panel.GetViewSize().x;
	}

	/*
	 * Popup On/Off
	 */
	public void ShowPopup( bool active )
	{
		// Hiding touches Edge only when it is active; showing runs PopupInit on the first call and
		// never again.
		if( !active )
		{
			if( Edge.activeSelf )
			{
				Edge.SetActive( false );
			}
		}
		else
		{
			Edge.SetActive( true );
			if (b_firstInit) 
			{
				PopupInit();
				b_firstInit = false;
			}
		}
	}

	public void ClosePopup()
	{
		// Clearing the texture keeps an old picture from showing if the next profile finds no
		// matching seat.
		this.T_ProfileImg.mainTexture = null;
		Edge.SetActive (false);
	}
	/*
	 * ButtonEvent
	 */

	// 친구
	public void ClickTeman()
	{
		// The packet sent depends on b_Friend as CheckFriend last set it.
		if( b_Friend )
		{
			S_DELETEFRIEND sP = new S_DELETEFRIEND();
			sP.friendID = userId;
			sP.send();
		}
		else
		{
			S_REQBEFRIEND sP = new S_REQBEFRIEND();
			sP.friendID = userId;
			sP.send();
		}
	}

	// 좋아요
	public void ClickLike()
	{
		// Sends a like for the shown user; the count on screen rises only when RecvLike is called.
		S_LIKESOMEONE sP = new S_LIKESOMEONE();
		sP.targetID = userId;
		sP.send();
	}


	public void ClickActivecon ()
	{
		// The tabs are exclusive: one page is shown, the other hidden, and both tab sprites are
		// swapped to match.
		Obj_Activecon.SetActive (true);
		Obj_Records.SetActive (false);
		Btn_Activecon.normalSprite = "c_tab_left_on";
		Btn_Records.normalSprite = "c_tab_right_off";
	}

	public void ClickRecords ()
	{
		Obj_Activecon.SetActive (false);
		Obj_Records.SetActive (true);
		Btn_Activecon.normalSprite = "c_tab_left_off";
		Btn_Records.normalSprite = "c_tab_right_on";
	}


	public void RecvLike()
	{
		// Adds one to the local count instead of reloading the profile.
		this.likeCount++;
		this.L_LikeCount.text = likeCount.ToString();
	}


	/*
	 * 유저 정보 설정
	 */
	public void RecvProfile( R_GETPROFILE rGP )
	{
		// The labels are refreshed on every reply, so a language change shows up the next time a
		// profile opens.
		LanguageChange ();
		// 혹시 초대 창 열려 있으면 닫기
		C_Invite_Manager.Instance.CloseInvitePopup ();

		// Calls SendFriend on the main object of whichever game gPTBuffer.GAMECODE selects.
		if ( gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI )
		{
			GameMain.Instance.SendFriend();
		}
		else
		{
			C_GameMain.Instance.SendFriend();
		}

		// This must be set before SetFriendButton, UpdateInfo and ItemCollider, which all compare
		// userId with the local player's id.
		this.userId 			= rGP.id;

		this.L_Lv.text 			= rGP.level.ToString();
		this.L_Nick.text 		= rGP.nickName;
		this.L_Money.text 		= Function.GetMoney( rGP.chip, false,false );

		// On the own profile there are no friend or like controls, and the reply's activecon list
		// becomes the list that CheckActiveconItem reads.
		if( userId == gPTBuffer.stMyInfo.szID )
		{
			Teman_Obj.SetActive( false );
			Like_Obj.SetActive( false );

			// 에티켓 정보 입력
			gPTBuffer.activeconList = rGP.activeconList;
			// 시간 0인 에티켓 정보 리스트에서 제거
			for(int i=gPTBuffer.activeconList.Count-1; i>=0; i--)
			{
				// The loop walks backwards so a removal does not shift entries not yet checked;
				// entries with remainSeconds 0 are dropped.
				stActivecon dtActivecon = gPTBuffer.activeconList[i];
				if( dtActivecon.remainSeconds == 0 )
				{
					gPTBuffer.activeconList.Remove( gPTBuffer.activeconList[i] );
				}
			}

			if( gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI )
			{
				// The own picture is read from seat 0 of the running game.
				this.T_ProfileImg.mainTexture = PlayersInfo.Instance.userInfo[0].GetComponent<PInfo>().uAvtBtn.mainTexture;
			}
			else
			{
				this.T_ProfileImg.mainTexture = C_GameMain.Instance.Obj_Player[0].GetComponent<C_Player>().T_ProfileImg.mainTexture;
			}
		}
		else
		{
			// Another user's profile shows the friend and like controls; SetFriendButton then
			// hides the friend control if that user is already a friend.
			Teman_Obj.SetActive( true );
			Like_Obj.SetActive( true );
			SetFriendButton();

			this.likeCount = rGP.likeCnt;
			this.L_LikeCount.text = likeCount.ToString();

			if( gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI )
			{
				// Searches every seat for userId; if several match, the last one wins, and if none
				// matches, the texture keeps its previous value.
				for( int i=0; i<PlayersInfo.Instance.userInfo.Length; i++ )
				{
					if(PlayersInfo.Instance.userInfo[i].GetComponent<PInfo>().UserId == userId)
					{
						this.T_ProfileImg.mainTexture = PlayersInfo.Instance.userInfo[i].GetComponent<PInfo>().uAvtBtn.mainTexture;
					}
				}
			}
			else
			{
				for( int i=0; i<C_GameMain.Instance.Obj_Player.Length; i++ )
				{
					if( C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().UserId == userId )
					{
						this.T_ProfileImg.mainTexture = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().T_ProfileImg.mainTexture;
					}
				}
			}
		}

		// UpdateInfo rebuilds the grid, and ItemCollider then applies the same on/off state that
		// UpdateInfo passed to SetItem: on only when viewing someone else.
		UpdateInfo();
		if (userId == gPTBuffer.stMyInfo.szID) {
			ItemCollider (false);
		} else {
			ItemCollider (true);
		}

		// 기록 정보 입력
		this.stPlayHistory = rGP.stPlayHistory;
		TabHistory (this.stPlayHistory);
	}

	/**
	 * 친구 초대 받아서 프로필 열었을 때 친구 사진 정보 가져오기.
	 * */
	public void SetProfileImg( Texture profile )
	{
		this.T_ProfileImg.mainTexture = profile;
	}

	// 기록 정보 입력
	void TabHistory( stPlayHistory history )
	{
		L_gainChip.text 		= Function.GetMoney( history.gainChip, false,false );
		L_lostChip.text 		= Function.GetMoney( history.loseChip, false,false );
		L_playCnt_C.text 		= history.playCntCS.ToString( );
		L_playCnt_P.text 		= history.playCntBaduki.ToString( );

		CheckJokbo_Capsa (L_bestJokboCS, history.bestJokboCS);
		CheckJokbo_Baduki (L_bestJokboBaduki, history.bestJokboBaduki);

		L_winCntCS.text 		= history.winCntCS.ToString( ) + " Win";
		L_loseCntCS.text 		= history.loseCntCS.ToString( ) + " Lose";
		// The rate is wins over wins plus losses, and the wins > 0 guard keeps the divisor above
		// zero; e.g. 3 wins and 1 loss shows (75.00%).
		if (history.winCntCS > 0) 
		{
			float f_win 		= (float)history.winCntCS / (float)(history.winCntCS + history.loseCntCS) * 100;
			string f_value 		= string.Format( "{0:f2}", f_win );
			L_per.text 			= "(" + f_value + "%)";
		}
		else
		{
			L_per.text 			= "(0%)";
		}

		L_winCntBaduki.text 	= history.winCntBaduki.ToString() + " Win";
		L_loseCntBaduki.text 	= history.loseCntBaduki.ToString( ) + " Lose";
		// The same calculation for the second game: 1 win and 2 losses shows (33.33%).
		if (history.winCntBaduki > 0) 
		{
			float f_win 		= (float)history.winCntBaduki / (float)(history.winCntBaduki + history.loseCntBaduki) * 100;
			string f_value 		= string.Format( "{0:f2}", f_win );
			L_perBaduki.text 	= "(" + f_value + "%)";
		}
		else
		{
			L_perBaduki.text 	= "(0%)";
		}
	}

	// 캡사 족보 확인
	void CheckJokbo_Capsa ( UILabel obj, int jokbo )
	{
		// Maps hand codes 0–15 to names, with 0 giving an empty label; a code outside that range
		// matches no case and leaves the label's previous text.
		switch(jokbo)
		{
		// GOLD DRAGON
		case 15:
			obj.text = "Gold Dragon";
			break;
		// DRAGON
		case 14:
			obj.text = "Dragon";
			break;
		// SIX PAIRS
		case 13:
			obj.text = "Six Pairs";
			break;
		// THREE STRAIGHT
		case 12:
			obj.text = "Three Straight";
			break;
		// THREE FLUSH
		case 11:
			obj.text = "Three Flush";
			break;

		case 10:
			obj.text = "Royal Straight Flush";
			break;
		case 9:
			obj.text = "Straight Flush";
			break;
		case 8:
			obj.text = "Four of a Kind";
			break;
		case 7:
			obj.text = "Full House";
			break;
		case 6:
			obj.text = "Flush";
			break;
		case 5:
			obj.text = "Straight";
			break;
		case 4:
			obj.text = "Three of a Kind";
			break;
		case 3:
			obj.text = "TwoPairs";
			break;
		case 2:
			obj.text = "Pair";
			break;
		case 1:
			obj.text = "High Card";
			break;
		case 0:
			obj.text = string.Empty;
			break;
		}
	}

	// 바둑이 족보 확인
	void CheckJokbo_Baduki ( UILabel obj, int jokbo )
	{
		// Maps codes 0–25 the same way; an unmatched code leaves the label unchanged.
		switch(jokbo)
		{
		case 0:
			obj.text = string.Empty;
			break;
		case 1:
			obj.text = "TOP";
			break;
		case 2:
			obj.text = "TWO BASE";
			break;
		case 3:
			obj.text = "K BASE";
			break;
		case 4:
			obj.text = "Q BASE";
			break;
		case 5:
			obj.text = "J BASE";
			break;
		case 6:
			obj.text = "10 BASE";
			break;
		case 7:
			obj.text = "9 BASE";
			break;
		case 8:
			obj.text = "8 BASE";
			break;
		case 9:
			obj.text = "7 BASE";
			break;
		case 10:
			obj.text = "6 BASE";
			break;
		case 11:
			obj.text = "5 BASE";
			break;
		case 12:
			obj.text = "4 BASE";
			break;
		case 13:
			obj.text = "3 BASE";
			break;
		case 14:
			obj.text = "K MADE";
			break;
		case 15:
			obj.text = "Q MADE";
			break;
		case 16:
			obj.text = "J MADE";
			break;
		case 17:
			obj.text = "10 MADE";
			break;
		case 18:
			obj.text = "9 MADE";
			break;
		case 19:
			obj.text = "8 MADE";
			break;
		case 20:
			obj.text = "7 MADE";
			break;
		case 21:
			obj.text = "6 MADE";
			break;
		case 22:
			obj.text = "5 MADE";
			break;
		case 23:
			obj.text = "THIRD";
			break;
		case 24:
			obj.text = "SECOND";
			break;
		case 25:
			obj.text = "GOLF";
			break;
		}
	}

	/*
	 * 친구 정보 입력
	 */
	public void SetFriendButton()
	{
		// Does nothing for the local player, whose friend control RecvProfile has already hidden.
		if( userId != gPTBuffer.stMyInfo.szID )
		{
			CheckFriend();

			if( b_Friend )
			{
				Teman_Obj.SetActive(false);
			}
			else
			{
				Teman_Obj.SetActive(true);
			}
		}
	}

	/*
	 * 친구 여부 확인
	 */
	private void CheckFriend()
	{
		// Reset first so a true from an earlier profile cannot carry over; the scan stops at the
		// first matching id.
		this.b_Friend = false;

		for( int i=0; i<gPTBuffer.f_MyList.Count; i++ )
		{
			if( gPTBuffer.f_MyList[i].id == userId )
			{
				this.b_Friend = true;
				break;
			}
		}
	}

	/*
	 * 에티켓 정보 입력
	 */
	public void UpdateInfo ()
	{
		// Old pages and dots are destroyed first so a rebuild does not stack on the previous one.
		NGUITools.DestroyChildren (ugRoot.gameObject.transform);
		NGUITools.DestroyChildren (ugRootPage.gameObject.transform);

		// 페이지 수 판단
		int iCnt = AssetBundleManager.Instance.json_activecon.Count / 9;
		// Nine items per page, rounded up: 20 items give 2 full pages plus a remainder of 2, so 3
		// pages sized {9, 9, 2}; 18 items give 2 pages of 9.
		int iRemainCnt = AssetBundleManager.Instance.json_activecon.Count % 9;

		if (iRemainCnt != 0)
		{
			iCnt ++;
		}
			
		// Holds how many items each page gets; only the last page can be short.
		int[] itemIndex = new int[iCnt];
		for (int i=0; i<itemIndex.Length; i++) 
		{
			if ( i == itemIndex.Length - 1 ) 
			{
				itemIndex [i] = 9;

				if (iRemainCnt != 0)
				{
					itemIndex [i] = iRemainCnt;
				}
			} 
			else 
			{
				itemIndex [i] = 9;
			}
		}

		// Items are fetched by consecutive keys from this start, one per slot, so json_activecon
		// needs every key from 1001 up to 1000 plus its count.
		int index = 1001;		// Activecon_Simple.xlsx 에서 인덱스 시작
		this.arrayPoint.Clear ();

		// Item colliders are on only when viewing another user's profile.
		bool isCollider = true;
		if( this.userId == gPTBuffer.stMyInfo.szID )
		{
			isCollider = false;
		}

		this.activeConList.Clear ();
		for (int pageCnt=0; pageCnt<iCnt; pageCnt++)
		{
			GameObject page = NGUITools.AddChild (ugRoot.gameObject, pageItem);

			for (int itemCnt=0; itemCnt<itemIndex[pageCnt]; itemCnt++)
			{
				ActiveconDATA dtActivecon = AssetBundleManager.Instance.json_activecon [index.ToString ()];

				// Activecon Item 생성
				GameObject item = null;
				// A priced item shows unlocked only if its Index is in gPTBuffer.activeconList,
				// and otherwise as a locked buy item; an item with Price_Value 0 always shows
				// unlocked.
				if (dtActivecon.Price_Value != 0) 
				{
					if (CheckActiveconItem (dtActivecon.Index) == true) 
					{
						// 풀린 선물 박스
						item = NGUITools.AddChild (page, acItem);
						item.GetComponent<ActiveconItem> ().SetItem (dtActivecon, isCollider);
					} 
					else 
					{
						// 잠긴 잠금 박스
						item = NGUITools.AddChild (page, acBuyItem);
						item.GetComponent<ActiveconBuyItem> ().SetItem (dtActivecon);
					}
				} 
				else 
				{
					item = NGUITools.AddChild (page, acItem);
					item.GetComponent<ActiveconItem> ().SetItem (dtActivecon, isCollider);
				}

				// The position within a page comes from row itemCnt (0–8) of ACTIVECON_XY, with z
				// set to -1.
				item.transform.localPosition = new Vector3(C_Const.ACTIVECON_XY[itemCnt, 0], C_Const.ACTIVECON_XY[itemCnt, 1], -1);
				activeConList.Add (item);

				index ++;
			}

			// 포인트
			GameObject point = NGUITools.AddChild (ugRootPage.gameObject, pointItem);

			// 첫번째 페이지는 점을 무조건 연결
			if (pageCnt == 0) 
			{
				point.GetComponent<UISprite>().spriteName = "ig_emot_point_normal";

				// Resets the page state to 0, so after each rebuild the dot swap starts from the
				// first page.
				this.currentPageCnt = pageCnt;
				this.oldPageCnt = this.currentPageCnt;
			}

			arrayPoint.Add (point);
		}

		// Item 정렬
		this.ugRoot.Reposition ();
		this.ugRootPage.Reposition ();
	}

	// Activecon item collider on/off
	void ItemCollider( bool collider )
	{
		for (int i = 0; i < activeConList.Count; i++) 
		{
			// Only unlocked items carry ActiveconItem; buy items are skipped.
			if (activeConList [i].GetComponent<ActiveconItem> () != null) 
			{
				activeConList [i].GetComponent<ActiveconItem> ().SetCollider( collider );
			}
		}
	}

	// 에티켓 item index와 gPTBuffer의 유저 에티켓 리스트와 비교
	bool CheckActiveconItem( int idx )
	{
		// Scans the local player's list; for another user's profile the result still reflects the
		// local player's activecons, since RecvProfile replaces that list only on the own profile.
		for( int i = 0; i < gPTBuffer.activeconList.Count; i++ )
		{
			if( idx == gPTBuffer.activeconList[ i ].activeconIndex )
			{
				return true;
			}
		}
		return false;
	}

	/*
	 * Scoll Window - Check the Current Page
	 */
	private void OnScrollWindowMomentumMove()
	{
		float currPosX = m_ScrollView.panel.clipOffset.x;
		// Rounds to the nearest page: with a width of 600, an offset of 350 gives (350 + 300) /
		// 600 = 1.
		currentPageCnt = (int)((currPosX + (Panel_Size_W/2)) / Panel_Size_W);

		if(currentPageCnt!=oldPageCnt)
			ChangeSprite();
	}
		
	private void OnScrollWindowDragFinished ()
	{
		float currPosX = m_ScrollView.panel.clipOffset.x;
		// After a drag stops, the page is the offset plus 30, divided by the width and truncated:
		// with a width of 600, 580 gives page 1 and 500 gives page 0.
		currentPageCnt = (int)((currPosX + 30) / Panel_Size_W);

		if(currentPageCnt!=oldPageCnt)
			ChangeSprite();
	}

	private void ChangeSprite ()
	{
		// currentPageCnt must be a valid index into arrayPoint; oldPageCnt is updated last so the
		// next change dims the right dot.
		this.arrayPoint[oldPageCnt].GetComponent<UISprite>().spriteName = "ig_emot_point_disable";
		this.arrayPoint[currentPageCnt].GetComponent<UISprite>().spriteName = "ig_emot_point_normal";
		oldPageCnt = currentPageCnt;
	}

	// 언어 변경
	public void LanguageChange()
	{
		// Each label takes its text from LanguageConvert by a fixed id, and several labels share
		// an id.
		Label_Title.text 					= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(18));
		Label_BtnFriendReqeust.text			= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(19));
		Label_Activecon.text				= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1105));
		Label_Records.text					= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(2604));
		Label_WiningChip.text				= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1106));
		Label_LosingChips.text				= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1108));
		Label_Play.text						= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1110));
		Label_TopHand.text					= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1115));
		Label_WinningRate.text				= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1120));
		Label_PlayCapsa.text				= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1111));
		Label_PlayPendu.text				= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1113));
		Label_TopHandCapsa.text				= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1111));
		Label_TopHandPendu.text				= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1113));
		Label_WinningRateCapsa.text			= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1111));
		Label_WinningRatePendu.text			= string.Format( "{0}", GameSceneManager.Instance.LanguageConvert(1113));
	}
}
