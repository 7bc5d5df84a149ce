/*
 * Connects the game to the Android activity. Outgoing calls go through activity.Call with a native
 * method name and one string, and replies arrive in the single-string handlers here, which set
 * purchase events, close the web view, show error boxes or store push ids. Awake publishes the
 * live instance in Instance, keeps its object across scene loads and, on Android only, fetches the
 * current activity once. Until that happens, the Java* methods that check activeInitialize do
 * nothing. isWebViewClient tracks whether the in-app web client is open.
 */
using UnityEngine;
using System;

public class JavaCallTest : MonoBehaviour
{
	public string checkLog = "No Log";

	public string picturePath = string.Empty;
	public string pictureLocalPath = string.Empty;

	public string fromJavaMsg = string.Empty;
	public string actionStateMsg = string.Empty;

	public string openAppCode = string.Empty;

	public string marketAppURL = string.Empty;

	System.Action<string> callback = null;

	static public JavaCallTest Instance = null;

	static public bool _g_bScreenSet = false;

	static public bool _g_bIsReadyRemoteNotification = false;

	public float fIOSDeviceIdReqTime = 0.0f;
	public int nIOSDeviceIdReqCnt = 0;

	public static int webViewOpenCount = 0; 

	public AndroidJavaObject activity = null;
	public bool isWebViewClient = false;

	bool activeInitialize = false;

	WEB_STATE _STATE;

	void Awake()
	{
		Instance = this;

		DontDestroyOnLoad (this.gameObject);

		if ( Application.platform == RuntimePlatform.Android)
		{
			if( !activeInitialize )
			{
				// Unity's UnityPlayer class exposes the running activity as its static
				// currentActivity; every later activity.Call goes through that object, so on other
				// platforms activity stays null.
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

				activeInitialize = true;
			}
		}
	}

