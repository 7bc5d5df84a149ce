/*
 * Confirms quitting or logging out. EnableWindow(true) stores the OUT_TYPE and shows the localized
 * message for it. OnOk blanks the screen, then exits the game for QUIT, or ends the socket and
 * returns to the login scene for LOGOUT. OnClose only hides the window.
 */
using UnityEngine;

public class PANExit : MonoBehaviour
{
	public static PANExit Instance=null;	//-------------------------

	public UILabel lMsg;
	public UILabel		ulOk;
	public UILabel		ulCancel;
	public UISprite		sprWScreen;

	/// <summary>
	/// Set only when the window opens; closing passes LOGOUT but leaves this value as it was.
	/// </summary>
	private OUT_TYPE	oType;

	void Awake(){
		Instance =this;
	}

	void Start(){
		EnableWindow( false, OUT_TYPE.LOGOUT);
	}

	void SetUIText(){
		// These English defaults are shown only until the localized message overwrites lMsg a few
		// lines later.
		lMsg.text = "Do you want to quit the game?";
		ulOk.text = "OK";
		ulCancel.text = "Cancel";
	}

	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1,1,1,blend);
	}

	void ScreenOff( ) {
		SetBlendWallScreen( 1F );
		// Makes the wall fully opaque, moves it 100 units nearer, and gives it depth 99 so it
		// stays in front while the game exits or changes scene.
		sprWScreen.transform.localPosition = 
			new Vector3( sprWScreen.transform.localPosition.x 
			            ,sprWScreen.transform.localPosition.y
			            ,sprWScreen.transform.localPosition.z -100 );
		sprWScreen.depth = 99;
	}

	public void EnableWindow( bool onOff, OUT_TYPE ot)
	{
		if(onOff)
		{
			// Depth 300 at z -100 places this panel in front of the 180 and 190 panels.
			transform.localPosition = new Vector3(0,0,-100);
			gameObject.GetComponent<UIPanel>().depth = 300;

			SetBlendWallScreen( 0F );
			AniTickMgr.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgr.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen, 60, 0, 0.7f);
			AniTickMgr.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgr.Instance.aniAutoDel);

			SetUIText();

			oType = ot;
			if( ot == OUT_TYPE.QUIT ){
				lMsg.text = LTEXTMSG.get(LTEXTMSGIDX.EXIT_MSG1);
			}else{
				lMsg.text = LTEXTMSG.get(LTEXTMSGIDX.EXIT_MSG2);
			}
		}
		else
		{
			transform.localPosition = new Vector3(0,0,100);
			gameObject.GetComponent<UIPanel>().depth = -300;
		}

		gameObject.SetActive(onOff);
	}

	private void OnClose()
	{
		EnableWindow(false, OUT_TYPE.LOGOUT);
	}

	private void OnOk()
	{
		if( oType == OUT_TYPE.QUIT ){
			ScreenOff();
			gPTBuffer.GameExit();
		}

		if( oType == OUT_TYPE.LOGOUT ){
			ScreenOff();
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;
			GameSceneManager.Instance.SceneMove( SCENE_LEVEL.LOGIN );
		}
	}
}
