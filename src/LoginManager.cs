/*
 * Runs the login screen. Start first runs the file-update and download coroutines, then JSON
 * loading. SliderLoading counts loaded items, and once the bar is full and assets are loaded it
 * calls ConfigSetup to restore saved credentials. ConfigSetup, ClickLogin and the guest and social
 * signup handlers in LoginSocketProcess all lead to ServerSet_Check. That coroutine polls
 * webServerSet every half second until a login server address is known, then invokes Send_Login.
 * Credentials pass through static gPTBuffer fields, which LoginSocketProcess reads when it builds
 * requests.
 */
using UnityEngine;
using System.Collections;



public class LoginManager : MonoBehaviour
{
    public static LoginManager Instance;
	/// <summary>
	/// OnGuestLogin sets this to true. When LoginSocketProcess connects, it sends a guest
	/// registration instead of a login. It clears the flag again after registration or social
	/// signup succeeds.
	/// </summary>
	public bool b_Guest = false;

    public GameObject Title;
    public GameObject Login_Edge;

	public GameObject m_GuestPopupObj;
    public GameObject Obj_Loading;

    public UIInput I_ID;
    public UIInput I_PW;
	public UIInput m_NameInput;
	public UILabel m_NameLabel;
    public UITexture BG;

    public UISprite S_Blind;

    public GameObject LoadingBar;
    /// <summary>
    /// SliderLoading recomputes this on every call, so it follows the current JSON file count and
    /// bundle maximum.
    /// </summary>
    private int DownLoadTotalCnt;
    public int LoadCnt = 0;
    float loadingTemp = 0.0f;

    public UISlider Slider_Loading;
    public UILabel Label_SliderLoading;
    float fSliderValue = 0f;

    [HideInInspector]
    public Gender m_Gender = Gender.Male;

    void Awake()
    {
        Instance = this;
        // Runs in Awake, so gPTBuffer is initialized before Start reads its resolution height.
        gPTBuffer.Initialize();
    }

    // Use this for initialization
    void Start()
    {
        BG.height = gPTBuffer.DiviceResolutionHeight;

        LoadingManager.Instance.CloseLoding();

        if (Config.getInt(CONFIGIDX.BACK_SOUND) == 1 && Config.getInt(CONFIGIDX.SOUND) == 0)
            NGUITools.soundVolume = 0.0f;


		LoginUIProcess ();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // The escape key, which is also the device back button, opens the exit confirmation popup.
        if (Input.GetKeyDown(KeyCode.Escape))
            Common_Popup.Instance.SetPopup(COMMON_POPUP.EXIT, GameSceneManager.Instance.LanguageConvert(2603), null);
    }

	public void LoginUIProcess()
	{
        StartCoroutine(LoadLoginUI());
    }
    

	IEnumerator LoadLoginUI() 
	{
        // Each step waits for the previous one to finish: file updates, then downloads, then
        // synchronous JSON loading, and finally the language switch.
        yield return StartCoroutine(GameSceneManager.Instance.StartUpdateFiles());
        yield return StartCoroutine(GameSceneManager.Instance.StartPlay_DownLoad());
        AssetBundleManager.Instance.LoadingJson();

        GameSceneManager.Instance.ChangeLanguage();
    }

	public void ConfigSetup()
	{
		// For device type 3, the saved ID, password, nickname and kind are wiped before they are
		// read back. That device type therefore always starts with an empty form.
		if(gPTBuffer.deviceType == 3) {
			Config.setString (CONFIGIDX.LOGIN_ID, string.Empty);
			Config.setString (CONFIGIDX.LOGIN_PASS, string.Empty);
			Config.setString (CONFIGIDX.NICKNAME, string.Empty);
			Config.setInt (CONFIGIDX.LOGIN_KIND, 0);
		}

		gPTBuffer.szLoginID = Config.getString (CONFIGIDX.LOGIN_ID);
		gPTBuffer.szLoginPW = Config.getString (CONFIGIDX.LOGIN_PASS);
		gPTBuffer.szNickName = Config.getString (CONFIGIDX.NICKNAME);

		gPTBuffer.IsLoginKind = Config.getInt(CONFIGIDX.LOGIN_KIND);

        // A saved FACEBOOK login kind with a stored ID starts the server check at once. Without an
        // ID, only the login panel is shown. Other kinds prefill the ID field and wait for
        // ClickLogin.
        if (gPTBuffer.IsLoginKind == (int)LOGIN_KIND.FACEBOOK)
        {
            if (gPTBuffer.szLoginID == string.Empty || gPTBuffer.szLoginID == null)
            {
				Login_Edge.SetActive (true);
            }
            else
            {
                Login_Edge.SetActive(true);
                // Started by name so that Send_Login can stop it with StopCoroutine(string).
                StartCoroutine("ServerSet_Check");
            }
        }
        else
        {
			if(gPTBuffer.szLoginID != string.Empty) I_ID.value = gPTBuffer.szLoginID;
			Login_Edge.SetActive (true);
        }
    }
    
