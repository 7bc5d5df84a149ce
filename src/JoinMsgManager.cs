/*
 * Shows a room-invite popup through Animator bools. It names the inviter, builds a coloured line
 * with the room number, and closes itself after 5 seconds unless the player answers. Accepting
 * asks the main-home socket to enter the session.
 */
using UnityEngine;
using System.Collections;

public class JoinMsgManager : MonoBehaviour
{
	public static JoinMsgManager Instance;
	
	public UILabel L_Message;
	public UILabel L_Alram;
	
	void Awake()
	{
		JoinMsgManager.Instance = this;
	}
	
	void Start()
	{
		// Moves the popup down by gPTBuffer.ScreenOffset so it lines up with the offset screen
		// layout.
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y - gPTBuffer.ScreenOffset, 0);
	}
	
	public void Join_Message(string nick)
	{
		this.GetComponent<Animator>().SetBool("join_message_in", true);
		L_Message.text = nick;
		// The bracketed hex values are colour tags. Text "12" and the room number are shown in
		// different colours, with the room number in literal square brackets.
		L_Alram.text = "[DBFFB5]" + AssetBundleManager.Instance.LanguageConvert("12") + "[FFFFFF][[FFEAA2]" + gPTBuffer.Channel_RoomNo + "[FFFFFF]]";
		StartCoroutine("ClosePopup");
	}

	public void JoinOk()
	{
		StopCoroutine("ClosePopup");
		this.GetComponent<Animator>().SetBool("join_message_in", false);
		MainHomeSocketProcess.Instance.Req_IntoSession();
	}

	public void JoinNo()
	{
		StopCoroutine("ClosePopup");
		this.GetComponent<Animator>().SetBool("join_message_in", false);
	}

	public void NotEnter_Message()
	{
		StopCoroutine("ClosePopup");
		this.GetComponent<Animator>().SetBool("notenter_message_in", true);
	}

	public void CloseNotEnter()
	{
		StopCoroutine("ClosePopup");
		this.GetComponent<Animator>().SetBool("notenter_message_in", false);
	}

	IEnumerator ClosePopup()
	{
		// After 5 s both the invite and the "not enter" popups are closed. JoinOk, JoinNo and the
		// other close methods stop this timer by name.
		yield return new WaitForSeconds(5.0f);

		JoinNo();
		CloseNotEnter();
	}
}
