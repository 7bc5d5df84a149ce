/*
 * Fills and shows the invite popup. UpdateInfo activates Obj_Invite, clears the grid, adds one
 * C_Invite_Item row per entry and then repositions the grid. A null or empty list leaves the popup
 * shown but empty. The two request methods only send a request packet for one game type each, and
 * the list itself is passed in through UpdateInfo.
 */
using UnityEngine;

using CS_PacketType;

using System.Collections.Generic;

public class C_Invite_Manager : MonoBehaviour {

	public static C_Invite_Manager Instance;
	public GameObject Obj_Invite;
	public GameObject inviteITEM;

	public UIScrollView m_ScrollView;
	public UIGrid ugRoot;

	void Awake(){
		Instance= this;
	}

	// Use this for initialization
	void Start () {
		ResetChannelInfoList ();
	}

	public void ResetChannelInfoList()
	{
		C_Invite_Item[] childrens = ugRoot.gameObject.GetComponentsInChildren<C_Invite_Item>();
		// Walks from the last entry down, so i-1 always indexes a valid slot. DestroyImmediate
		// removes each row at once, so the grid is empty when Start ends.
		for(int i = childrens.Length; i > 0; --i)
		{
			DestroyImmediate(childrens[i-1].gameObject);
		}
			
	}

	public void UpdateInfo(List<stSESSIONINVITELIST>inviteList = null) {
		
		Obj_Invite.SetActive (true);
		
		NGUITools.DestroyChildren(ugRoot.gameObject.transform);
		
		if (inviteList == null || inviteList.Count == 0) {
			return ;
		}
		
		for (int i = 0; i < inviteList.Count; i++) {
			
			stSESSIONINVITELIST invite = inviteList [i];
			
			GameObject ChannelOBJ = NGUITools.AddChild(ugRoot.gameObject, inviteITEM);
			C_Invite_Item item = ChannelOBJ.GetComponent<C_Invite_Item>();
			item.UpdateUI(invite);
			
			Vector3 pos = item.transform.localPosition;
		}
		
		ugRoot.Reposition();
	}


	/// <summary>
	/// Hides by panel depth instead of deactivating the object: true sets depth 2 and false sets
	/// -100.
	/// </summary>
	public void EnbleWindows(bool aVisible)
	{
		
		if(aVisible ==true)
		{
			gameObject.GetComponent<UIPanel>().depth = 2;
		}
		else
		{
			gameObject.GetComponent<UIPanel>().depth = -100;
		}
		
		
	}

	#region it:보드게임 초대요청
	public void OnShow_BOInviteRequest()
	{
		
		S_SESSIONINVITEREQUEST packet = new S_SESSIONINVITEREQUEST ();
		packet.send (); 
	}
	#endregion

	#region it:CS게임 초대요청
	public void CS_InviteRequest()
		{
			CS.S_SESSIONINVITEREQUEST packet = new CS.S_SESSIONINVITEREQUEST ();
			packet.send (); 
		}
	#endregion
			
	public void CloseInvitePopup()
		{
			Obj_Invite.SetActive (false);
		}

}
