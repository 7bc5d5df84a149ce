/*
 * Drives the options popup. LoadConfig copies saved Config values into fields and controls. The
 * handlers change only the fields, apart from volume and full screen, which apply at once.
 * ClickSaveButton writes the fields to Config and the server. Close, cancel and back reload volume
 * and full screen from Config, which undoes unsaved changes. Logout and Facebook login set a flag
 * and close the popup; the work runs in the next ActiveOnOff call.
 */
using System;
using UnityEngine;

public class OptionManager : MonoBehaviour
{
	public static OptionManager Instance;

	public Animator	A_Edge;

	public UIToggle[] toggle;
	/// <summary>
	/// One third, used as the step between the volume icon levels.
	/// </summary>
	private float soundTemp = 0.33333334f;
	public UISprite	S_SoundIcon;
	public UISlider S_Value;

	public int fullScreen;

	public UILabel L_Language;
	int LanguageIdx;
	/// <summary>
	/// Language codes the left and right buttons cycle through; LanguageIdx indexes this array.
	/// </summary>
	string[] lang = new String[]{"En", "Id"};
	string LanguageTemp = "0";

	/// <summary>
	/// Block settings are stored as 1 for on and 0 for off, matching the toggle states.
	/// </summary>
	int blockRoom = 1;
	int blockFriend = 1;
	int blockAll = 1;

	float volume = 1.0f;

	public GameObject	FaceBook_Connect_Btn;
	public UILabel		L_FaceBook_Connect_Btn;
	bool bIsLogOut = false;
	bool bIsFaceBookLogIn = false;

	public GameObject	ScrollView;
	public BoxCollider	Box_fullScreen;
	public UILabel		L_fullScreen;
	public UISprite		S_fullScreen;
	
	public UILabel		L_On;
	public UILabel		L_Off;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start ()
	{
		LoadConfig();
	}

	public void Initialize()
	{
		A_Edge.SetBool("on", false);
	}
	
	public bool CheckShowPopup()
	{
		if (A_Edge.gameObject.activeSelf)
		{
			// Back handling reverts volume and full screen to their saved values before closing,
			// the same as the close button.
			volume = Config.getFloat(CONFIGIDX.OPTION_VOLUME);
			SOUND.Instance.volume(volume);
			fullScreen = Config.getInt(CONFIGIDX.FULLSCREEN);
			CloseAniStart();
			return true;
		}
		return false;
	}

	public void ActiveOnOff(bool onoff)
	{
		// Springs the scroll view back to its origin so the list opens at the top.
		if (ScrollView.GetComponent<SpringPanel>() != null)
		{
			ScrollView.GetComponent<SpringPanel>().target = new Vector3(0, 0, 0);
			ScrollView.GetComponent<SpringPanel>().enabled = true;
		}

		A_Edge.gameObject.SetActive(onoff);
		
		// Logout clears the saved ID, password, nickname and login kind. It then logs out of
		// Facebook, ends the socket and returns to the login scene.
		if(bIsLogOut == true)
		{
			bIsLogOut = false;
			gPTBuffer.szLoginID = string.Empty;
			gPTBuffer.szLoginPW = string.Empty;
			gPTBuffer.szNickName = string.Empty;
			
			Config.setString(CONFIGIDX.LOGIN_ID, string.Empty);
			Config.setString(CONFIGIDX.LOGIN_PASS, string.Empty);
			Config.setString(CONFIGIDX.NICKNAME, string.Empty);
			Config.setInt(CONFIGIDX.LOGIN_KIND, 0);
			FBManager.Instance.LogOut();

			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;
			GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
			LoginManager.Instance.ConfigSetup();
		}
		else if(bIsFaceBookLogIn == true)
		{
			// Login kind 2 marks a Facebook login; LoadConfig greys out the connect button for it.
			gPTBuffer.IsLoginKind = 2;
			Config.setInt(CONFIGIDX.LOGIN_KIND,  gPTBuffer.IsLoginKind);
			bIsFaceBookLogIn = false;
			
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;
			GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
			
			FBManager.Instance.FaceBookLogin();
			
		}
		
	}

	//OnShow
	public void ShowAniStart()
	{
		ActiveOnOff(true);
		A_Edge.SetBool("on", true);
		// Reloads the settings 0.1 seconds after opening, as well as in Start.
		Invoke("LoadConfig", 0.1f);
	}
	
	public void CloseAniStart()
	{
		FullScreenProgress();
		A_Edge.SetBool("on", false);
	}
	
