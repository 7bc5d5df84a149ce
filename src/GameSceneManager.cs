/*
 * Switches between the game's top-level scene objects (logo, server select, login, main home, and
 * two game tables) by activating and deactivating them in one shared scene, and drives the
 * main-home/lobby transition animations. A static two-slot queue holds the previous and current
 * scene, and ChangeScene reads it to know what to hide and what to show. The current language code
 * lives in gPTBuffer.stMyInfo.szLANG, which Start fills in; the language methods read it to pick
 * atlases, Spine skins and label text. The file also handles tap effects, user-info refresh
 * requests and data download coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameSceneManager : MonoBehaviour
{
	public static GameSceneManager Instance = null;

	public static SCENE_LEVEL[] QueueSceneName;
	public static SCENE_LEVEL LastSceneName;

	public GameObject Logo_Scene;
	public GameObject Server_Scene;
	public GameObject Login_Scene;
	public GameObject MainHome_Scene;
	public GameObject C_Game_Scene;
	public GameObject B_Game_Scene;

	public MAIN_TYPE MainHomeType;
	public bool b_SceneChange;

	public GameObject MainHomeObj;
	public GameObject LobbyObj;

	public Animator MainChangeAni;
	public Animator LobbyChangeAni;
	
	public UITexture m_ImgBG_Baduki;
	public UITexture m_ImgBG_Capsasusun;

	public UISprite m_StartBtn_Logo;

	public UITexture m_Cha;
	public Texture2D m_PokerCha;
	public Texture2D m_CapsaCha;

	public Camera camera;

	public GameObject particle;

	[HideInInspector]
	public UIAtlas MainAtlas;

	public UISprite [] S_Language;
	public UILabel [] L_Language;

	public Texture T_DefaultImg;
	public UITexture T_myProfileImg;
	
	public bool b_ChangeAni;
	string oldLangauge = string.Empty;

	public static bool b_FirstConnect = true;

	void Awake()
	{
		// Each Awake overwrites the static reference, so the last instance to wake is the one
		// other code reaches.
		Instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Slot 0 holds the scene to hide and slot 1 the scene to show. The array is null until
		// Start runs, so CurrentSceneName and SceneMove throw if called earlier.
		QueueSceneName = new SCENE_LEVEL[2];
		QueueSceneName [0] = SCENE_LEVEL.LOGO;
		QueueSceneName [1] = SCENE_LEVEL.LOGO;

		oldLangauge = Config.getString(CONFIGIDX.LANGUAGE);
		// A missing or empty config value falls back to "Id". The chosen code is stored in szLANG,
		// which the language methods read.
		if(oldLangauge == null || oldLangauge.Equals(string.Empty))
		{
			oldLangauge = "Id";
		}
		gPTBuffer.stMyInfo.szLANG = oldLangauge;
	}

	void Update()
	{
		// On each left click or touch, the shared particle plays and the touch sound fires. The
		// particle then moves to the tapped point, placed on the camera's near clip plane so it
		// draws in front.
		if(Input.GetMouseButtonDown(0))
		{
			particle.GetComponent<ParticleSystem>().Play();
			SOUND.Instance.play(SOUNDIDX.Touch, false);

			Vector3 mousePos = new Vector3(Input.mousePosition.x - (Screen.width / 2f), Input.mousePosition.y - (Screen.height / 2f), 0);
			particle.transform.position = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, camera.nearClipPlane));
		}
	}

	public static SCENE_LEVEL CurrentSceneName ()
	{
		return QueueSceneName [1];
	}
    public static SCENE_LEVEL GetSetLastSceneName
    {
        get { return LastSceneName; }
        set { LastSceneName = value; }
    }

    public static SCENE_LEVEL SetCurrentSceneName (SCENE_LEVEL sceneName)
	{
		// Shifts the queue: the old current scene becomes the one ChangeScene will hide.
		QueueSceneName [0] = QueueSceneName [1];
		
		QueueSceneName [1] = sceneName;
		
		return QueueSceneName [1];
	}

	public void SceneMove (SCENE_LEVEL toScene)
	{
		// When a switch is already pending, only the target is replaced and slot 0 stays the scene
		// actually on screen. For example, with MAINHOME shown, SceneMove(GAME) then
		// SceneMove(C_GAME) within 0.5 s leaves [MAINHOME, C_GAME], so a single ChangeScene hides
		// the main home and shows C_GAME.
		if (this.IsInvoking ("ChangeScene"))
		{
			QueueSceneName [1] = toScene;
			return;
		}
		SetCurrentSceneName (toScene);
		this.Invoke ("ChangeScene", 0.5f);
	}

	/// <summary>
	/// Skips the 0.5 s delay and the pending-switch check and changes scenes in the same frame.
	/// </summary>
	public void RightNowSceneMove (SCENE_LEVEL toScene)
	{
		SetCurrentSceneName (toScene);
		ChangeScene ();
	}

	void ChangeScene ()
	{
		GC.Collect ();
        // Hides the previous scene first, then shows the current one. If both slots name the same
        // scene, its object is switched off and back on.
        switch(QueueSceneName[0])
        {
            case SCENE_LEVEL.LOGO:
                Logo_Scene.SetActive(false);
                break;
            case SCENE_LEVEL.SERVER_SET:
                Server_Scene.SetActive(false);
                break;
            case SCENE_LEVEL.LOGIN:
                Login_Scene.SetActive(false);
                break;
            case SCENE_LEVEL.MAINHOME:
                MainHome_Scene.SetActive(false);
                break;
            case SCENE_LEVEL.GAME:
                B_Game_Scene.SetActive(false);
                break;
            case SCENE_LEVEL.C_GAME:
                C_Game_Scene.SetActive(false);
                break;
            default:
                break;
        }

		switch (CurrentSceneName ()) {
		case SCENE_LEVEL.LOGO:
			Logo_Scene.SetActive(true);
			break;
		case SCENE_LEVEL.SERVER_SET:
			Server_Scene.SetActive(true);
			break;
		case SCENE_LEVEL.LOGIN:
			particle.GetComponent<CFXM_Manager>().SetSorting();
			Login_Scene.SetActive(true);
			break;
		case SCENE_LEVEL.MAINHOME:
			SOUND.Instance.play(SOUNDIDX.BGM_Main, true);
			MainHome_Scene.SetActive (true);
			// Both backgrounds are stretched by the screen offset on top and bottom, for example
			// 720 + 2 × 40 = 800.
			m_ImgBG_Baduki.height = (int)gPTBuffer.ScreenResolutionHeight + (gPTBuffer.ScreenOffset*2);
			m_ImgBG_Capsasusun.height = (int)gPTBuffer.ScreenResolutionHeight + (gPTBuffer.ScreenOffset*2);
			MainChangeAni.GetComponent<Animator>().SetBool("change",true);
			break;
		case SCENE_LEVEL.GAME:
			// Both game tables stop sound 2, reset the volume button to its "on" sprites,
			// initialise the table and apply the room info when they open.
			SOUND.Instance.stop(2);
			B_Game_Scene.SetActive (true);
			GameMain.Instance.s_vol.GetComponent<UIButton>().normalSprite = "ig_vol_on_btn_normal";
			GameMain.Instance.s_vol.GetComponent<UIButton>().pressedSprite = "ig_vol_on_btn_press";
			GameMain.Instance.GameInitialize();
			GameMain.Instance._set_RoomInfo();
			break;
        case SCENE_LEVEL.C_GAME:
            SOUND.Instance.stop(2);
            C_Game_Scene.SetActive(true);
            C_GameMain.Instance.GameInitialize();
            C_GameMain.Instance.s_vol.GetComponent<UIButton>().normalSprite = "ig_vol_on_btn_normal";
            C_GameMain.Instance.s_vol.GetComponent<UIButton>().pressedSprite = "ig_vol_on_btn_press";
            C_GameMain.Instance._set_RoomInfo();
            break;
        }
	}

	public void MainHomeInit()
	{
		if(MainHomeChannel.Instance != null)
		{
			MainHomeChannel.Instance.BetSetting();
			MainHomeChannel.Instance.ClearList();
		}

		// b_FirstConnect starts true and nothing here clears it, so the switch to the main view
		// only happens after other code sets it false.
		if(!b_FirstConnect)
		{
			ChangeMainHome(MAIN_TYPE.MAIN);
		}
	}
	
	
	/// <summary>
	/// b_ChangeAni stays true for the whole transition, about 1.25 s, until the coroutine clears
	/// it.
	/// </summary>
	public void GameChangeAniWindows()
	{
		b_ChangeAni = true;
		WaitHandAni2();
	
		MainChangeAni.GetComponent<Animator>().SetBool("change", false);
		
		StartCoroutine(GameChangeAniWindowsInit(true));
	}
	
	public IEnumerator GameChangeAniWindowsInit(bool aDelay = true)
	{
		// Timeline: after 0.15 s, the two backgrounds cross-fade over 0.5 s and the logo sprite
		// swaps. After 0.6 s more, the character texture changes and the intro animation replays.
		// After a final 0.5 s, the slots refresh and the flag is cleared.
		yield return new WaitForSeconds(0.15f);
		
		if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
		{
			TweenAlpha.Begin(m_ImgBG_Capsasusun.gameObject, 0.5f, 0);
			TweenAlpha.Begin(m_ImgBG_Baduki.gameObject, 0.5f, 1);
			m_StartBtn_Logo.spriteName = "mh_logo_pendu";
		}
		else
		{
			TweenAlpha.Begin(m_ImgBG_Baduki.gameObject, 0.5f, 0);
			TweenAlpha.Begin(m_ImgBG_Capsasusun.gameObject, 0.5f, 1);
			m_StartBtn_Logo.spriteName = "mh_logo_capsa";
		}
		
		yield return new WaitForSeconds(0.6f);
		
		SetMainCharacter();

		MainChangeAni.GetComponent<Animator>().SetBool("change", true);

		yield return new WaitForSeconds(0.5f);

		MainHomeInterface_New.Instance.SetSlot();

		b_ChangeAni = false;

		MainHomeInterface_New.Instance.JackpotMoney();
	}

	public void SetMainBG()
	{
		if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
		{
			// Shows only the background that matches gPTBuffer.GAMECODE by setting its alpha to 1
			// and the other's to 0, without a fade.
			m_ImgBG_Capsasusun.color = new Color(255,255,255,0);
			m_ImgBG_Baduki.color = new Color(255,255,255,1);
		}
		else
		{
			m_ImgBG_Capsasusun.color = new Color(255,255,255,1);
			m_ImgBG_Baduki.color = new Color(255,255,255,0);
		}
	}
	
	public void SetMainCharacter()
	{
		if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
		{
			m_Cha.mainTexture = m_PokerCha;
		}
		else
		{
			m_Cha.mainTexture = m_CapsaCha;
		}
	}

	public void MainHomeQuickStart()
	{
		// Goes to the lobby straight away, without the delayed GotoLobby coroutine or the
		// b_SceneChange flag.
		MainHomeType = MAIN_TYPE.LOBBY;

		WaitHandAni2();
		
		LobbyObj.SetActive(true);
		MainHomeObj.SetActive(false);

		MainChangeAni.SetBool("change", false);
	}
	
	public void ChangeMainHome(MAIN_TYPE type)
	{
		// Clears any quick-start choice. b_SceneChange stays true until GotoLobby or GotoMain
		// finishes.
		gPTBuffer.QuickStartType = -1;

		b_SceneChange = true;
		
		MainHomeType = type;

		// The incoming view is activated first so both views are present while the animations
		// play. The outgoing view is switched off by the coroutine after its delay: 0.75 s for the
		// lobby, 1.0 s for the main view.
		if(MainHomeType == MAIN_TYPE.LOBBY)
		{
			LobbyObj.SetActive(true);

			if(MainHomeChannel.Instance != null)
			{
				MainHomeChannel.Instance.BetSetting();
			}

			WaitHandAni2();

			MainChangeAni.SetBool("change", false);

			StartCoroutine("GotoLobby");
		}
		else
		{
			MainHomeObj.SetActive(true);

			if(MainHomeChannel.Instance != null)
			{
				MainHomeChannel.Instance.ClearList();
			}
			LobbyChangeAni.SetBool("win_change", false);

			StartCoroutine("GotoMain");
		}
	}

	IEnumerator GotoLobby()
	{
		yield return new WaitForSeconds(0.75f);
		
		LobbyChangeAni.SetBool("win_change", true);

		MainHomeObj.SetActive(false);

		MainHomeChannel.Instance.UpDateCheckSprite();
		
		b_SceneChange = false;
	}

	IEnumerator GotoMain()
	{
		yield return new WaitForSeconds(0.5f);
		
		MainChangeAni.SetBool("change", true);

		yield return new WaitForSeconds(0.5f);

		MainHomeInterface_New.Instance.SetSlot();
		
		LobbyObj.SetActive(false);
		
		b_SceneChange = false;
	}

	public void ChangeLanguage()
	{
		// Does nothing until gPTBuffer.bAssetLoading is true, because the label text comes from
		// AssetBundleManager's loaded client text.
		if(gPTBuffer.bAssetLoading == false)
		{
			return;
		}
	
		// The atlas path is built from the language code, for example "En" loads
		// Images/Atlas/TextAtlas_En.
		MainAtlas = UnityEngine.Resources.Load ("Images/Atlas/TextAtlas_"+ gPTBuffer.stMyInfo.szLANG, typeof(UIAtlas)) as UIAtlas;
		
		for (int i = 0; i < S_Language.Length; i++)
		{
			if(S_Language[i].atlas.name != MainAtlas.name)
			{
				S_Language[i].atlas = MainAtlas;
			}
		}
		
		for (int i = 0; i < L_Language.Length; i++)
		{
			// Each label's object name holds its text key after a colon, for example a label named
			// "title:25" reads key "25". "En" selects English and every other code selects
			// Indonesian.
			string [] templanguage = (L_Language[i].name).Split(':');

			if (gPTBuffer.stMyInfo.szLANG.Equals("En"))
			{
				L_Language[i].text = AssetBundleManager.Instance.json_clientText[templanguage[1]].English;
			}
			else
			{
				L_Language[i].text = AssetBundleManager.Instance.json_clientText[templanguage[1]].Indonesian;
			}

		}

		oldLangauge = gPTBuffer.stMyInfo.szLANG;
		
		if(FriendsManager.Instance != null)
		{
			FriendsManager.Instance.UpdateRewardInfo();
		}
	}

	public void ChangeAtlas(UISprite sprite)
	{
		// Returns early when the sprite's atlas name equals the language code. Otherwise it loads
		// the atlas for the current language and assigns it.
		if(gPTBuffer.stMyInfo.szLANG == sprite.atlas.name)
		{
			return;
		}
		MainAtlas = UnityEngine.Resources.Load ("Images/Atlas/TextAtlas_"+ gPTBuffer.stMyInfo.szLANG, typeof(UIAtlas)) as UIAtlas;
		
		sprite.atlas = MainAtlas;
	}

	public void ChangeSpineSkin(Spine.Unity.SkeletonAnimation ani)
	{
		// The skin name equals the language code. initialSkinName records the applied skin, so
		// repeat calls with the same language do nothing.
		if(gPTBuffer.stMyInfo.szLANG == ani.initialSkinName)
		{
			return;
		}
		
		ani.initialSkinName = gPTBuffer.stMyInfo.szLANG;
		ani.skeleton.SetSkin(gPTBuffer.stMyInfo.szLANG);
	}

	public string LanguageConvert(int idx)
	{
		// Looks up the entry by the index as a string. "En" gives English, "Id" gives Indonesian,
		// and any other code gives Korean.
		ClientTEXT mData = AssetBundleManager.Instance.json_clientText [idx.ToString ()];

		string text = string.Empty;

		if(gPTBuffer.stMyInfo.szLANG.Equals("En"))
		{
			text = mData.English;
		}
		else if(gPTBuffer.stMyInfo.szLANG.Equals("Id"))
		{
			text = mData.Indonesian;
		}
		else
		{
			text = mData.Korean;
		}

		return text;
	}

	public void UserInfoRefresh()
	{
		// In the main view, the main-home socket requests user info. In the lobby, the packet type
		// follows the game code. The GAME table sends S_USERINFOREFRESH, and every other scene
		// sends the CS version.
		if(CurrentSceneName() == SCENE_LEVEL.MAINHOME)
		{
			if(MainHomeType == MAIN_TYPE.MAIN)
			{
				MainHomeSocketProcess.Instance.Req_UserInfo();
			}
			else
			{
				if(gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
				{
					S_USERINFOREFRESH lobby = new S_USERINFOREFRESH();
					lobby.send();
				}
				else
				{
					CS.S_USERINFOREFRESH lobby = new CS.S_USERINFOREFRESH();
					lobby.send();
				}
			}
		}
		else if(CurrentSceneName() == SCENE_LEVEL.GAME)
		{
			S_USERINFOREFRESH packet = new S_USERINFOREFRESH();
            packet.send();
		}
		else
		{
			CS.S_USERINFOREFRESH packet = new CS.S_USERINFOREFRESH();
            packet.send();
		}	
		
		gPTBuffer.b_Payment = false;
	}

	/*************************** XML **************************/
	public IEnumerator StartPlay_DownLoad()
	{
		// XML tables are cleared and reloaded before the common bundles load. Each loader receives
		// this object and the name of a progress method.
		yield return new WaitForSeconds(1.0f);
		
		DownloadData_Mng._Inst.DestroyXmlInfo();

		yield return StartCoroutine(DownloadData_Mng._Inst.LoadXmlInfo(gameObject, "XmlTableProgress"));

		yield return StartCoroutine(DownloadData_Mng._Inst.LoadBundleFiles(gameObject, "BundleLoadProgress", new object[]{eBundleSceneType.CommonInfo}));

		if( DownloadData_Mng._Inst.m_eUseAssetBundle != eBundleDownLocation.NonUseBundleDown )
		{
			string temp = "AssetBundle Download End";
		}
	}
	
	public IEnumerator StartUpdateFiles()
	{
		yield return StartCoroutine(DownloadData_Mng._Inst.LoadUpdateFiles(gameObject, "UpdateReceive"));
	}

	/// <summary>
	/// Same as WaitHandAni2, but as a coroutine that also waits 0.5 s after hiding the hand.
	/// </summary>
	public IEnumerator WaitHandAni()
	{
		MainHomePopupManager.Instance.Spine_HandAni.gameObject.SetActive(false);
		MainHomePopupManager.Instance.Spine_HandAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
		yield return new WaitForSeconds(0.5f);
	}
	public void WaitHandAni2()
	{
		MainHomePopupManager.Instance.Spine_HandAni.gameObject.SetActive(false);
		MainHomePopupManager.Instance.Spine_HandAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
	}
}
