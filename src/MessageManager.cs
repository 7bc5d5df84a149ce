/*
 * Drives the message panel's three tabs: inbox, sent and blocked users. A toggle handler sets the
 * active tab index and asks the server for that tab's list. The reply comes back through the
 * matching UpdateInfo method, which rebuilds the grid rows. Each tab keeps a data list and a list
 * of spawned row objects, matched to messages by idx or to blocked users by id. Deletes go through
 * the SendDel methods, which park a callback object and method name until the matching Del reply
 * handler fires it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MessageManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; rows and the detail popup reach the manager through it.
	/// </summary>
	public static MessageManager Instance = null;
	
  	private List<GameObject> l_inbox_user = new List<GameObject>();
	public SerializableList<stMessage> inboxMsgList = new SerializableList<stMessage>();

	private List<GameObject> l_send_user = new List<GameObject>();
	private SerializableList<stMessage> sendMsgList = new SerializableList<stMessage>();
	
	private List<GameObject> l_block_user = new List<GameObject>();
	private SerializableList<stMessageBlockUser> blockMsgList = new SerializableList<stMessageBlockUser>();
	
	public Animator A_Edge;
	
	/// <summary>
	/// Active tab: 0 inbox, 1 sent, 2 blocked. Only the toggle handlers set it; ReqMsgBoxList,
	/// MsgDetail and the update methods read it.
	/// </summary>
	private int MessageIdx;
	
	public GameObject[] Msg_Tab;
	
	
	/// <summary>
	/// Object and method name to call through SendMessage once a delete reply arrives; cleared
	/// after each reply.
	/// </summary>
	private GameObject retryEventObj;
	private string retryEventName = string.Empty;
	
	
	public UIScrollView InBox_ScrollView;
	public UIGrid InBox_Grid;
	public GameObject InBoxItem;
	
	public UIScrollView Send_ScrollView;
	public UIGrid Send_Grid;
	public GameObject SendItem;
	
	public UIScrollView Block_ScrollView;
	public UIGrid Block_Grid;
	public GameObject BlockItem;
	public GameObject BlockUser;
	
	public GameObject Block_Popup;
	/// <summary>
	/// User id waiting for unblock confirmation; ShowBlockPopup sets it and UnBlockNo empties it.
	/// </summary>
	private string blockUserId;
	
	public GameObject L_Warning_InBox;
	public GameObject L_Warning_Send;
	public GameObject L_Warning_Block;
	
	void Awake()
	{
		Instance = this;
	}
	
	/// <summary>
	/// Clears only the tracking lists and data. Row objects already under the grids stay in the
	/// scene.
	/// </summary>
	public void Initialize()
	{
		A_Edge.SetBool("on", false);
		l_inbox_user.Clear();
		inboxMsgList.Clear();
	
		l_send_user.Clear();
		sendMsgList.Clear();
		
		l_block_user.Clear();
		blockMsgList.Clear();
	}
	
	/// <summary>
	/// Back-button handling, one layer per call, in this order: write popup, detail popup, block
	/// popup, then the panel itself. Returns false when nothing was open.
	/// </summary>
	public bool CheckShowPopup(){
		if(WriteMessagePopup.Instance.CheckShowPopup()){
			return true;
		}
		if(MessageDetail.Instance != null){
			if(MessageDetail.Instance.CheckShowPopup()){
				return true;
			}
		}
		if(Block_Popup.activeSelf){
			Block_Popup.SetActive(false);
			return true;
		}
		if(A_Edge.gameObject.activeSelf){
			CloseAniStart();
			return true;
		}
		return false;
	}
	public void ActiveOnOff(bool onoff){
		A_Edge.gameObject.SetActive(onoff);
	}
	
	public void ShowAniStart()
    {
		ActiveOnOff(true);
		A_Edge.SetBool("on", true);
		MainHomeSocketProcess.Instance.Req_SendFriend(2);
    }
	public void CloseAniStart()
    {
		WriteMessagePopup.Instance.ClosePopup();
		A_Edge.SetBool("on", false);
    }
	
	/// <summary>
	/// Re-requests the current tab's list; every value above 1 falls to the block list.
	/// </summary>
	public void ReqMsgBoxList()
	{
		if (MessageIdx == 0)
		{
			MainHomeSocketProcess.Instance.Req_RecvMessage();
		}
		else if (MessageIdx == 1)
		{
			MainHomeSocketProcess.Instance.Req_Get_SendMessage();
		}
		else
		{
			MainHomeSocketProcess.Instance.Req_MsgBlockUser();
		}
	}
	
	/// <summary>
	/// Toggle callback, where UIToggle.current is the toggle that fired. On selection it shows tab
	/// 0, requests the inbox and hides the other tabs' empty warnings. On deselection it only hides
	/// the tab.
	/// </summary>
	public void InBox()
	{
		UIToggle toggle = UIToggle.current;
		if(toggle.value) {
			MessageIdx = 0;
			Msg_Tab[0].SetActive(true);
			MainHomeSocketProcess.Instance.Req_RecvMessage();
			L_Warning_Send.SetActive(false);
			L_Warning_Block.SetActive(false);
		}
		else {
			Msg_Tab[0].SetActive(false);
		}
	}
	public void SendBox()
	{
		UIToggle toggle = UIToggle.current;
		if(toggle.value) {
			MessageIdx = 1;
			Msg_Tab[1].SetActive(true);
			MainHomeSocketProcess.Instance.Req_Get_SendMessage();
			L_Warning_InBox.SetActive(false);
			L_Warning_Block.SetActive(false);
		}
		else {
			Msg_Tab[1].SetActive(false);
		}
	}
	public void BlockBox()
	{	
		UIToggle toggle = UIToggle.current;
		if(toggle.value) {
			MessageIdx = 2;
			Msg_Tab[2].SetActive(true);
			
			MainHomeSocketProcess.Instance.Req_MsgBlockUser();
			L_Warning_InBox.SetActive(false);
			L_Warning_Send.SetActive(false);
			
			
		}
		else {
			Msg_Tab[2].SetActive(false);
		} 
	}
	
    /// <summary>
    /// Incremental rebuild. Rows whose idx is missing from the new list are destroyed, then rows
    /// are spawned only for new idx values. Example: rows for idx 5 and 7 and a reply holding 7 and
    /// 9 leave the 5 row destroyed, the 7 row kept and a 9 row added.
    /// </summary>
    public void InboxUpdateInfo(SerializableList<stMessage> messagesList)
    {
        inboxMsgList.Clear();
        inboxMsgList = messagesList;

        if (inboxMsgList == null || inboxMsgList.Count == 0)
        {
            NGUITools.DestroyChildren(InBox_Grid.gameObject.transform);
            l_inbox_user.Clear();

            if (!L_Warning_InBox.gameObject.activeSelf)
            {
				L_Warning_InBox.gameObject.SetActive(true);
            }
        }
        else
        {
			if (L_Warning_InBox.gameObject.activeSelf)
			{
				L_Warning_InBox.gameObject.SetActive(false);
			}
			
            // i advances only when the row survives, because Remove shifts the next row into slot
            // i.
            for (int i = 0; i < l_inbox_user.Count; )
            {
                if (!CheckDelMessageList(inboxMsgList, l_inbox_user[i].GetComponent<InBoxItem>().GetUserIdx()))
                {
                    NGUITools.Destroy(l_inbox_user[i]);
                    l_inbox_user.Remove(l_inbox_user[i]);
                }
                else
                {
                    i++;
                }
            }

			List<GameObject> NewAdd = new List<GameObject>();
			
            for (int i = 0; i < inboxMsgList.Count; i++)
            {
                if (!CheckAddMessageList(l_inbox_user, inboxMsgList[i].idx))
                {
					// If the user switched tabs before the reply arrived, spawning stops at the
					// first new message.
					if (MessageIdx != 0) {
						break;
					}
					stMessage
						local_itemData = inboxMsgList[i];
					
					GameObject
						obj = NGUITools.AddChild(InBox_Grid.gameObject, InBoxItem);
					
					InBoxItem
						local_objItem = obj.GetComponent<InBoxItem>();
					
					local_objItem.UpdateUI(local_itemData);

					NewAdd.Add(obj);
                }
            }
			
			// New rows join l_inbox_user only after the loop, so the check inside the loop sees
			// only older rows. An idx repeated in the reply gets a row each time.
			for (int i = 0; i < NewAdd.Count; i++)
			{
				l_inbox_user.Add(NewAdd[i]);
			}
			NewAdd.Clear();
        }
        
        // Runs on both paths, so after any change the grid lays out again and the scroll view
        // resets to its start.
        InBox_Grid.Reposition();
        InBox_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }
	
	/// <summary>
	/// Same incremental rebuild as the inbox, for rows found through SendItem. Here each removal
	/// also repositions the grid at once. New rows join l_send_user as they are made, so NewAdd
	/// stays empty and an idx repeated in the reply gets only one row.
	/// </summary>
	public void SendUpdateInfo(SerializableList<stMessage> messagesList)
    {
        sendMsgList.Clear();
        sendMsgList = messagesList;

        if (sendMsgList == null || sendMsgList.Count == 0)
        {
            NGUITools.DestroyChildren(Send_Grid.gameObject.transform);
            l_send_user.Clear();

            if (!L_Warning_Send.gameObject.activeSelf)
            {
				L_Warning_Send.gameObject.SetActive(true);
            }
        }
        else
        {
			if (L_Warning_Send.gameObject.activeSelf)
			{
				L_Warning_Send.gameObject.SetActive(false);
			}
            for (int i = 0; i < l_send_user.Count; )
            {
                if (!CheckDelMessageList(sendMsgList, l_send_user[i].GetComponent<SendItem>().GetUserIdx()))
                {
                    NGUITools.Destroy(l_send_user[i]);
                    l_send_user.Remove(l_send_user[i]);
					
					Send_Grid.Reposition();
        			Send_ScrollView.GetComponent<UIScrollView>().ResetPosition();
                }
                else
                {
                    i++;
                }
            }

			List<GameObject> NewAdd = new List<GameObject>();
            for (int i = 0; i < sendMsgList.Count; i++)
            {
                if (!CheckAddMessageList(l_send_user, sendMsgList[i].idx))
                {
					// Tab 1 is the sent tab; a reply that lands after a tab switch stops spawning.
					if (MessageIdx != 1) {
						break;
					}
					stMessage
						local_itemData = sendMsgList[i];
					
					GameObject
						obj = NGUITools.AddChild(Send_Grid.gameObject, SendItem);
					
					SendItem
						local_objItem = obj.GetComponent<SendItem>();
					
					local_objItem.UpdateUI(local_itemData);

                    l_send_user.Add(obj);
                }
            }
			
			for (int i = 0; i < NewAdd.Count; i++)
			{
				l_send_user.Add(NewAdd[i]);
			}
			NewAdd.Clear();
        }
        
        Send_Grid.Reposition();
        Send_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }
	
	/// <summary>
	/// Full rebuild: every row is destroyed and recreated, with two users per row container, left
	/// then right. Example: 5 users give 3 containers holding users 0-1, 2-3 and 4.
	/// </summary>
	public void BlockUserUpdateInfo(SerializableList<stMessageBlockUser> blockUserList)
    {
		if (blockUserList == null || blockUserList.Count == 0)
        {
            if (!L_Warning_Block.gameObject.activeSelf)
            {
				L_Warning_Block.gameObject.SetActive(true);
            }
        }else {
			if (L_Warning_Block.gameObject.activeSelf)
			{
				L_Warning_Block.gameObject.SetActive(false);
			}
		} 
		
        blockMsgList.Clear();
        blockMsgList = blockUserList;
        //리스트 초기화
        NGUITools.DestroyChildren(Block_Grid.gameObject.transform);
        l_block_user.Clear();
		
		//2개의 유저가 하나의 아이템으로 들어감..
		List<GameObject> NewAdd = new List<GameObject>();
		int localCreateItemCnt = 0;
		//새로운 차단목록을 기준으로 해서 다시 만든다
        for (int localInt = 0; localInt < blockMsgList.Count; localInt++)
        {
            // The id check runs against the emptied row list, so every pass sets the same count:
            // Count/2 rounded up. For example, 5 gives 3 and 4 gives 2. An empty list leaves it at
            // 0 and spawns nothing.
            if (!CheckBlockAddMessageList(l_block_user, blockMsgList[localInt].id) )
            {
				//생성할 짝수 아이템개수 계산
				if (blockUserList.Count % 2 == 0) { 
					localCreateItemCnt = blockUserList.Count / 2;
				}
				else {
					localCreateItemCnt = blockUserList.Count / 2 + 1;
				}
            }
		}
		//개수만큼 아이템 생성
		for (int localCnt = 0; localCnt < localCreateItemCnt; localCnt++)
		{
			GameObject localObj = NGUITools.AddChild(Block_Grid.gameObject, BlockItem);
			 
			int localCnt2 = 0;
			
			// A container holds two users when both fit in the list, otherwise one. With 5 users,
			// container 2 gives (2+1)*2 = 6 > 5, so it holds one user, at index 4.
			if ((localCnt + 1) * 2 <= blockUserList.Count) {
				localCnt2 = 2;
			}
			else {
				localCnt2 = 1;
			}
			
			for (int localCnt3 = 0; localCnt3 < localCnt2; localCnt3++) {
				// Stops filling once the user has left the block tab.
				if (MessageIdx != 2) {
                    break;
            	}
				stMessageBlockUser localData = blockUserList[localCnt * 2 + localCnt3];
				//2개의 유저를 아이템안에 넣어준다
				GameObject localObj2 = NGUITools.AddChild(localObj, BlockUser);
				BlockUserItem localObjItem = localObj2.GetComponent<BlockUserItem>();
				localObjItem.UpdateUI(localData);
				
				if (localCnt3 % 2 == 0) //좌
            	{
                	
                	localObj2.transform.localPosition = new Vector3(-225f, 0, 0);
            	}
				else { //우
					localObj2.transform.localPosition = new Vector3(218f, 0, 0);
				}
				//2개의 유저를 생성된 아이템안에 넣어준다
				NewAdd.Add(localObj2);
			}
		}
		for (int num = 0; num < NewAdd.Count; num++)
		{
			l_block_user.Add(NewAdd[num]);
		}
		NewAdd.Clear();

        Block_Grid.Reposition();
        Block_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }
	
	#region 메세지 관련-----------------------------------------
	/// <summary>
	/// True when idx is still in the server list, which means the row stays; false for an empty
	/// list.
	/// </summary>
	private bool CheckDelMessageList(List<stMessage> fList, long idx)
    {
        for (int i = 0; i < fList.Count; i++)
        {
            if (idx == fList[i].idx)
            {
                return true;
            }
        }
        return false;
    }
	private bool CheckDelBlockMsgList(List<stMessageBlockUser> fList, string id)
    {
        for (int i = 0; i < fList.Count; i++)
        {
            if (id == fList[i].id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks whether a row with this idx already exists. The row type follows the list passed in,
    /// inbox rows or sent rows.
    /// </summary>
    private bool CheckAddMessageList(List<GameObject> fList, long idx)
    {
		// Picks the row component by comparing list references, so any other list returns false
		// without scanning.
		if (fList == l_inbox_user)
		{
        	for (int i = 0; i < fList.Count; i++)
        	{
            	if (fList[i].GetComponent<InBoxItem>().GetUserIdx() == idx)
            	{
                	return true;
            	}
        	}
		}
		else if (fList == l_send_user)
		{
			for (int i = 0; i < fList.Count; i++)
        	{
            	if (fList[i].GetComponent<SendItem>().GetUserIdx() == idx)
            	{
                	return true;
            	}
        	}
		}
        return false;
    }
	/// <summary>
	/// Compares ids by string equality; an empty row list returns false.
	/// </summary>
	private bool CheckBlockAddMessageList(List<GameObject> fList, string id)
    {
        for (int i = 0; i < fList.Count; i++)
        {
            if (fList[i].GetComponent<BlockUserItem>().GetUserId() == id)
            {
                return true;
            }
        }
        return false;
    }
	#endregion
	
	public void ShowBlockPopup(string userId)
	{
		blockUserId = userId;
		Block_Popup.SetActive(true);
	}
	
	/// <summary>
	/// Does nothing when no user is pending. The popup closes only after the request is sent, and
	/// blockUserId keeps its value.
	/// </summary>
	public void UnBlockYes()
	{
		if (blockUserId == string.Empty || blockUserId == null)
		{
			return;
		}
		
		MainHomeSocketProcess.Instance.Req_DelMsgBlockUser(blockUserId);
		Block_Popup.SetActive(false);
	}
	
	public void UnBlockNo()
	{
		blockUserId = string.Empty;
		Block_Popup.SetActive(false);
	}
	
	/// <summary>
	/// Server callback after an unblock: refetches the whole block list instead of removing
	/// targetId locally.
	/// </summary>
	public void DelMsgBlockUser(string targetId)
	{
		MainHomeSocketProcess.Instance.Req_MsgBlockUser();
	}
	
	/// <summary>
	/// Stores the callback before the request. A second delete before the reply overwrites it, so
	/// only the latest caller is notified.
	/// </summary>
	public void SendDelSendMsg(GameObject obj, string functionName, long msgidx)
	{
		this.retryEventObj = obj;
		this.retryEventName = functionName;
		
		MainHomeSocketProcess.Instance.Req_SendMsgDel(msgidx);
	}
	
	/// <summary>
	/// Reply handler: refreshes the sent list and fires the stored callback by name through Unity
	/// SendMessage. It then clears the callback so it fires only once.
	/// </summary>
	public void DelSendMsg(long msgidx)
	{
		MainHomeSocketProcess.Instance.Req_Get_SendMessage();
		
		if (this.retryEventObj != null && this.retryEventName.Length > 0)
		{
			this.retryEventObj.SendMessage(this.retryEventName);
		}
		this.retryEventObj = null;
		this.retryEventName = string.Empty;
	}
	
	public void SendDelRecvMsg(GameObject obj, string functionName, long msgidx)
	{
		this.retryEventObj = obj;
		this.retryEventName = functionName;
		
		MainHomeSocketProcess.Instance.Req_RecvMsgDel(msgidx);
	}
	
	public void DelRecvMsg(long msgidx)
	{
		MainHomeSocketProcess.Instance.Req_RecvMessage();
		
		if (this.retryEventObj != null && this.retryEventName.Length > 0)
		{
			this.retryEventObj.SendMessage(this.retryEventName);
		}
		this.retryEventObj = null;
		this.retryEventName = string.Empty;
	}


	public void MessageWrite(string nick)
    {
        WriteMessagePopup.Instance.ShowPopup(nick);
    }
	
	/// <summary>
	/// Finds the message in the current tab's data list, then the matching row for its avatar
	/// texture. If no row matches, null is passed on. Tab 2 opens nothing.
	/// </summary>
	public void MsgDetail(long Idx)
	{
		if (MessageIdx == 0)
		{
			for (int i = 0; i < inboxMsgList.Count; i++) {
				if (inboxMsgList[i].idx == Idx) {
					
					UITexture texture = null;
					for (int j = 0; j < l_inbox_user.Count; j++)
					{
						if (l_inbox_user[j].GetComponent<InBoxItem>().GetUserIdx() == Idx)
						{
							texture = l_inbox_user[j].GetComponent<InBoxItem>().T_Img;
						}
					}
					
					MessageDetail.Instance.ShoWPopup(inboxMsgList[i], MessageIdx, texture);
					break;
				}
			}
		}
		else if(MessageIdx == 1)
		{
			for (int i = 0; i < sendMsgList.Count; i++) {
				if (sendMsgList[i].idx == Idx) {
					UITexture texture = null;
					for (int j = 0; j < l_send_user.Count; j++)
					{
						if (l_send_user[j].GetComponent<SendItem>().GetUserIdx() == Idx)
						{
							texture = l_send_user[j].GetComponent<SendItem>().T_Img;
						}
					}
					
					MessageDetail.Instance.ShoWPopup(sendMsgList[i], MessageIdx, texture);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Closes the block popup first, then hands panel closing to MainHomePopupManager.
	/// </summary>
	public void ClickCloseButton()
	{
		if(Block_Popup.activeSelf){
			Block_Popup.SetActive(false);
		}
		MainHomePopupManager.Instance.CloseAniStart();
	}
}
