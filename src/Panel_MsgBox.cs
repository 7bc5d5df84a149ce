/*
 * Singleton message box. SetMsgBox shows a message until it is dismissed and clears timer mode.
 * SetMsgBoxTimer sets delayTick and the timer bit, so Update counts down and hides the panel. An
 * empty title falls back to the notice text. OnMsgBoxOK hides the box and acts on the type stored
 * by Set_NetMsg. The tag ID is only stored and returned.
 */
using UnityEngine;

public class Panel_MsgBox : MonoBehaviour {
	public static Panel_MsgBox Instance;

	public  UIButton    mOK;
	public	UISprite	_sprWallScreen;

	public UILabel		mTitle;
	public UILabel		mMsg;
	public UILabel		ulOK;

	const uint			activeTimerMode	= 1 << 0;
	
	MSG_TYPE _eMsgType;
	UIPanel mPanel;
	uint activeMode;
	int	msgTagID;

	float delayTick;

	void Awake(){
		Instance = this;
		mPanel = GetComponent<UIPanel>();
	}
	
	void Start(){
		mPanel.gameObject.SetActive(false);

		float posx = mPanel.transform.localPosition.x;
		float posy = mPanel.transform.localPosition.y;
		mPanel.transform.localPosition = new Vector3(posx, posy, -30);
	}

	void Update(){
		if (activeMode == 0)
			return;

		delayTick -= Time.deltaTime;
		// With a delay of 2, the panel hides about two seconds later. A delay of zero or less
		// hides it on the next frame.
		if (delayTick < 0) {
			activeMode = 0;
			mPanel.gameObject.SetActive(false);
		}
	}

	public void SetMsgBox(string title, string msg){
		// An empty title uses the notice text, and a null title throws.
		if (title.Length == 0) {
			mTitle.text = GTEXT.get (GTEXTIDX.T_NOTICE);
		} else {
			mTitle.text = title;
		}
		mMsg.text = msg;
		activeMode = 0;
		mPanel.gameObject.SetActive(true);
	}

	public void SetMsgBoxTimer(string title, string msg, float delay){
		if (title.Length == 0) {
			mTitle.text = GTEXT.get (GTEXTIDX.T_NOTICE);
		} else {
			mTitle.text = title;
		}
		mMsg.text = msg;

		delayTick = delay;
		activeMode |= activeTimerMode;
		mPanel.gameObject.SetActive(true);
	}

	public void EnablePanel(bool onOff){
		mPanel.gameObject.SetActive(onOff);
	}

	public void SetTagID(int tagID){
		msgTagID = tagID;
	}

	public int GetTagID(){
		return msgTagID; 
	}

	public void Set_NetMsg(MSG_TYPE type){
		_eMsgType = type;
	}

	void OnMsgBoxOK()
	{
		EnablePanel (false);
		switch (_eMsgType) {
		// LOGIN ends the socket and clears both message flags. On deviceType 2 it then calls the
		// page's webPlayerClose, and otherwise it moves to the login scene.
		case MSG_TYPE.LOGIN:
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;
			if (gPTBuffer.deviceType == 2) {
				Application.ExternalEval("webPlayerClose();");
			}
			else {
				GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
			}
			break;
		case MSG_TYPE.QUIT:
			// QUIT ends the socket only on deviceType 2, before closing the web player. Other
			// devices call GameExit.
			if (gPTBuffer.deviceType == 2) {
				GameSocket.End();
				Application.ExternalEval("webPlayerClose();");
			}
			else {
				gPTBuffer.GameExit();
			}
			break;
		}
	}

}
