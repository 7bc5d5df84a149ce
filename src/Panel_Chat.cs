/*
 * Chat panel that keeps every message as "nickname : text" and shows each new one in the sender's
 * balloon. The history goes to C_ChatInput when the panel opens and on each message while the
 * animator flag "on" is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Chat : MonoBehaviour
{
	public static Panel_Chat Instance;

	public GameObject				pfIvMsg;
///////////////////////////
	public GameObject[]				m_ChattingBox;
	public UILabel[]					ulChattingText;
	public Animator				 	Chat_Edge;
	public UIInput					mInput;
	public GameObject					Chat_Input;
	public List<string>						chatList;
	void Awake()
	{
		Instance					= this;
	}
	// Use this for initialization
	void Start()
	{
		for (int i = 0; i < m_ChattingBox.Length; i++) {
			m_ChattingBox[i].SetActive(false);
		}
		// History starts empty at each Start.
		chatList.Clear ();
	}

	public void ChatMessage(int player, string id, string str, string nickname)
	{
		string temp = nickname + " : " + str;
		chatList.Add(temp);

		if(Chat_Edge.GetBool("on")){
			Chat_Input.GetComponent<C_ChatInput>().AddChatList (chatList);
		}
		// player indexes both arrays directly, so it must be within both lengths. The balloon
		// shows the text without the nickname.
		m_ChattingBox [player].SetActive (true);
		m_ChattingBox [player].GetComponent<C_BalloonEvent>().Init ();
		ulChattingText [player].text = str;

	
	}

	public void OnShow()
	{
		Chat_Edge.SetBool("on", true);
		Chat_Input.GetComponent<C_ChatInput>().AddChatList (chatList);
	}

	public void OnClose()
	{
		Chat_Edge.SetBool("on", false);
	}
}
