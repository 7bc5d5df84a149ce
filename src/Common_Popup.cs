/*
 * Shows one shared modal popup whose button layout and click behaviour depend on a COMMON_POPUP
 * type. A caller passes a type, message and optional callback object to SetPopup, which stores
 * them and shows the one-button or two-button group. The button handlers read the stored type.
 * ClickOneBtn and ClickOkBtn hide the popup, reset the blind depth, then reconnect, log out, retry
 * the server, confirm a purchase, exit or start an update.
 */
using UnityEngine;
using Facebook.Unity;

// 몇 개의 버튼 - ok, Cancel, TwoBtn, OneBtn
// 어떤 팝업인지 - 서버에러, 상점구입, 게임 종료
// 콜백 받는 오브젝트 

public class Common_Popup : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the last instance to wake is the one reached through Instance.
	/// </summary>
	public static Common_Popup	Instance;
	
	public GameObject		S_Edge;
	public UISprite			sprWScreen;
	public GameObject		OneBtn_Obj;
	public GameObject		TwoBtn_Obj;
	public UILabel			L_Msg;
	
	COMMON_POPUP			PopupType;
	GameObject				ReturnObj;
	bool					b_isFirst = true;

	void Awake ()
	{
		Instance					= this;
	}
	
	void Start ()
	{}

	/// <summary>
	/// Closes the popup if it is visible and returns true, so the caller can treat the input as
	/// used.
	/// </summary>
	public bool CheckShowPopup()
	{
		if ( S_Edge.activeSelf )
		{
			ShowPopup(false);
			return true;
		}
		return false;
	}
	
	public void SetPopup(COMMON_POPUP TYPE, string msg, GameObject Obj = null)
	{
		PopupType = TYPE;
		ReturnObj = Obj;
		L_Msg.text = msg;
		// A type in neither group stores its type and message but leaves the popup hidden.
		switch( PopupType )
		{
			// 두 버튼
		case COMMON_POPUP.WEB_SERVER_ERROE :
		case COMMON_POPUP.SHOP_NORMAL_ITEM :
		case COMMON_POPUP.EXIT :
			ShowPopup(true);
			OneBtn_Obj.SetActive(false);
			TwoBtn_Obj.SetActive(true);
			break;
			// 한 버튼
		case COMMON_POPUP.NET_RECONNEC :
		case COMMON_POPUP.NOTICE :
		case COMMON_POPUP.FB_LOGIN_ERROR :
		case COMMON_POPUP.RETURN_MESSAGE :
		case COMMON_POPUP.FACEBOOK_ACCOUNT :
		case COMMON_POPUP.LOGIN_OUT :
		case COMMON_POPUP.UPDATE :
			ShowPopup(true);
			OneBtn_Obj.SetActive(true);
			TwoBtn_Obj.SetActive(false);
			break;
		}
	}
	
	public void ShowPopup(bool onOff)
	{
		if (onOff)
		{
			S_Edge.SetActive(true);
			sprWScreen.gameObject.SetActive(true);
			if (b_isFirst) {
				// The height is stretched only on the first show, by twice ScreenOffset; for
				// example a local height 720 with offset 40 becomes 800. b_isFirst stops it
				// growing on later shows.
				sprWScreen.height =  (int)sprWScreen.localSize.y + (gPTBuffer.ScreenOffset * 2);
				b_isFirst = false;
			}

		}
		else
		{
			S_Edge.SetActive(false);
			sprWScreen.gameObject.SetActive(false);
		}
	}

	public void ClickOneBtn()
	{
		ShowPopup(false);
		if( MainHomePopupManager.Instance != null ) 	MainHomePopupManager.Instance.SetBlindDepth(-1, -1);
		switch( PopupType )
		{		// 한 버튼
		case COMMON_POPUP.NET_RECONNEC :
			if( MainHomePopupManager.Instance != null ) 	MainHomePopupManager.Instance.ClosePopupAniEnd();
			// The socket is closed and the login scene requested before the new login request is
			// sent.
			GoToLogin();
			LoginSocketProcess.Instance.Req_Login();
			break;
		case COMMON_POPUP.NOTICE :
			break;
		case COMMON_POPUP.UPDATE :
			SetUpdateProcess();
			break;
		case COMMON_POPUP.RETURN_MESSAGE :
			break;
		case COMMON_POPUP.FB_LOGIN_ERROR:
			FBManager.Instance.FaceBookLogin();
			break;
		case COMMON_POPUP.FACEBOOK_ACCOUNT:
			OptionManager.Instance.FaceBookAccountOk();
			break;
		case COMMON_POPUP.LOGIN_OUT:
			// Logging out clears the saved ID, password and nickname, both in memory and in
			// Config, and sets the login kind to 0 before the Facebook logout.
			gPTBuffer.szLoginID		= string.Empty;
			gPTBuffer.szLoginPW		= string.Empty;
			gPTBuffer.szNickName	= string.Empty;
			
			Config.setString(CONFIGIDX.LOGIN_ID, string.Empty);
			Config.setString(CONFIGIDX.LOGIN_PASS, string.Empty);
			Config.setString(CONFIGIDX.NICKNAME, string.Empty);
			Config.setInt(CONFIGIDX.LOGIN_KIND, 0);
			FBManager.Instance.LogOut();
			GoToLogin();
			break;
		}
	}
	
	void GoToLogin()
	{
		GameSocket.End();
		GameSocket.m_bdisMessage = false;
		GameSocket.m_bfaileMsg = false;
		GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
	}

	public void ClickOkBtn()
	{
		ShowPopup(false);
		if( MainHomePopupManager.Instance != null ) 	MainHomePopupManager.Instance.SetBlindDepth(-1, -1);
		switch( PopupType )
		{		// 두 버튼
		case COMMON_POPUP.WEB_SERVER_ERROE :
			webServerSet.Instance.Get_ServerState();
			break;
		case COMMON_POPUP.SHOP_NORMAL_ITEM :
			// Needs the Obj given to SetPopup; that object receives SendOK.
			ReturnObj.SendMessage("SendOK");
			break;
		case COMMON_POPUP.EXIT :
			gPTBuffer.GameExit();
			break;
		}
	}
	
	/// <summary>
	/// Cancel only hides the popup, and no type does more.
	/// </summary>
	public void ClickCancelBtn()
	{
		ShowPopup(false);
		switch( PopupType )
		{
		case COMMON_POPUP.WEB_SERVER_ERROE :
			break;
		case COMMON_POPUP.SHOP_NORMAL_ITEM :
			break;
		case COMMON_POPUP.EXIT :
			break;
		}
	}
	
	void SetBlendWallScreen(float blend)
	{
		// Changes only the alpha and keeps a white tint.
		sprWScreen.color = new Color(1,1,1,blend);
	}

	public void SetUpdateProcess()
	{
		Application.OpenURL(gPTBuffer.strUpdateURL);
		GameSocket.End();
		// The process ends straight after the update URL is opened, with no normal Unity quit.
		System.Diagnostics.Process.GetCurrentProcess().Kill();
	}

}