    /// <summary>
    /// Each pass checks webServerSet, waits 0.5 seconds, and then bumps loopCnt. A state of 0 opens
    /// the retry panel and ends the loop. A nonempty login IP with assets loaded schedules
    /// Send_Login 0.5 seconds later. After the sixth wait, about 3 seconds in, every pass either
    /// asks for the server state again or, once webServerSet.runCount exceeds 5, resets it and
    /// shows the reconnect popup.
    /// </summary>
    public IEnumerator ServerSet_Check()
    {
        GameSocket.End();

        bool loop = true;

        int loopCnt = 0;

        while (loop)
        {
            if (webServerSet.Instance.serverSetEnd)
            {
                if (webServerSet.Instance.getStateOK == 0)
                {
                    loop = false;

                    if (LoadingManager.Instance != null)
                        LoadingManager.Instance.CloseLoding();
                    PANEL_Retry.Instance.Retry(webServerSet.Instance.gameObject, "Get_ServerState", "serverset reconnect");

                    // Clearing serverSetEnd makes the next check wait for a fresh server-state
                    // answer.
                    webServerSet.Instance.serverSetEnd = false;
                }
                else
                {
                    // Both a known server IP and finished asset loading are required; otherwise
                    // the loop keeps polling.
                    if (gPTBuffer.Login_serverIP != null && gPTBuffer.bAssetLoading)
                    {
                        if (gPTBuffer.Login_serverIP != string.Empty)
                        {
                            Invoke("Send_Login", 0.5f);

                            loop = false;

                            webServerSet.Instance.serverSetEnd = false;
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.5f);

            ++loopCnt;

            if (loopCnt > 5)
            {
                if (webServerSet.runCount > 5)
                {
                    loop = false;
                    webServerSet.runCount = 0;

                    Common_Popup.Instance.SetPopup(COMMON_POPUP.NET_RECONNEC, GameSceneManager.Instance.LanguageConvert(2210), null);
                }
                else
                {
                    webServerSet.Instance.Get_ServerState();
                }
            }
        }
        yield return null;
    }


    public void Send_Login()
    {
        // Stops a by-name ServerSet_Check that may still be running. The social login kind also
        // refreshes the user info before the login request is sent.
        StopCoroutine("ServerSet_Check");

        if (gPTBuffer.IsLoginKind == (int)LOGIN_KIND.FACEBOOK)
        {
            FBManager.Instance.getFaceBookUserInfo();
        }
        LoginSocketProcess.Instance.Req_Login();
    }


	public void ClickLogin() 
	{
        FBManager.Instance.invitable_facebook_friends.Clear();

        // The typed credentials replace any restored ones. The password field is cleared before
        // the server check begins.
        gPTBuffer.szLoginID = I_ID.value;
        gPTBuffer.szLoginPW = I_PW.value;
		gPTBuffer.szNickName = string.Empty;
		gPTBuffer.IsLoginKind = (int)LOGIN_KIND.IDPASSWORD;
		I_PW.value = string.Empty;
		StartCoroutine("ServerSet_Check");
	}

	/// <summary>
	/// A guest-only package opens the home page instead of the popup: through the Java bridge on
	/// VNG, not at all on MYCARD, and with Application.OpenURL elsewhere. Other packages show the
	/// guest popup and size the blind to the screen.
	/// </summary>
	public void OnShowGuestPopup()
	{
        //게스트 제한
        if (gPTBuffer.GAME_PACKAGE_TYPE == (int)gPTBuffer.GAME_PACKAGE.GUEST)
        {
            if (gPTBuffer.deviceType == (int)DEVICE_TYPE.VNG)
                JavaCallTest.Instance.JavaOpenWeb(gPTBuffer.strHomePageUrl);
            else if (gPTBuffer.deviceType == (int)DEVICE_TYPE.MYCARD)
                return;
            else
                Application.OpenURL(gPTBuffer.strHomePageUrl);
        }
        else
        {
            m_GuestPopupObj.SetActive(true);
            S_Blind.SetDimensions((int)gPTBuffer.ScreenResolutionWidth, gPTBuffer.DiviceResolutionHeight);
        }
    }

    public void OnGuestLogin()
	{
        //모든 Facebook 로그인정보를 초기화
        FBManager.Instance.LogOut();

        if(m_NameInput.value.Length <= 0) {
			return;
		}
		
		//게스트 로긴
		b_Guest = true;
		LoginSocketProcess.Instance.Req_GuestLogin();
	}

	public void OnGender_Male()
	{
		m_Gender = Gender.Male;
	}

	public void OnGender_FeMale()
	{
		m_Gender = Gender.Famale;
	}

	public void OnClose()
	{ 
		m_NameInput.value = string.Empty;
		m_NameInput.isSelected = false;
		m_GuestPopupObj.SetActive (false);
	}

    /// <summary>
    /// Called once per loaded item. The fraction is LoadCnt divided by (JSON files + bundle
    /// maximum). With 3 files and 7 bundles the total is 10, so the fourth call gives 0.4 and the
    /// label shows 39%. The percent scales by 99 and truncates, so a full bar reads 99%.
    /// </summary>
    public void SliderLoading()
    {
        LoadCnt++;

        DownLoadTotalCnt = AssetBundleManager.Instance.LoadJsonFile.Length + DownloadData_Mng._Inst.m_iBundleLoadMaxCount;

        loadingTemp = 1.0f / (float)DownLoadTotalCnt;

        float slierValue = LoadCnt * loadingTemp;

        Slider_Loading.value = slierValue;

        int Percent = (int)(Slider_Loading.value * 99.0f);

        Label_SliderLoading.text = string.Format("{0}%", Percent);
        
        // If bAssetLoading is still false when the bar fills, this call skips ConfigSetup and the
        // loading bar stays visible.
        if (Slider_Loading.value >= 1.0f && gPTBuffer.bAssetLoading)
        {
            ConfigSetup();
            LoadingBar.SetActive(false);
        }
    }
}