	// Use this for initialization
	void Start () {

		// Resets the static flag each time an instance starts, so a value left by an earlier
		// instance does not carry over.
		_g_bIsReadyRemoteNotification = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void AndroidLog(string newAndroidLog)
	{
		checkLog = newAndroidLog;
	}
	
	/// <summary>
	/// Maps a numeric result code to a failure event for whichever store purchase is waiting on
	/// receipt validation, then closes the page. The StoreKit step is checked first, so it wins
	/// when both wait. Codes not listed, such as "1", leave the event unchanged but still close the
	/// page. When neither step waits, the raw text is kept in fromJavaMsg.
	/// </summary>
	void CallFromJS( string msg )  
    {
		if( MainHomePopupManager.eIAPStep == IAP_STEP.EVTANIA_RECEIPT_VALID_WAIT )
		{
			if( msg.Equals("0") )
			{
				StoreKitEventListener.IAPEvent = IAP_EVENT.ACK_IAP_GAME_OUT_FAILED;
			}
			else if( msg.Equals("2") )
			{
				StoreKitEventListener.IAPEvent = IAP_EVENT.ACK_IAP_RECEIPT_RESULT_FAILED;
			}
			else if( msg.Equals("3") )
			{
				StoreKitEventListener.IAPEvent = IAP_EVENT.ACK_IAP_RECEIPT_RESULT_FAILED;
			}
			else if( msg.Equals("4") )
			{
				StoreKitEventListener.IAPEvent = IAP_EVENT.ACK_IAP_RECEIPT_RESULT_FAILED;
			}
			else if( msg.Equals("5") )
			{
				StoreKitEventListener.IAPEvent = IAP_EVENT.ACK_IAP_DB_WRITE_FAILED_TRANPENDING;
			}
			else if( msg.Equals("101") )
			{
				StoreKitEventListener.IAPEvent = IAP_EVENT.ACK_IAP_RECEIPT_RESULT_FAILED;
			}
			else if( msg.Equals("102") )
			{
				StoreKitEventListener.IAPEvent = IAP_EVENT.ACK_IAP_RECEIPT_RESULT_FAILED;
			}
			else if( msg.Equals("103") )
			{
				StoreKitEventListener.IAPEvent = IAP_EVENT.ACK_IAP_RECEIPT_RESULT_FAILED;
			}

			JavaWebPageClose(string.Empty);
		}
		else if( MainHomePopupManager.eIABStep == IAB_STEP.EVTANIA_RECEIPT_VALID_WAIT )
		{
			if( msg.Equals("0") )
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.ACK_IAB_INIT_FAILED;
			}
			else if( msg.Equals("2") )
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.ACK_IAB_RECEIPT_RESULT_FAILED;
			}
			else if( msg.Equals("3") )
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.ACK_IAB_INSERT_USERINFO_FAILED;
			}
			else if( msg.Equals("4") )
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.ACK_IAB_INSERT_USERINFO_FAILED;
			}
			else if( msg.Equals("5") )
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.ACK_IAB_DB_WRITE_FAILED_TRANPENDING;
			}
			else if( msg.Equals("101") )
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.ACK_IAB_INSERT_USERINFO_FAILED;
			}
			else if( msg.Equals("102") )
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.ACK_IAB_INSERT_USERINFO_FAILED;
			}
			else if( msg.Equals("103") )
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.ACK_IAB_INSERT_USERINFO_FAILED;
			}

			JavaWebPageClose(string.Empty);

			// Only the Google branch also hands the raw code to SetIAPState, after the page is
			// closed.
			MainHomePopupManager.Instance.SetIAPState(msg);
		}
		else
		{
			fromJavaMsg = msg;
			
			JavaWebPageClose(string.Empty);
		}
    }

	void WebPageClose( string webUrl )
	{
		activity.Call("CloseWeb","sa");  
		
		isWebViewClient = false;
	}

	void callCloseFromWeb(string msg)
	{
		JavaWebPageClose(string.Empty);
		
		// The user info refresh happens only when a payment flag is set.
		if( gPTBuffer.b_Payment )
		{
			GameSceneManager.Instance.UserInfoRefresh();
		}
	}
	
	public void JavaWebPageClose(string webUrl)  
	{
		activity.Call("CloseWeb","sa");
		
		isWebViewClient = false;
	}

	public void JavaMessageBox( string msg )
	{
		if( !activeInitialize )
			return;
		
		activity.Call("callTest",msg);
	}
	
	public void JavaOpenWeb( string url )  
	{
		if( !activeInitialize )
			return;

		activity.Call("openWebClient",url);  
		
		isWebViewClient = true;
		// Static and never decremented here, so after any opening JavaCookieReset keeps calling
		// the native reset.
		webViewOpenCount++;
	}
	
	public void JavaOpenWebIntent( string url )
	{
		if( !activeInitialize )
			return;

		activity.Call("openWeb",url);  
	}
	
	public void JavaCookieReset()
	{
		if( !activeInitialize )
			return;

		if(webViewOpenCount > 0)
			activity.Call("cookieReset","reset");
	}

	public void JavaWebShow( bool bShow )
	{
		if( !activeInitialize )
			return;

		// The flag only picks which of two fixed strings is sent to ShowWeb.
		if(bShow)
		{
			activity.Call("ShowWeb","on");
		}
		else
		{
			activity.Call("ShowWeb","qwfe");
		}
	}
	
	void RunError( string msg )
	{
		// Any value other than the three known kinds shows nothing.
		if(msg.Equals("CALL"))
		{
			PANMsgBox.Instance.MessageBox("Calling App doesn't exist");
		}
		else if(msg.Equals("SMS"))
		{
			PANMsgBox.Instance.MessageBox("SMS App doesn't exist");
		}
		else if(msg.Equals("EMAIL"))
		{
			PANMsgBox.Instance.MessageBox("EMAIL App doesn't exist" );
		}
	}

	void callAppOpenResult( string msg )
	{
		// "N" sends the user to marketAppURL. "Y" ends the game socket before killing the process.
		// Other values do nothing.
		if( msg.Equals("N") )
		{
			Application.OpenURL( marketAppURL );
		}	
		else if( msg.Equals("Y") )
		{	
			GameSocket.End();
			
			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}
	}

	public void RegPushMsg(bool bActivate)
	{
		if( !activeInitialize )
			return;

		if( bActivate)
		{
			activity.Call("registGCM","on");
		}
		else
		{
			activity.Call("unregistGCM","off");
		}
	}

	void PushRegistered(string regid)
	{
		// The id is stored before the push setting is sent.
		gPTBuffer.szPushDeviceId = regid;
		
		MainHomeSocketProcess.Instance.PP_SetPushMessage();
	}
	
	void PushUnRegistered(string regid)
	{
	}
	
	void PushRegError( string regid )
	{
		// Closes the loading indicator only if a LoadingManager exists; the argument is ignored.
		if( LoadingManager.Instance != null )
		{
			LoadingManager.Instance.CloseLoding();
		}
	}
	
	void PushMessage(string msg)
	{	
	}

	public void SetSTATE( WEB_STATE state )
	{
		_STATE = state;
	}
}
