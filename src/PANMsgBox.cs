/*
 * Shows a queued message box with an OK button. Messages are queued in lstr, and only the head is
 * on screen. OnOk hides the box, runs the action for the current MSG_TYPE, calls the stored
 * callback, then pops the head and shows the next message. SetAutoHide sets a timer bit so that
 * Update presses OK by itself once the time runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class PANMsgBox : MonoBehaviour
{	
	private const uint modeTimer			= (1u<<0);

	public static PANMsgBox Instance=null;

	public UILabel		_scMsg;		// 문구 라벨

	public UILabel		uOkLabel;

	public UISprite		sprWScreen;

	GameObject			_objSend;
	string				_strFunctionName = string.Empty;
	MSG_TYPE			_eMsgType;
	float				_fHideTime;

	/// <summary>
	/// Bit flags: only modeTimer exists. EnableWindow(false) resets it to 0, so hiding cancels any
	/// auto-hide timer.
	/// </summary>
	uint activeMode;

	bool isVisiable = false;           //현재 상태


	public List<string> lstr = new List<string>();

	void Awake(){
		Instance =this;
	}

	// Use this for initialization
	void Start ()
	{
		_eMsgType = MSG_TYPE.NULL;
		EnableWindow( false );

		SetUIText();
	}

	public void SetUIText(){
		uOkLabel.text = LTEXTUI.get(LTEXTUIIDX.B_T_OK);
	}

	// Update is called once per frame
	void Update ()
	{
		if( activeMode == 0 )	return;
	
		//--------------------------------------
		// 숨기기 타이머
		if( (activeMode & modeTimer) == modeTimer )
		{
			_fHideTime -= Time.deltaTime;
			// Example: SetAutoHide(2) at 60 fps counts down 1/60 each frame and calls OnOk in the
			// frame where the time goes below 0.
			if( _fHideTime < 0F )
			{
				OnOk();
				return;
			}
		}
	}

	public void OnOk()
	{
		EnableWindow(false);

		LoadingManager.Instance.CloseLoding();

		switch(_eMsgType)
		{
		case MSG_TYPE.LOGIN:
			{
				GameSocket.End();
		 		GameSceneManager.Instance.RightNowSceneMove(SCENE_LEVEL.LOGIN);		
				LoginSocketProcess.Instance.Req_Login();
			}
			break;
		case MSG_TYPE.QUIT:
			{
				gPTBuffer.GameExit();
			}
			break;

		case MSG_TYPE.WEB:
			{
				GameSocket.End();
				Application.Quit();
			}
			break;
		}
		
		
		// The type is reset before the callback runs, so each action fires once per MessageBox.
		_eMsgType = MSG_TYPE.NULL;


		if(_objSend!=null)
		{	
			_objSend.SendMessage(_strFunctionName);
		}
	

		_objSend = null;

		EnableWindow(false);
		// Example: "A" showing and "B" queued gives [A, B]. OK removes A, and MessageBox("B")
		// finds B already queued and shows it.
		if( lstr.Count > 0 ){
			lstr.RemoveAt(0);
		}
		if( lstr.Count > 0 ){
			MessageBox( lstr[0] );
		}
	}

	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1,1,1,blend);
	}

	public void EnableWindow(bool onOff)
	{
		if(onOff)
		{
			gameObject.GetComponent<UIPanel>().depth = 190;			
			gameObject.transform.localPosition = new Vector3(0,0,-190);
			SetUIText();
		}
		else
		{	
			gameObject.GetComponent<UIPanel>().depth = -190;			
			gameObject.transform.localPosition = new Vector3(0,0,190);
			activeMode = 0;
		}

		gameObject.SetActive(onOff);
		isVisiable = onOff;
	}

	public bool isEnable()
	{
		return isVisiable;
	}

	public void MessageBox(string msg)
	{
		for(int i=0;i<lstr.Count;i++){
			// If msg is already queued, nothing is added and the head of the queue is shown again.
			if( msg == lstr[i]){
				Show( gPTBuffer.replaceString(lstr[0]));
				EnableWindow( true );
		 		return;
			}
		}

		lstr.Add( msg );

		if( lstr.Count == 1 ){
			Show( gPTBuffer.replaceString(lstr[0]));
			EnableWindow( true );
		}
	}

	/// <summary>
	/// Skips the queue entirely; the callback is sent by name when OK is pressed.
	/// </summary>
	public void MessageBox(string msg, GameObject obj, string strFunName)
	{
		Show( gPTBuffer.replaceString(msg));
		EnableWindow( true );

		_strFunctionName = strFunName;
		_objSend = obj;
	}
	
	public void Show(string Msg)
	{	
		_scMsg.text = gPTBuffer.replaceString(Msg);
	}

	public void Set_MsgType(MSG_TYPE type)
	{
		_eMsgType = type;
	}

	public void SetAutoHide(float fTime)
	{
		activeMode |= modeTimer;
		_fHideTime = fTime;
	}
}
