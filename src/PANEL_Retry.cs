/*
 * Shows a retry prompt that remembers a target object and method name. OnTRY calls that method by
 * name through SendMessage, clears both, hides the panel and runs LoginManager's ConfigSetup.
 * OnEXIT quits the game, and OnCANCEL only hides the panel.
 */
using UnityEngine;

public class PANEL_Retry : MonoBehaviour
{
	public static PANEL_Retry Instance=null;	//-------------------------

	public UIButton ubExit;
	public UIButton ubRetry;

	public UILabel ulExit;
	public UILabel ulRetry;
	public UILabel ulMsg;

	public UISprite sprWScreen;

	GameObject retryEventObj = null;
	string retryEventName = string.Empty;

	void Awake(){
		Instance =this;
	}

	void Start(){
		SetUIText();
		EnableWindow(false);
	}

	void SetUIText(){
		ulExit.text = LTEXTUI.get(LTEXTUIIDX.B_T_EXIT);
		ulRetry.text = LTEXTUI.get(LTEXTUIIDX.B_T_RETRY);
	}

	public void EnableWindow( bool onOff)
	{
		if(onOff)
		{
			// The object is activated before its depth is raised, and when hiding the depth is
			// lowered before it is deactivated.
			gameObject.SetActive(onOff);
			gameObject.GetComponent<UIPanel>().depth = 50;

			SetBlendWallScreen( 0F );
			AniTickMgr.Instance.AddAniObject( sprWScreen.gameObject, false);
			AniTickMgr.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen, 60, 0, 0.7f);
			AniTickMgr.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgr.Instance.aniAutoDel);

		}
		else
		{
			gameObject.GetComponent<UIPanel>().depth = -50;
			gameObject.SetActive(onOff);
		}
	}

	public void Retry(GameObject funcobj, string funcname, string strMsg)
	{
		retryEventObj = funcobj;
		retryEventName = funcname;

		ulMsg.text = strMsg;

		EnableWindow(true);
	}

	void SetBlendWallScreen( float blend ){
		sprWScreen.color = new Color(1,1,1,blend);
	}

	public void OnTRY()
	{
		// Both a target and a non-empty method name are required. The pair is cleared afterwards,
		// so a second press cannot repeat the call.
		if( retryEventObj != null && retryEventName.Length > 0 ){
			retryEventObj.SendMessage(retryEventName);
		}

		retryEventObj = null;
		retryEventName = string.Empty;

		EnableWindow(false);
		LoginManager.Instance.ConfigSetup();
	}

	public void OnEXIT()
	{
		gPTBuffer.GameExit();
	}

	public void OnCANCEL()
	{
		EnableWindow(false);
	}
}
