/*
 * Drives a friends popup with a Facebook invite tab and a game-friends tab, which has its own
 * sent-request and received-request sub-tabs. ShowAniStart opens the panel and asks for the
 * current tab's data. Facebook data comes from FBManager and is bound to a reusable scroll view by
 * count alone. Game-friend data is requested from MainHomeSocketProcess with status 0 (sent), 1
 * (received) or 2 (friends), and replies arrive in RequestListResult. Each list is then reconciled
 * against its grid: rows whose id is gone are destroyed and new ids get a prefab instance. The
 * GameObject lists must mirror the grid children, because the add check searches those lists by
 * id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Facebook.Unity;
using Facebook.MiniJSON;

public class FriendsManager : MonoBehaviour
{
	public static FriendsManager Instance;

	/// <summary>
	/// Its "on" bool plays the open and close animations, and CheckShowPopup tests its GameObject's
	/// active state to decide whether the popup is showing.
	/// </summary>
	public Animator A_Edge;

	private List<GameObject> FacebookfriendList = new List<GameObject>();
	/// <summary>
	/// Holds the game-friend rows under F_Game_Grid. After GameFriendUpdateInfo runs, each id in
	/// gPTBuffer.f_MyList has exactly one row here.
	/// </summary>
	private List<GameObject> friendList = new List<GameObject>();

	private List<GameObject> SentfriendList = new List<GameObject>();
	/// <summary>
	/// Holds the last sent-request list from the server. RequestListResult replaces it by reference
	/// rather than copying it.
	/// </summary>
	private SerializableList<stFriend> f_SentList = new SerializableList<stFriend>();

	private List<GameObject> RecvfriendList = new List<GameObject>();
	private SerializableList<stFriend> f_RecvList = new SerializableList<stFriend>();

	/// <summary>
	/// Tab 0 is Facebook and tab 1 is game friends; this decides what ReqFriendPopupList fetches.
	/// </summary>
	private int TabIdx = 0;

	public GameObject[] Friend_Tab;

	// 페이스북
	public UIReuseScrollView Facebook_Game_ReuseScrollView;
	public GameObject Facebook_GameItem;
	public UILabel L_FacebookFriendCount;
	public UISlider S_Invite_Slider;

	public UILabel[] L_Reward;

	public UILabel L_Warning;

	public UILabel L_Chips;

	// 게임친구
	public UIScrollView F_Game_ScrollView;
	public UIGrid F_Game_Grid;
	public GameObject F_GameItem;
	public UILabel L_FriendCount;
	public GameObject L_FriendWarning;

	// 보낸요청
	public UIScrollView F_Sent_ScrollView;
	public UIGrid F_Sent_Grid;
	public GameObject F_SentItem;
	public UILabel L_SentCount;

	// 받은요청
	public UIScrollView F_Recv_ScrollView;
	public UIGrid F_Recv_Grid;
	public GameObject F_RecvItem;

	public GameObject L_Sent;
	public GameObject L_Recv;

	/// <summary>
	/// 0 selects the sent-request sub-tab and 1 the received one; the choice is kept so a later
	/// refresh re-fetches the same sub-tab.
	/// </summary>
	private int sentRecvTabIdx = 0;



	void Awake()
	{
		Instance = this;

		// This runs inside Awake, so the GameSceneManager and AssetBundleManager instances must
		// already be set at that point.
		UpdateRewardInfo();
	}

	public void UpdateRewardInfo()
	{
		string msgFormat = GameSceneManager.Instance.LanguageConvert(1506);
		string chips = AssetBundleManager.Instance.json_Basic["10"].Value;//칩
		L_Chips.text = string.Format(msgFormat, chips) ;

		string msgFormat1 = GameSceneManager.Instance.LanguageConvert(1107);

		// Reward label i reads invite-reward key i+1, so three labels read keys "1", "2" and "3".
		for (int i = 0; i < L_Reward.Length; i++)
		{
			string index = (i + 1).ToString();
			long value = AssetBundleManager.Instance.json_inviteReward[index].Goods_Value;

			L_Reward[i].text = string.Format(msgFormat1, Function.GetMoney(value,false,false));
		}
	}
	// Use this for initialization
	void Start()
	{
		friendList.Clear();
		SentfriendList.Clear();
		RecvfriendList.Clear();

	}

	public void Initialize()
	{
		A_Edge.SetBool("on", false);

		// Only the tracking and data lists are cleared here; rows already parented to the grids
		// are not destroyed.
		friendList.Clear();

		SentfriendList.Clear();

		RecvfriendList.Clear();

		f_SentList.Clear();
		f_RecvList.Clear();
	}

	public bool CheckShowPopup()
	{
		// Returns true after starting the close animation, so the caller knows an open popup
		// consumed the call.
		if (this.A_Edge.gameObject.activeSelf)
		{
			CloseAniStart();
			return true;
		}
		return false;
	}

	public void ActiveOnOff(bool onoff)
	{
		A_Edge.gameObject.SetActive(onoff);
	}

	public void ShowAniStart()
	{
		// The object is activated before its "on" bool is set, so the animator is running when the
		// bool changes.
		ActiveOnOff(true);

		A_Edge.SetBool("on", true);

		ReqFriendPopupList();
	}

	public void CloseAniStart()
	{
		A_Edge.SetBool("on", false);
	}

	public void UpdateData()
	{
		// The reuse scroll view only needs a count of invitable friends; Refresh then re-binds the
		// visible panels to that count.
		Resize (FBManager.Instance.invitable_facebook_friends.Count);

		// Force it to refresh all panels
		Refresh ();
	}

	public void InviteCallbackProcess()
	{
		// The label shows how many IDs have been invited, not how many friends can still be
		// invited.
		int cur_count = FBManager.Instance.inviteFacebookIDList.Count;

		string msg = GameSceneManager.Instance.LanguageConvert(1505);
		L_FacebookFriendCount.text = string.Format(msg, cur_count);

		// Init, Resize and Refresh run in this order to rebuild the view after the invitable list
		// shrinks.
		Facebook_Game_ReuseScrollView.Init ();
		Facebook_Game_ReuseScrollView.Resize(FBManager.Instance.invitable_facebook_friends.Count);
		Facebook_Game_ReuseScrollView.Refresh();
	}

	// Changes the size of all panels
	public void Resize (int iCount)
	{
		if (null != Facebook_Game_ReuseScrollView)
		{
			Facebook_Game_ReuseScrollView.Resize(iCount);
		}
	}

	// Force the scroll view to update all panels
	public void Refresh ()
	{
		if (null != Facebook_Game_ReuseScrollView)
		{
			Facebook_Game_ReuseScrollView.Refresh ();
		}
	}


	// Force the scroll view to reset back to its original position
	public void ResetScroll ()
	{
		if (null != Facebook_Game_ReuseScrollView)
		{
			Facebook_Game_ReuseScrollView.SetScrollValue (0f);
		}
	}

	public void ReqFriendPopupList()
	{
		if( TabIdx == 0 )	// 페이스북 친구
		{
			FacebookFriendUpdateInfo ();
		}
		else
		{
			// The friend list (2) is requested first. Its reply also re-requests the current
			// sub-tab, so the sub-tab list is requested twice on this path.
			MainHomeSocketProcess.Instance.Req_SendFriend (2);
			
			if( sentRecvTabIdx == 0 )	// 보낸요청
			{
				MainHomeSocketProcess.Instance.Req_SendFriend (0);
			}
			else	// 받은요청
			{
				MainHomeSocketProcess.Instance.Req_SendFriend (1);
			}
		}
	}

	// 탭 리시버 함수
	public void FaceBookTab()
	{
		// UIToggle.current is the toggle whose change fired this callback, so it is valid only
		// while the callback runs.
		UIToggle m_Toggle = UIToggle.current;

		if(m_Toggle.value )
		{
			TabIdx = 0;
			UpDateFaceBookTab();
		}
		else
		{
			Friend_Tab[0].SetActive (false);
		}
	}

	// 페이스북 탭
	void UpDateFaceBookTab()
	{
		Friend_Tab[0].SetActive (true);
		// Device type 3 shows the unsupported-device message, login kind 2 hides the warning, and
		// any other login shows the log-in-with-Facebook message.
		if(gPTBuffer.deviceType == 3) {
			L_Warning.gameObject.SetActive (true);
			L_Warning.text = GameSceneManager.Instance.LanguageConvert(100001);// "페이스북을 지원하지 않는 기기입니다.";
		} else if(gPTBuffer.IsLoginKind == 2) {
			L_Warning.gameObject.SetActive (false);
		} else  {
			L_Warning.gameObject.SetActive (true);
			L_Warning.text = GameSceneManager.Instance.LanguageConvert(100002);// "페이스북으로 로그인 후 사용이 가능합니다.";
		}
		L_Sent.SetActive(false);
		L_Recv.SetActive(false);
	}

	// 게임친구 탭
	public void GameFriendTab()
	{
		UIToggle m_Toggle = UIToggle.current;
		
		if(m_Toggle.value )
		{
			TabIdx = 1;

			Friend_Tab[1].SetActive (true);

			// Only the friend list is requested here; the sub-tab list follows from the status-2
			// branch of RequestListResult.
			MainHomeSocketProcess.Instance.Req_SendFriend (2);
		}
		else
		{
			Friend_Tab[1].SetActive (false);
		}
	}


	// 보낸요청
	public void SentTab()
	{
		UIToggle m_Toggle = UIToggle.current;

		if(m_Toggle.value )
		{
			sentRecvTabIdx = 0;

			F_Sent_ScrollView.gameObject.SetActive(true);
			F_Recv_ScrollView.gameObject.SetActive(false);

			MainHomeSocketProcess.Instance.Req_SendFriend (0);

			// The received-side empty label is hidden so it does not show through on the sent tab.
			L_Recv.SetActive(false);
		}
		else
		{
			// Do Nothing...
		}
	}

	// 받은요청
	public void RecvTab()
	{
		UIToggle m_Toggle = UIToggle.current;
		
		if(m_Toggle.value )
		{
			sentRecvTabIdx = 1;

			F_Sent_ScrollView.gameObject.SetActive(false);
			F_Recv_ScrollView.gameObject.SetActive(true);

			MainHomeSocketProcess.Instance.Req_SendFriend (1);

			// The sent-side empty label is hidden for the same reason on the received tab.
			L_Sent.SetActive(false);
		}
		else
		{
			// Do Nothing...
		}

	}

	/****SERVER SOCKET PROCESSING******/
	
	public void RequestListResult(R_GET_FRIENDLIST rGF)
	{
		// Status 0 and 1 replace the stored list before rebuilding it. Any other status is treated
		// as the friend list, which GameFriendUpdateInfo reads from gPTBuffer.f_MyList rather than
		// from rGF.
		if(rGF.friendStatus==0) {
			f_SentList.Clear();
			f_SentList = rGF.friendList;
			SentFriendUpdateInfo();
		} else if(rGF.friendStatus==1) {
			f_RecvList.Clear();
			f_RecvList = rGF.friendList;
			RecvFriendUpdateInfo();
		} else {
			if( sentRecvTabIdx == 0 )	// 보낸요청
			{
				MainHomeSocketProcess.Instance.Req_SendFriend (0);
			}
			else	// 받은요청
			{
				MainHomeSocketProcess.Instance.Req_SendFriend (1);
			}
			GameFriendUpdateInfo();
		}
	}

	// 초대요청 팝업 후 처리 
	// 페이스북 친구 삭제
	public void TestRemove(string id)
	{
		// A list with one or zero entries is cleared without comparing the id. Otherwise the scan
		// runs from the end, removes the first match and stops. Either way the view is rebuilt
		// afterward.
		if (FBManager.Instance.invitable_facebook_friends.Count <= 1)
			FBManager.Instance.invitable_facebook_friends.Clear ();
		else
		{
			for (int i = (FBManager.Instance.invitable_facebook_friends.Count - 1); i >= 0; i--) 
			{
				if(id == FBManager.Instance.invitable_facebook_friends[i].Id)
				{
					FBManager.Instance.invitable_facebook_friends.Remove (FBManager.Instance.invitable_facebook_friends[i]);
					break;
				}
			}
		}
		
		InviteCallbackProcess();
	}
	

	/******** USER_INFO UPDATE ***********/
	// 페이스북 친구 리스트
	public void FacebookFriendUpdateInfo()
	{
		// Sets the tab warning and the count label, rewinds the scroll to 0, then lets UpdateData
		// size the view to the invitable list.
		UpDateFaceBookTab();

		int cur_count = FBManager.Instance.inviteFacebookIDList.Count;

		string msg = GameSceneManager.Instance.LanguageConvert(1505);
		L_FacebookFriendCount.text = string.Format(msg, cur_count);

		Facebook_Game_ReuseScrollView.Init();
		ResetScroll ();

		UpdateData ();
	}

	// 초대요청 팝업 후 처리 
	// 페이스북 친구 삭제
	public void InviteFriends_CheckRemove(string pictureUrl)
	{
		// Matches on pictureUrl rather than id and leaves the view unchanged; the caller must
		// refresh it.
		for (int i = 0; i < FBManager.Instance.invitable_facebook_friends.Count; i++) 
		{
			if(FBManager.Instance.invitable_facebook_friends[i].pictureUrl == pictureUrl)
			{
				FBManager.Instance.invitable_facebook_friends.Remove (FBManager.Instance.invitable_facebook_friends[i]);
			}
		}
	}

	// 페이스북 친구 요청 OK
	public void RequestOK()
	{
	}


	// 게임친구 리스트
	public void GameFriendUpdateInfo()
	{
		// The label shows the count of f_MyList itself.
		L_FriendCount.text = gPTBuffer.f_MyList.Count.ToString ();
		if(gPTBuffer.f_MyList == null || gPTBuffer.f_MyList.Count == 0)
		{
			NGUITools.DestroyChildren (F_Game_Grid.gameObject.transform);

			friendList.Clear ();
			if(!L_FriendWarning.activeSelf) 
				L_FriendWarning.SetActive (true);
		}
		else
		{
			if(L_FriendWarning.activeSelf) 
				L_FriendWarning.SetActive (false);
			// 없어진것들 삭제
			int num = 0;
			// num advances only when a row is kept, because Remove shifts later rows down. For
			// rows [a,b,c] with b gone, num 1 removes b, and c, now at index 1, is checked next.
			while(num < friendList.Count )
			{
				if(!CheckDelFriendList (gPTBuffer.f_MyList, friendList[num].GetComponent<F_GameItem> ().getId ()))
				{
					NGUITools.Destroy (friendList[num]);
					friendList.Remove (friendList[num]);
				} else {
					num++;
				}
			}
			// 추가된것들 추가
			for(int i=0; i< gPTBuffer.f_MyList.Count; i++)
			{
				// Status 2 makes the lookup read F_GameItem ids, so a row is added only for an id
				// with no existing row.
				if(!CheckAddFriendList (friendList, gPTBuffer.f_MyList[i].id,2 )) {
					stFriend itemData = gPTBuffer.f_MyList[i];
					GameObject go = NGUITools.AddChild (F_Game_Grid.gameObject, F_GameItem);
					F_GameItem item = go.GetComponent<F_GameItem>();
					item.UpdateUI(itemData);
					friendList.Add(go);
				}
			}
		}
		// Repositions once after all removals and additions so the grid lays out the final set of
		// rows.
		F_Game_Grid.Reposition ();
		
		// Scroll View의 위치를 0에서 시작하도록 리셋해준다.
		F_Game_ScrollView.GetComponent<UIScrollView>().ResetPosition();
	}

	// 보낸요청 리스트
	public void SentFriendUpdateInfo()
	{
		// Sent requests go through the same destroy-then-add reconciliation as game friends, using
		// SentFriendItem ids.
		L_SentCount.text = f_SentList.Count.ToString ();
		if(f_SentList == null || f_SentList.Count == 0)
		{
			NGUITools.DestroyChildren (F_Sent_Grid.gameObject.transform);
			
			SentfriendList.Clear ();
			
			if(!L_Sent.activeSelf)
				L_Sent.SetActive (true);
		}
		else
		{
			if(L_Sent.activeSelf) 
				L_Sent.SetActive (false);
			// 없어진것들 삭제
			int num = 0;
			while(num < SentfriendList.Count )
			{
				if(!CheckDelFriendList (f_SentList, SentfriendList[num].GetComponent<SentFriendItem> ().getId ()))
				{
					NGUITools.Destroy (SentfriendList[num]);
					SentfriendList.Remove (SentfriendList[num]);
					
					// This branch also relayouts after each single removal, not only at the end.
					F_Sent_Grid.Reposition ();
					F_Sent_ScrollView.GetComponent<UIScrollView>().ResetPosition();
				} else {
					num++;
				}
			}
			// 추가된것들 추가
			for(int i=0; i< f_SentList.Count; i++)
			{
				if(!CheckAddFriendList (SentfriendList, f_SentList[i].id, 0 )) {
					
					stFriend itemData = f_SentList[i];
					
					GameObject go = NGUITools.AddChild (F_Sent_Grid.gameObject, F_SentItem);
					
					SentFriendItem item = go.GetComponent<SentFriendItem>();
					
					item.UpdateUI(itemData);
					
					SentfriendList.Add(go);
				}
			}
		}
		F_Sent_Grid.Reposition ();
		
		// Scroll View의 위치를 0에서 시작하도록 리셋해준다.
		F_Sent_ScrollView.GetComponent<UIScrollView>().ResetPosition();
	}

	// 받은요청 리스트
	public void RecvFriendUpdateInfo()
	{
		// Received requests are reconciled like sent ones but set no count label.
		if(f_RecvList == null || f_RecvList.Count == 0)
		{
			NGUITools.DestroyChildren (F_Recv_Grid.gameObject.transform);
			
			RecvfriendList.Clear ();
			
			if(!L_Recv.activeSelf)
				L_Recv.SetActive (true);
		}
		else
		{
			if(L_Recv.activeSelf) 
				L_Recv.SetActive (false);
			// 없어진것들 삭제
			int num = 0;
			while(num < RecvfriendList.Count )
			{
				if(!CheckDelFriendList (f_RecvList, RecvfriendList[num].GetComponent<RecvFriendItem> ().getId ()))
				{
					NGUITools.Destroy (RecvfriendList[num]);
					RecvfriendList.Remove (RecvfriendList[num]);
					
					F_Recv_Grid.Reposition ();
					F_Recv_ScrollView.GetComponent<UIScrollView>().ResetPosition();
				} else {
					num++;
				}
			}
			// 추가된것들 추가
			for(int i=0; i< f_RecvList.Count; i++)
			{
				if(!CheckAddFriendList (RecvfriendList, f_RecvList[i].id, 1 )) {
					
					stFriend itemData = f_RecvList[i];
					
					GameObject go = NGUITools.AddChild (F_Recv_Grid.gameObject, F_RecvItem);
					
					RecvFriendItem item = go.GetComponent<RecvFriendItem>();
					
					item.UpdateUI(itemData);
					
					RecvfriendList.Add(go);
				}
			}
		}

		F_Recv_Grid.Reposition ();
		
		// Scroll View의 위치를 0에서 시작하도록 리셋해준다.
		F_Recv_ScrollView.GetComponent<UIScrollView>().ResetPosition();
	}

	

	/// <summary>
	/// Returns true when the id is present in fList.
	/// </summary>
	bool CheckDelFaceBookFriendList(List<FaceBookFriend> fList, string id)
	{	
		for(int j=0; j<fList.Count; j++)
		{
			if(id == fList[j].Id) 
				return true;
		}
		
		return false;
	}
	

	/// <summary>
	/// Returns true when the id is still in the data list, so callers destroy rows for which it
	/// returns false.
	/// </summary>
	bool CheckDelFriendList(List<stFriend> fList, string id)
	{	
		for(int j=0; j<fList.Count; j++)
		{
			if(id == fList[j].id) 
				return true;
		}
		
		return false;
	}

	/// <summary>
	/// The status picks which component the id is read from, and any value other than 0, 1 or 2
	/// reads FaceBookItem. It must match the prefab type in fList, since GetComponent returns null
	/// for a missing component.
	/// </summary>
	bool CheckAddFriendList(List<GameObject> fList, string id, int status)
	{
		if(status == 0)	// 보낸요청
		{
			for(int i=0; i<fList.Count; i++)
			{
				if(fList[i].GetComponent<SentFriendItem>().getId() == id)
					return true;
			}
		}
		else if(status == 1)	// 받은요청
		{
			for(int i=0; i<fList.Count; i++)
			{
				if(fList[i].GetComponent<RecvFriendItem>().getId() == id)
					return true;
			}
		}
		else if(status == 2)	// 게임친구
		{
			for(int i=0; i<fList.Count; i++)
			{
				if(fList[i].GetComponent<F_GameItem>().getId() == id)
					return true;
			}
		}
		else	// 페이스북 친구
		{
			for(int i=0; i<fList.Count; i++)
			{
				if(fList[i].GetComponent<FaceBookItem>().getId() == id)
				{
					return true;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Finds the received row by id, destroys it and drops the matching data entries. The outer
	/// loop stops at the first match, since the row list has just been changed.
	/// </summary>
	public void FriendResponse(string friendID, int isAccept)
	{
		for(int i=0; i<RecvfriendList.Count; i++)
		{
			if(RecvfriendList[i].GetComponent<RecvFriendItem>().getId() == friendID)
			{
				NGUITools.Destroy (RecvfriendList[i]);
				RecvfriendList.Remove (RecvfriendList[i]);
				
				for(int j=0; j<f_RecvList.Count; j++)
				{
					if(f_RecvList[j].id == friendID)
					{
						f_RecvList.Remove (f_RecvList[j]);
					}

				}
				
				F_Recv_Grid.Reposition ();
				F_Recv_ScrollView.GetComponent<UIScrollView>().ResetPosition();
				
				if(isAccept == 1) {
					// On acceptance the friend list is requested again so the new friend appears
					// in the game-friends tab.
					MainHomeSocketProcess.Instance.Req_SendFriend (2);

					Common_Popup.Instance.SetPopup (COMMON_POPUP.NOTICE, "Friend Accept", null);
				} else {
					Common_Popup.Instance.SetPopup (COMMON_POPUP.NOTICE, "Friend Refuse", null);
				}
				
				break;
			}
		}
	}

	// 닫기 버튼
	public void ClickCloseButton()
	{
		// Closing is routed through MainHomePopupManager rather than this class's own
		// CloseAniStart.
		MainHomePopupManager.Instance.CloseAniStart();
	}

}