	public void LoadConfig()
	{
		//*FaceBook connect state*//
		if (gPTBuffer.IsLoginKind == 2)
		{
			// Grey at low alpha with the collider off, so an account already on Facebook can't
			// connect again.
			FaceBook_Connect_Btn.GetComponent<UISprite>().color = new Color(144.0f/255.0f, 144.0f/255.0f, 144.0f/255.0f, 98.0f/255.0f);
			FaceBook_Connect_Btn.GetComponent<BoxCollider>().enabled =false;
			L_FaceBook_Connect_Btn.text = "Connected";
		}
		else
		{
			FaceBook_Connect_Btn.GetComponent<UISprite>().color = new Color(80.0f/255.0f, 103.0f/255.0f, 1f, 1f);
			FaceBook_Connect_Btn.GetComponent<BoxCollider>().enabled = true;
			L_FaceBook_Connect_Btn.text = "Connect";
		}
		
		volume = Config.getFloat(CONFIGIDX.OPTION_VOLUME);
		S_Value.value = volume;
		
		blockRoom = Config.getInt(CONFIGIDX.BLOCK_ROOM_INVITE);
		toggle[0].value = blockRoom == 1 ? true : false;
		blockFriend = Config.getInt(CONFIGIDX.BLOCK_FRIEND_REQ);
		toggle[1].value = blockFriend == 1 ? true : false;
		blockAll = Config.getInt(CONFIGIDX.BLOCK_ALLMSG);
		toggle[2].value = blockAll == 1 ? true : false;
		
		// Device types 1 and 2 force full screen off and disable its toggle; only other types read
		// the saved value.
		if (gPTBuffer.deviceType == 1 ||gPTBuffer.deviceType == 2)
		{
			toggle[3].value = false;
			Box_fullScreen.enabled = false;
			S_fullScreen.color = new Color(0.0f, 51.0f/255.0f, 122.0f/255.0f);
			L_fullScreen.color = new Color(173.0f/255.0f, 173.0f/255.0f, 173.0f/255.0f);
			L_On.color = new Color(173.0f/255.0f, 173.0f/255.0f, 173.0f/255.0f);
			L_Off.color = new Color(0.0f, 0.0f, 0.0f);
		}
		else
		{
			fullScreen = Config.getInt(CONFIGIDX.FULLSCREEN);
			toggle[3].value = fullScreen == 1 ? true : false;
			Box_fullScreen.enabled = true;
			S_fullScreen.color = new Color(1.0f, 1.0f, 1.0f);
			L_fullScreen.color = new Color(1.0f, 1.0f, 1.0f);
			L_On.color = new Color(1.0f, 1.0f, 1.0f);
			L_Off.color = new Color(1.0f, 1.0f, 1.0f);
		}
		
		LanguageTemp = Config.getString(CONFIGIDX.LANGUAGE);

		for (int i = 0; i < lang.Length; i++)
		{
			// If the saved code matches no entry, LanguageIdx keeps its previous value, which
			// starts at 0.
			if (lang[i] == LanguageTemp)
			{
				LanguageIdx = i;
			}
		}
		SetLanguage();
	}
	
	public void SoundSlider(float val)
	{
		volume = val;
		// Example: 0.5 is above 0.333 and at most 0.667, so it shows icon 2; 0 shows the off icon.
		if (volume > soundTemp * 2)
		{
			S_SoundIcon.spriteName = "c_option_sound_on_3";
		}else if (volume > soundTemp && volume <= soundTemp * 2)
		{
			S_SoundIcon.spriteName = "c_option_sound_on_2";
		}else if (volume > 0 && volume <= soundTemp)
		{
			S_SoundIcon.spriteName = "c_option_sound_on_1";
		}else if (volume <= 0)
		{
			S_SoundIcon.spriteName = "c_option_sound_off";
		}
		SOUND.Instance.volume(volume);
	}
	
	public void BlockRoom()
	{
		// UIToggle.current is set only during a toggle's change callback, so these handlers work
		// only when called from one.
		UIToggle toggle = UIToggle.current;
		if (toggle.value)
			blockRoom = 1;
		else
			blockRoom = 0;
	}
	
	public void BlockFriend()
	{
		UIToggle toggle = UIToggle.current;
		if (toggle.value)
			blockFriend = 1;
		else
			blockFriend = 0;
	}
	
