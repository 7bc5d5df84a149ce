/*
 * Shows one received-message row and routes its buttons to MessageManager or to server requests,
 * using the idx and id that UpdateUI stores. MessageManager matches rows to server messages
 * through GetUserIdx, so idx names the message, not the sender.
 */
using UnityEngine;

public class InBoxItem : MonoBehaviour
{
	private long idx;
	private string id;
	private string nick;
	private int level;
	private string message;
	private string regdate;
	
	public UITexture T_Img;
	public UILabel L_Nick;
	public UILabel L_Time;
	public UILabel L_Message;
	
	public GameObject Btn_Friend;
	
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
	
    public void UpdateUI(stMessage itemData)
	{
		idx = itemData.idx;
		id = itemData.id;
		// The friend button starts visible and is hidden when the sender's id matches any entry in
		// the friend list; a repeated match just hides it again.
		FriendBtnOnOff(true);
		//친구에 있는지 체크
		for (int i = 0; i < gPTBuffer.f_MyList.Count; i++)
		{
			if (gPTBuffer.f_MyList[i].id == id)
			{
				FriendBtnOnOff(false);
			}
		}
		nick = itemData.nick;
		message = itemData.message;
		regdate = itemData.regdate;
		
		L_Nick.text = nick;
		L_Time.text = regdate;
		L_Message.text = message;
		
		// Bots load their image by nickname. Players with no Facebook id get a gender placeholder,
		// sex 0 male and any other value female. Everyone else shows the default image until the
		// profile photo loads.
		if (itemData.isBot == 1) {
			T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
			T_Img.gameObject.GetComponent<LoadingProfileImage>().GetBotProfileImg(itemData.nick, false);
		}
		else {
			if (string.IsNullOrEmpty(itemData.facebookid)) {
				if (itemData.sex == 0) {
					T_Img.mainTexture = FBManager.Instance.D_Male;
				}
				else {
					T_Img.mainTexture = FBManager.Instance.D_Female;
				}
			}
			else {
				T_Img.mainTexture = GameSceneManager.Instance.T_DefaultImg;
				T_Img.gameObject.GetComponent<LoadingProfileImage>().GetProfileImg(itemData.facebookid, false);
			}
		}
    }
	
	public void PressItem()
	{
		MessageManager.Instance.MsgDetail(idx);
	}
	
	public void SendFriend()
	{
		MainHomeSocketProcess.Instance.Req_BeFriend(id);
		// Hidden at once, without waiting for the server reply, so this row can't send the request
		// a second time.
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
		MainHomeSocketProcess.Instance.Req_RecvMsgDel(idx);
	}
	
	public void FriendBtnOnOff(bool onOff)
	{
		Btn_Friend.SetActive(onOff);
	}
}
