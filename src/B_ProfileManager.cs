/*
 * Shows a player's profile popup. When a profile reply arrives, RecvProfile fills in the level,
 * nickname, chips, picture, like count and play history, then rebuilds a paged grid of activecon
 * items through UpdateInfo. On your own profile (userId equal to gPTBuffer.stMyInfo.szID), the
 * friend and like buttons are hidden and the shared owned-activecon list is refreshed; on another
 * player's profile they are shown and the shared friend list is checked. The first ShowPopup(true)
 * wires the scroll view events, whose handlers track the visible page and swap the page-dot
 * sprites that UpdateInfo builds.
 */
using UnityEngine;
using System.Collections.Generic;

public class B_ProfileManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so other code reaches whichever instance woke most recently.
	/// </summary>
	public static B_ProfileManager Instance;

	//User Info
	[HideInInspector]
	public string userId = string.Empty;			//profile id

	//Panel
	public GameObject	Edge;						//profile panel edge
	public UISprite		S_Blind;					//blind
	public UITexture	T_ProfileImg;				//profile image
	public UILabel		L_Lv;						//lv
	public UISprite		S_Icon;						//game icon
	public UILabel		L_Nick;						//nick
	public UILabel		L_Money;					//money

	//Text
	public UILabel Label_Title;
	public UILabel Label_BtnFriendReqeust;
	public UILabel Label_Activecon;
	public UILabel Label_Records;
	public UILabel Label_WiningChip;
	public UILabel Label_LosingChips;
	public UILabel Label_Play;
	public UILabel Label_TopHand;
	public UILabel Label_WinningRate;
	public UILabel Label_PlayCapsa;
	public UILabel Label_PlayPendu;
	public UILabel Label_TopHandCapsa;
	public UILabel Label_TopHandPendu;
	public UILabel Label_WinningRateCapsa;
	public UILabel Label_WinningRatePendu;

	//Friend request button
	public GameObject Teman_Obj;

	//friend
	bool b_Friend = false;
	public UISprite	S_Friend;					//message icon

	//profile like button
	public GameObject Like_Obj;

	//like count
	int likeCount = 0;
	public UILabel L_LikeCount;

	//scroll window
	public UIScrollView m_ScrollView;
	public UIGrid ugRoot;
	/// <summary>
	/// Visible width of the scroll panel, read once in PopupInit. The page math in both scroll
	/// handlers divides by it, so those handlers rely on PopupInit having run.
	/// </summary>
	float Panel_Size_W;
	/// <summary>
	/// Page index the scroll handlers last computed; compared with oldPageCnt to decide whether the
	/// dot sprites must swap.
	/// </summary>
	int currentPageCnt = 0;
	/// <summary>
	/// Page whose dot currently shows the normal sprite; ChangeSprite dims it before moving on to
	/// currentPageCnt.
	/// </summary>
	int oldPageCnt = 0;

	//Activecon, Play history Object
	public GameObject Obj_Activecon;
	public UIButton Btn_Activecon;
	public GameObject Obj_Records;
	public UIButton Btn_Records;

	//Activecon item
	public GameObject pageItem;
	public GameObject acItem;
	public GameObject acBuyItem;
	public UIGrid ugRootPage;
	public GameObject pointItem;
	/// <summary>
	/// Every item object built by the latest UpdateInfo, in build order; ItemCollider walks it, so
	/// it only matches the screen after UpdateInfo.
	/// </summary>
	public List<GameObject> activeConList = new List<GameObject>();
	
	//point item
	public List<GameObject> arrayPoint = new List<GameObject>();

	#region History
	//Play history
	public stPlayHistory stPlayHistory		= new stPlayHistory();

	public UILabel L_gainChip; 			    // 획득 칩 
	public UILabel L_lostChip;				// 잃은 칩 

	public UILabel L_playCnt_C;     	    // 캡사 : 플레이 횟수
	public UILabel L_playCnt_P;		        // 백두끼 : 플레이 횟수

	public UILabel L_bestJokboCS;			// 역대 최고족보(캡사)
	public UILabel L_bestJokboBaduki;		// 역대 최고 족보(백두끼)

	public UILabel L_winCntCS;				// 캡사 : 승리 수
	public UILabel L_loseCntCS;				// 캡사 : 패배 수
	public UILabel L_per;					// 승률%

	public UILabel L_winCntBaduki;			// 백두끼 : 승리 수
	public UILabel L_loseCntBaduki;			// 백두끼 : 패배 수
	public UILabel L_perBaduki;				// 승률%

	#endregion

	//first
	bool b_firstInit = true;

	#region INIT
	void Awake()	{ Instance = this; }

	void Start () {	}
	#endregion

	#region private
	/// <summary>
	/// Sizes the blind to the screen width and to the height plus twice the offset, hooks both
	/// scroll events and reads the panel width. A second run would add the handlers again, so each
	/// scroll event would fire them twice.
	/// </summary>
	void PopupInit()
	{
		//blind size
		S_Blind.SetDimensions((int)gPTBuffer.ScreenResolutionWidth , (int)gPTBuffer.ScreenResolutionHeight + gPTBuffer.ScreenOffset*2);

		//scroll event
		m_ScrollView.onStoppedMoving += OnScrollWindowDragFinished;
		m_ScrollView.onMomentumMove += OnScrollWindowMomentumMove;

		//Scroll panel. first call
		Panel_Size_W = m_ScrollView.panel.GetViewSize().x;
	}
	
	#endregion

	#region public
	public void ShowPopup(bool active)
	{
		if(active)
		{
			Edge.SetActive(true);

			// b_firstInit limits PopupInit to one call for the life of this component, however
			// often the popup reopens.
			if(b_firstInit) { PopupInit(); b_firstInit = false;}
		}
		else
		{
			if(Edge.activeSelf) Edge.SetActive(false);
		}
	}

	public void ClosePopup()
	{
		// Clearing the texture before hiding means a profile reopened after this method does not
		// show the previous player's picture.
		T_ProfileImg.mainTexture = null;
		Edge.SetActive(false);
	}

	//teman addfriend
	public void ClickTeman()
	{
		// b_Friend reflects the last CheckFriend run. A friend gets a delete request and anyone
		// else a friend request, both carrying the shown userId.
		if(b_Friend) {
			S_DELETEFRIEND s_delete = new S_DELETEFRIEND();
			s_delete.friendID = userId;
			s_delete.send();
		}
		else {
			S_REQBEFRIEND s_req = new S_REQBEFRIEND();
			s_req.friendID = userId;
			s_req.send();
		}
	}

	//like button
	public void ClickLike()
	{
		// The like targets whichever profile userId holds; the count label only rises when
		// RecvLike is called.
		S_LIKESOMEONE s_like = new S_LIKESOMEONE();
		s_like.targetID = userId;
		s_like.send();
	}

	public void ClickActivecon()
	{
		// Only one of the two tab bodies is active at a time, and the tab sprites switch to the
		// matching on/off pair; ClickRecords mirrors this.
		Obj_Activecon.SetActive(true);
		Obj_Records.SetActive(false);

		Btn_Activecon.normalSprite = "c_tab_left_on";
		Btn_Records.normalSprite = "c_tab_right_off";
	}

	public void ClickRecords()
	{
		Obj_Activecon.SetActive(false);
		Obj_Records.SetActive(true);

		Btn_Activecon.normalSprite = "c_tab_left_off";
		Btn_Records.normalSprite = "c_tab_right_on";
	}

	//Like message
	public void RecvLike()
	{
		// Adds one to the locally held count rather than reloading it; RecvProfile resets the
		// count from likeCnt for each other player's profile.
		likeCount++;
		L_LikeCount.text = likeCount.ToString();
	}

	//Show Profile
	public void RecvProfile(R_GETPROFILE rGP)
	{
		// Labels are localized first, so every opened profile shows current-language text.
		LanguageChange();

		C_Invite_Manager.Instance.CloseInvitePopup();

		if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
			GameMain.Instance.SendFriend();
		else
			C_GameMain.Instance.SendFriend();

		// userId must be set here, before SetFriendButton, UpdateInfo and the own-profile checks
		// below, because all of them compare against it.
		userId = rGP.id;

		L_Lv.text		= rGP.level.ToString();						//Level
		L_Nick.text		= rGP.nickName;								//Nick
		L_Money.text	= Function.GetMoney(rGP.chip,false,false);	//Money

		if(userId == gPTBuffer.stMyInfo.szID)
		{
			// Own profile: both action buttons are hidden, the owned-activecon list is replaced
			// with the one from the reply, and the picture is copied from player slot 0 of the
			// current game's table.
			Teman_Obj.SetActive(false);
			Like_Obj.SetActive(false);

			//List
			gPTBuffer.activeconList = rGP.activeconList;

			//if item is expire => Remove
			for(int i = gPTBuffer.activeconList.Count - 1; i >= 0; i--)
			{
				stActivecon tmpActivecon = gPTBuffer.activeconList[i];
					
				// The loop walks from the last index down, so a removal only shifts entries
				// already visited. An entry whose remainSeconds is zero is dropped from the shared
				// list that CheckActiveconItem reads.
				if(tmpActivecon.remainSeconds == 0)
				{
					gPTBuffer.activeconList.Remove(gPTBuffer.activeconList[i]);
				}
			}

			//profile image
			if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
				T_ProfileImg.mainTexture = PlayersInfo.Instance.userInfo[0].GetComponent<PInfo>().uAvtBtn.mainTexture;
			else
				T_ProfileImg.mainTexture = C_GameMain.Instance.Obj_Player[0].GetComponent<C_Player>().T_ProfileImg.mainTexture;
		}
		else
		{
			Teman_Obj.SetActive(true);
			Like_Obj.SetActive(true);

			// Refreshes b_Friend against the current friend list, so ClickTeman picks the right
			// request.
			SetFriendButton();

			likeCount = rGP.likeCnt;
			L_LikeCount.text = likeCount.ToString();

			// The picture is copied from the table seat whose UserId matches. If no seat matches,
			// the texture stays as it was, which is null after ClosePopup.
			if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
			{
				for(int i = 0; i < PlayersInfo.Instance.userInfo.Length;i++)
				{
					if(PlayersInfo.Instance.userInfo[i].GetComponent<PInfo>().UserId == userId)
					{
						T_ProfileImg.mainTexture = PlayersInfo.Instance.userInfo[i].GetComponent<PInfo>().uAvtBtn.mainTexture;
					}
				}
			}
			else
			{
				for(int i = 0; i < C_GameMain.Instance.Obj_Player.Length; i++)
				{
					if(C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().UserId == userId)
					{
						T_ProfileImg.mainTexture = C_GameMain.Instance.Obj_Player[i].GetComponent<C_Player>().T_ProfileImg.mainTexture;
					}
				}
			}
		}

		//Update information
		UpdateInfo();

		//Managed by user
		if(userId == gPTBuffer.stMyInfo.szID)
		{
			// Runs after UpdateInfo because it walks the activeConList that UpdateInfo just
			// rebuilt. Item colliders are off on your own profile and on for other players.
			ItemCollider(false);
		}
		else
		{
			ItemCollider(true);
		}

		//hisotry
		stPlayHistory = rGP.stPlayHistory;

		//set history labels
		TabHistory(stPlayHistory);
	}

	public void SetProfileImg(Texture profile)
	{
		T_ProfileImg.mainTexture = profile;
	}

	//Play history labels
	void TabHistory(stPlayHistory history)
	{
		// Both chip totals are formatted through Function.GetMoney with both flags false, the same
		// way as the money label.
		L_gainChip.text = Function.GetMoney(history.gainChip, false, false);
		L_lostChip.text = Function.GetMoney(history.loseChip, false, false);

		L_playCnt_C.text = history.playCntCS.ToString();
		L_playCnt_P.text = history.playCntBaduki.ToString();

		CheckJokbo_Capsa(L_bestJokboCS, (int)history.bestJokboCS);
		CheckJokbo_Baduki(L_bestJokboBaduki, (int)history.bestJokboBaduki);

		L_winCntCS.text  = history.winCntCS.ToString() + " Win";
		L_loseCntCS.text = history.loseCntCS.ToString()+ " Lose";
		if(history.winCntCS > 0)
		{
			// The rate is wins over wins plus losses, times 100, with two decimals: 3 wins and 1
			// loss give 75 and "(75.00%)". With zero wins the label shows "(0%)" and no division
			// happens.
			float val = (float)history.winCntCS/(float)(history.winCntCS + history.loseCntCS) * 100;
			string strPer = string.Format("{0:f2}", val);

			L_per.text = "(" + strPer + "%)";
		}
		else
			L_per.text = "(0%)";

		L_winCntBaduki.text  = history.winCntBaduki.ToString() + " Win";
		L_loseCntBaduki.text = history.loseCntBaduki.ToString() + " Lose";
		if(history.winCntBaduki > 0)
		{
			// Same rate for Baduki: 1 win and 3 losses give 25 and "(25.00%)".
			float val = (float)history.winCntBaduki/(float)(history.winCntBaduki + history.loseCntBaduki) *100;
			string strPer = string.Format("{0:f2}", val);

			L_perBaduki.text = "(" + strPer + "%)";
		}
		else
			L_perBaduki.text = "(0%)";
	}

	/// <summary>
	/// Maps a Capsa hand rank from 1 to 15 to its name, and 0 clears the label. Any other value
	/// leaves the label's previous text in place.
	/// </summary>
	void CheckJokbo_Capsa(UILabel obj, int jokbo)
	{
		switch(jokbo)
		{
		case 15:
			obj.text = "Gold Dragon";
			break;
		case 14:
			obj.text = "Dragon";
			break;
		case 13:
			obj.text = "Six Pairs";
			break;
		case 12:
			obj.text = "Three Straight";
			break;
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
			obj.text = "";
			break;
		}
	}

	/// <summary>
	/// Maps a Baduki hand rank from 1 to 25 to its name, and 0 clears the label. Values outside 0
	/// to 25 leave the previous text.
	/// </summary>
	void CheckJokbo_Baduki(UILabel obj, int jokbo)
	{
		switch(jokbo)
		{
		case 0: 					//족보없음.
			obj.text = "";
			break;
		case 1:
			obj.text = "TOP";
			break;
		case 2: 					//2	끗
			obj.text = "TWO BASE";
			break;
		case 3: 					// K끗
			obj.text = "K BASE";
			break;
		case 4: 					// Q 끗
			obj.text = "Q BASE";
			break;
		case 5: 					// J끗
			obj.text = "J BASE";
			break;
		case 6: 				//10끗
			obj.text = "10 BASE";
			break;
		case 7: 					//9끗
			obj.text = "9 BASE";
			break;
		case 8: 					// 8끗
			obj.text = "8 BASE";
			break;
		case 9: 				//7끗
			obj.text = "7 BASE";
			break;
		case 10: 				//6끗
			obj.text = "6 BASE";
			break;
		case 11: 				//5끗
			obj.text = "5 BASE";
			break;
		case 12: 					//4끗
			obj.text = "4 BASE";
			break;
		case 13: 				//3끗
			obj.text = "3 BASE";
			break;
		case 14: 					// K족
			obj.text = "K MADE";
			break;
		case 15: 					// Q 족
			obj.text = "Q MADE";
			break;
		case 16: 					// J족
			obj.text = "J MADE";
			break;
		case 17: 				//10족
			obj.text = "10 MADE";
			break;
		case 18: 					//9족
			obj.text = "9 MADE";
			break;
		case 19: 					// 8족
			obj.text = "8 MADE";
			break;
		case 20: 				//7족
			obj.text = "7 MADE";
			break;
		case 21: 				//6족
			obj.text = "6 MADE";
			break;
		case 22: 				//5족
			obj.text = "5 MADE";
			break;
		case 23: 				// 3등
			obj.text = "THIRD";
			break;
		case 24: 				// 2등
			obj.text = "SECOND";
			break;
		case 25: 					//골프
			obj.text = "GOLF";
			break;
		}
	}

	//Check friend
	public void SetFriendButton()
	{
		// Does nothing on your own profile, leaving b_Friend and the button as they were.
		if(userId != gPTBuffer.stMyInfo.szID)
		{
			CheckFriend();

			if(b_Friend)
				Teman_Obj.SetActive(false);
			else
				Teman_Obj.SetActive(true);
		}
	}

	void CheckFriend()
	{
		// Reset first, so a true left over from an earlier profile cannot survive when this id is
		// absent from gPTBuffer.f_MyList; the search stops at the first match.
		b_Friend = false;

		for(int i = 0; i < gPTBuffer.f_MyList.Count; i++)
		{
			if(gPTBuffer.f_MyList[i].id == userId)
			{
				b_Friend = true;
				break;
			}
		}
	}

	public void UpdateInfo()
	{
		//Activecon
		NGUITools.DestroyChildren (ugRoot.gameObject.transform);
		// Both grids are emptied first, so each call rebuilds pages and dots from scratch instead
		// of appending to old ones.
		NGUITools.DestroyChildren (ugRootPage.gameObject.transform);

		//count
		int maxPageCnt = AssetBundleManager.Instance.json_activecon.Count/9;
		// Each page holds nine items, plus a partial page for any remainder. For example, 20
		// entries give 2 full pages and remain 2, so three pages.
		int remain = AssetBundleManager.Instance.json_activecon.Count%9;

		//add count
		if(remain != 0)
			maxPageCnt += 1;
		
		// motionCnt holds the item count per page: 20 entries give {9, 9, 2}, and 18 give {9, 9}
		// because remain is zero. With no entries, no pages or dots are made.
		int[] motionCnt = new int[maxPageCnt];

		for(int i = 0; i < motionCnt.Length; i++)
		{
			if(i == motionCnt.Length - 1)
			{
				motionCnt[i] = 9;
				
				if(remain != 0)
					motionCnt[i] = remain;
			}
			else
			{
				motionCnt[i] = 9;
			}
		}
		
		// Items are looked up by consecutive string keys starting at "1001", one per slot, so
		// json_activecon needs every key from "1001" up to 1000 plus its entry count.
		int startMotionCnt = 1001;
		arrayPoint.Clear();

		bool editState = true;

		// editState is false on your own profile and true otherwise, and it is passed to every
		// ActiveconItem built below.
		if(userId == gPTBuffer.stMyInfo.szID)
		{
			editState = false;
		}

		activeConList.Clear();

		for(int i = 0; i < maxPageCnt; i++)
		{
			GameObject pageObj = NGUITools.AddChild (ugRoot.gameObject, pageItem);

			for(int cnt = 0; cnt < motionCnt[i]; cnt++)
			{
				ActiveconDATA aD = AssetBundleManager.Instance.json_activecon[startMotionCnt.ToString()];
				GameObject acObj = null;

				// A zero price always yields a normal item. A priced entry yields a normal item
				// when its index is in the owned list, and a buy item otherwise.
				if(aD.Price_Value != 0)
				{
					if(CheckActiveconItem(aD.Index))
					{
						acObj = NGUITools.AddChild(pageObj, acItem);
						acObj.GetComponent<ActiveconItem>().SetItem(aD, editState);
					}
					else
					{
						acObj = NGUITools.AddChild(pageObj, acBuyItem);
						acObj.GetComponent<ActiveconBuyItem>().SetItem(aD);
					}
				}
				else
				{
					acObj = NGUITools.AddChild(pageObj, acItem);
					acObj.GetComponent<ActiveconItem>().SetItem(aD, editState);
				}

				// The slot position comes from row cnt of C_Const.ACTIVECON_XY, so that table
				// needs a row for each of the nine slots; z is fixed at -1.
				acObj.transform.localPosition = new Vector3(C_Const.ACTIVECON_XY[cnt, 0], C_Const.ACTIVECON_XY[cnt, 1], -1.0f);
				activeConList.Add(acObj);

				startMotionCnt++;
			}
			
			//Page Point make
			GameObject pointObj = NGUITools.AddChild(ugRootPage.gameObject, pointItem);
			// Only the first dot gets the normal sprite here, and both page counters reset to 0;
			// the other dots keep their prefab sprite.
			if(i == 0)
			{
				pointObj.GetComponent<UISprite>().spriteName = "ig_emot_point_normal";
				currentPageCnt = i;
				oldPageCnt = currentPageCnt;
			}

			arrayPoint.Add(pointObj);
		}
		
		// Lays out both grids once all pages and dots have been added.
		ugRoot.Reposition();
		ugRootPage.Reposition();
	}

	/// <summary>
	/// Only objects carrying ActiveconItem get the collider setting; buy items are skipped.
	/// </summary>
	void ItemCollider(bool collider)
	{
		for(int i = 0; i < activeConList.Count; i++)
		{
			if(activeConList[i].GetComponent<ActiveconItem>() != null)
			{
				activeConList[i].GetComponent<ActiveconItem>().SetCollider(collider);
			}
		}
	}

	/// <summary>
	/// Linear search of the shared owned list by activecon index.
	/// </summary>
	bool CheckActiveconItem(int idx)
	{
		for(int i = 0; i < gPTBuffer.activeconList.Count; i++)
		{
			if(idx == gPTBuffer.activeconList[i].activeconIndex)
				return true;
		}

		return false;
	}

	//scroll window
	void OnScrollWindowMomentumMove()
	{
		// The page is the clip offset plus half a page, divided by the page width and truncated.
		// For example, width 800 and offset 1300 give 1700/800, which is page 2, so the page
		// covering most of the view wins.
		float checkY = m_ScrollView.panel.clipOffset.x;
		currentPageCnt = (int)((checkY + Panel_Size_W/2)/Panel_Size_W);
		
		if(currentPageCnt != oldPageCnt)
		{
			ChangeSprite();
		}
	}
	
	void OnScrollWindowDragFinished()
	{
		float checkY = m_ScrollView.panel.clipOffset.x;
		// When scrolling stops, a fixed 30 replaces the half-page shift: width 800 and offset 790
		// give 820/800, which is page 1.
		currentPageCnt = (int)((checkY + 30)/Panel_Size_W);
		
		if(currentPageCnt != oldPageCnt)
		{
			ChangeSprite();
		}
	}

	void ChangeSprite()
	{
		// Dims the previous dot and lights the new one, then records the new page so the next
		// change dims the right dot.
		arrayPoint[oldPageCnt].GetComponent<UISprite>().spriteName   = "ig_emot_point_disable";
		arrayPoint[currentPageCnt].GetComponent<UISprite>().spriteName = "ig_emot_point_normal";

		oldPageCnt = currentPageCnt;
	}

	/// <summary>
	/// Each label's text comes from GameSceneManager.LanguageConvert with a numeric key. The Capsa
	/// and Pendu keys are shared by three label pairs.
	/// </summary>
	public void LanguageChange()
	{
		Label_Title.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(18)); //profile

		Label_BtnFriendReqeust.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(19)); //Friend request
		Label_Activecon.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1105));		//Animation card
		Label_Records.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(2604));			//Play Record

		Label_WiningChip.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1106));			//Winning chips
		Label_LosingChips.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1108));			//Losing chips
		Label_Play.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1110));					//Play

		Label_TopHand.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1115));			//Top hand
		Label_WinningRate.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1120));			//Winning

		Label_PlayCapsa.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1111));			//Capsa
		Label_PlayPendu.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1113));			//Pendu

		Label_TopHandCapsa.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1111));		//Capsa
		Label_TopHandPendu.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1113));		//Pendu

		Label_WinningRateCapsa.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1111));	//Capsa
		Label_WinningRatePendu.text = string.Format("{0}", GameSceneManager.Instance.LanguageConvert(1113));	//Pendu
	}
	#endregion
}