	public void BlockAll()
	{
		UIToggle toggle = UIToggle.current;
		if (toggle.value)
			blockAll = 1;
		else
			blockAll = 0;
	}
	public void OnClickFullScreen()
	{
		UIToggle toggle = UIToggle.current;
		if (toggle.value)
			fullScreen = 1;
		else
			fullScreen = 0;

		FullScreenProgress();
	}

	public void FullScreenProgress()
	{
		// Only device type 3 applies full screen; on other types the field is kept but never used.
		if (gPTBuffer.deviceType != 3)
		{
			return;
		}

		if (fullScreen == 1)
		{
			Screen.fullScreen = true;
		}
		else
		{
			Screen.fullScreen = false;
		}
	}
	
	public void LanguageLeftBtn()
	{
		// Wraps around: stepping left from 0 goes to the last code, and stepping right past the
		// last goes back to 0.
		LanguageIdx--;
		if (LanguageIdx < 0)
		{
			LanguageIdx = lang.Length - 1;
		}
		SetLanguage();
	}
	
	public void LanguageRightBtn()
	{
		LanguageIdx++;
		if (LanguageIdx > lang.Length -1)
		{
			LanguageIdx = 0;
		}
		SetLanguage();
	}
	
	void SetLanguage()
	{
		LanguageTemp = lang[LanguageIdx];
		// Shows the language's name using its index from json_language, converted to text.
		int index = AssetBundleManager.Instance.json_language[LanguageTemp].Index;
		L_Language.text = AssetBundleManager.Instance.LanguageConvert(index.ToString());
	}
	
	public void FaceBookLogin()
	{
		gPTBuffer.bIsFaceBookAccount = true;
		FBManager.Instance.FaceBookLogin();
	}
	
	public void FaceBookAccountOk()
	{
		// Sets the flag so ActiveOnOff switches to a Facebook login after the popup closes.
		bIsFaceBookLogIn = true;
		gPTBuffer.bIsFaceBookAccount = false;
		
		ClickCloseButton();
	}

	public void VisitSupport()
	{
		if (gPTBuffer.deviceType == 1)
		{
			JavaCallTest.Instance.JavaOpenWeb(gPTBuffer.strWebFaceBookUrl);
		}
		else if(gPTBuffer.deviceType == 2)
		{
			
		}
		else
		{
			Application.OpenURL(gPTBuffer.strWebFaceBookUrl);
		}


	}
	public void LogOut()
	{
		bIsLogOut = true;
		ClickCloseButton();
	}

	public void ClickSaveButton()
	{
		Config.setFloat(CONFIGIDX.OPTION_VOLUME, volume);
		Config.setInt(CONFIGIDX.BLOCK_ROOM_INVITE, blockRoom);
		Config.setInt(CONFIGIDX.BLOCK_FRIEND_REQ, blockFriend);
		Config.setInt(CONFIGIDX.BLOCK_ALLMSG, blockAll);
		// Full screen is saved only on device type 3, the only type that applies it.
		if (gPTBuffer.deviceType == 3)
		{
			Config.setInt(CONFIGIDX.FULLSCREEN, fullScreen);
		}
		Config.setString(CONFIGIDX.LANGUAGE, LanguageTemp);
		
		MainHomeSocketProcess.Instance.Req_SaveOption(LanguageTemp, blockRoom, blockFriend, blockAll);
		
		// Language-dependent text is refreshed only when the saved language actually changed.
		if (gPTBuffer.stMyInfo.szLANG != LanguageTemp)
		{
			gPTBuffer.stMyInfo.szLANG = LanguageTemp;
			GameSceneManager.Instance.ChangeLanguage();
			MainHomeChannelInfo.Instance.UpdateTextInfo();
		}
		
		EventNotiManager.Instance.SetEventNoticeRefresh();
		MainHomePopupManager.Instance.InitTopBanner();
		MainHomePopupManager.Instance.SetHandAni();
		
		MainHomePopupManager.Instance.CloseAniStart();
	}
	
	public void ClickCloseButton()
	{
		volume = Config.getFloat(CONFIGIDX.OPTION_VOLUME);
		SOUND.Instance.volume(volume);
		MainHomePopupManager.Instance.CloseAniStart();
		fullScreen = Config.getInt(CONFIGIDX.FULLSCREEN);
		FullScreenProgress();
	}
	
	public void ClickCancelButton()
	{
		volume = Config.getFloat(CONFIGIDX.OPTION_VOLUME);
		SOUND.Instance.volume(volume);
		MainHomePopupManager.Instance.CloseAniStart();
		fullScreen = Config.getInt(CONFIGIDX.FULLSCREEN);
		FullScreenProgress();
	}
}
