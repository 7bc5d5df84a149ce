/*
 * Singleton popup that shows one message in full. MessageManager.MsgDetail opens it with the
 * message, the active tab and the list row's avatar. The stored tab index decides which delete
 * request DelMessage sends. Once the server replies, MessageManager calls ClosePopup back by name.
 */
using UnityEngine;

public class MessageDetail : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; MessageManager checks it for null before use.
	/// </summary>
	public static MessageDetail Instance = null;
	
	private int MessageIdx;
	private long idx;
	private string id;
	private string nick;
	private int level;
	private string message;
	private string regdate;
	
	public GameObject MsgDetail_Obj;
	
	public UITexture T_Img;
	public UILabel L_Nick;
	public UILabel L_Time;
	public UILabel L_Message;
	
	public UIScrollView dragScrollview;
	
	public GameObject Btn_Friend;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
	
	}
	
	public string GetUserId()
	{
		return id;
	}
	
	public long GetUserIdx()
	{
		return idx;
	}
	
	public bool CheckShowPopup()
	{
		if (MsgDetail_Obj.activeSelf) {
			ClosePopup();
			return true;
		}
		return false;
	}
	
    public void ShoWPopup(stMessage itemData, int Idx, UITexture texture)
	{
		MessageIdx = Idx;
		MsgDetail_Obj.SetActive(true);
		idx = itemData.idx;
		id = itemData.id;
		FriendBtnOnOff(true);
		//친구에 있는지 체크
		for (int i = 0; i < gPTBuffer.f_MyList.Count; i++)
		{
			if (gPTBuffer.f_MyList[i].id == id)
			{
				FriendBtnOnOff(false);
			}
		}
		// Reuses the texture already shown on the list row, so no second image load starts;
		// texture must be non-null here.
		T_Img.mainTexture = texture.mainTexture;
		nick = itemData.nick;
		message = itemData.message;
		regdate = itemData.regdate;
		
		L_Nick.text = nick;
		L_Time.text = regdate;
		L_Message.text = message;
		
        dragScrollview.GetComponent<UIScrollView>().ResetPosition();
	}
	
	public void SendFriend()
	{
		MainHomeSocketProcess.Instance.Req_BeFriend(id);
		FriendBtnOnOff(false);
	}
	
	public void MessageWrite()
	{
		MessageManager.Instance.MessageWrite(nick);
	}
	
	public void MessageAddBlock()
	{
		MainHomeSocketProcess.Instance.Req_AddBlockUser(id);
	}
	
	public void DelMessage()
	{
		// Tab 0 is the inbox, so a received-message delete is sent; any other value deletes a sent
		// message. "ClosePopup" is a method name that MessageManager invokes through SendMessage
		// after the reply.
		if (MessageIdx == 0) {
			MessageManager.Instance.SendDelRecvMsg(this.gameObject, "ClosePopup", idx);
		}
		else {
			MessageManager.Instance.SendDelSendMsg(this.gameObject, "ClosePopup", idx);
		}
	}
	
	public void FriendBtnOnOff(bool onOff)
	{
		Btn_Friend.SetActive(onOff);
	}
	
	public void ClosePopup()
	{
		MsgDetail_Obj.SetActive(false);
	}
}
