/*
 * Shows a yes/no reconnect prompt above other panels. MessageYesNo sets the text and calls
 * EnableWindow(true), which raises the panel and fades in the wall sprite. OnYES ends the socket,
 * clears its message flags, moves to the login scene and requests a new login. OnNO and
 * EnableWindow(false) hide the panel and drop OnAck.
 */
using UnityEngine;

using LitJson;
using Newtonsoft.Json;
public class PANEL_NetReconnector : MonoBehaviour		//---------------------------
{														//	PANEL_NetReconnector	:	
	public static PANEL_NetReconnector Instance=null;	//---------------------------
	
	public UILabel		_scMsg;		// 문구 라벨
	public UISprite		sprWScreen;

	public UILabel			ulYesLabel;
	public UILabel			ulNoLabel;

	private bool isVisiable = false;           //현재 상태

	/// <summary>
	/// OnAck is cleared every time the window hides, so a handler must be set again after each
	/// show.
	/// </summary>
	public delegate void OnQA_Ack(QA_ACK ack);
	public OnQA_Ack OnAck = null;

	void Awake(){
		Instance =this;
	}

	void Start(){
		EnableWindow(false);

		SetUIText();
	}

	void SetUIText(){
		ulYesLabel.text = LTEXTUI.get(LTEXTUIIDX.B_T_YES);
		ulNoLabel.text = LTEXTUI.get(LTEXTUIIDX.B_T_NO);
	}

	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1,1,1,blend);
	}

	private void SetMessage(string msg){
		_scMsg.text = msg;
	}

	public void EnableWindow( bool onOff)
	{
		if(onOff)
		{
			// Depth 180 with z -180 puts this panel in front. Hiding flips both to 180 and -180 so
			// it falls behind.
			gameObject.GetComponent<UIPanel>().depth = 180;
			gameObject.transform.localPosition = new Vector3(0,0,-180);

			// The wall starts fully transparent; AniTickMgr then animates its blend from that
			// value.
			SetBlendWallScreen( 0F );
			AniTickMgr.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgr.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen, 60, 0, 0.7f);
			AniTickMgr.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgr.Instance.aniAutoDel);
		}
		else
		{
			gameObject.GetComponent<UIPanel>().depth = -180;
			gameObject.transform.localPosition = new Vector3(0,0,180);
			OnAck = null;
		}

		gameObject.SetActive(onOff);
		isVisiable = onOff;
	}

	public bool isEnable()
	{
		return isVisiable;
	}

	public void SetInfoMessage(string infoMsg)
	{
		_scMsg.enabled = true;
	}

	public void MessageYesNo(string msg)
	{
		SetMessage(msg);
		EnableWindow( true );
	}

	private void OnYES()
	{
		GameSocket.End();
		GameSocket.m_bdisMessage = false;
		GameSocket.m_bfaileMsg = false;
		GameSceneManager.Instance.SceneMove( SCENE_LEVEL.LOGIN );
		LoginSocketProcess.Instance.Req_Login();
	}

	private void OnNO()
	{
		EnableWindow(false);
	}
}
