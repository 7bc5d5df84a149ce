/*
 * Runs the main home screen: the popup windows, the first-time character setup, the room password
 * prompt, the Escape key and the Android in-app billing flow. The Click methods choose a popup and
 * ShowPopupAniStart either shows it at once or first closes the open one, after which
 * ClosePopupAniEnd shows the queued popup. Update adds frame time to a clock and calls ProcessIAB
 * on every frame. ProcessIAB is a state machine kept in the static eIABStep that moves forward by
 * reading and resetting GoogleIABEventListener.IABEvent. Plugin callbacks and the receipt-check
 * coroutine set that event, and timers compare against the accumulated clock.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using LitJson;


public class MainHomePopupManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other code reaches; CloseHandAni also
    /// goes through it.
    /// </summary>
    public static MainHomePopupManager Instance;

    /// <summary>
    /// Values 0 to 4 are also used as indexes into Popup_Obj, so that array must keep the same
    /// order; ClosePopupAniEnd sets it back to 5 when no popup is queued.
    /// </summary>
    private int PopupType = 5; //0 : Profile, 1 : GiftBox, 2 : Message, 3 : Friends, 4 : Option, 5 : Close

    public GameObject Shop_Popup;
    public GameObject[] Popup_Obj;
    /// <summary>
    /// The popup waiting to be shown; it stays set while another popup plays its close animation.
    /// </summary>
    private GameObject ShoW_Popup;
    /// <summary>
    /// The popup that is currently visible, or null when none is open.
    /// </summary>
    private GameObject Old_ShoW_Popup;

    /// <summary>
    /// Blind panel behind the popups; its depth becomes 17 with sorting order 82 while a popup is
    /// open, and -1/-1 when none is.
    /// </summary>
    public GameObject P_Blind;

    //초기 캐릭터 생성-----------
    public UIInput Label_NickName;
    [HideInInspector]
    public Gender m_Gender = Gender.Male;

    public Animator Facebook_Edge;
    public UISprite S_Blind;
    public Animator Facebook_Slide;
    public UILabel L_NickName;
    public UILabel L_Warning;

    public GameObject Obj_FaceBook;
    public GameObject Obj_Company;

    public BoxCollider[] Gender_Btn;
    public GameObject[] S_Gender;
    //초기 캐릭터 생성-----------

    //Top Banner
    public SkeletonAnimation Spine_TopBanner;

    //PW
    public Animator Passward;
    public UIInput I_PW;
    public UISprite S_PasswardBlind;
    /// <summary>
    /// ShowPassward resizes the password blind only while this is true, then clears it.
    /// </summary>
    private bool blind_first = false;

    //First Click Hand Animation
    public SkeletonAnimation Spine_HandAni;


	//INDAPP
	private float fSysTime = 0.0f;

	/// <summary>
	/// Set true on iPhone in Start, which makes ProcessIAB stop after clearing the status label; on
	/// Android and every other platform it stays false.
	/// </summary>
	private bool bIsIAPorIAPStart = false;
	/// <summary>
	/// Zero means no clear is pending; otherwise this is the clock value after which ProcessIAB
	/// blanks ulIAPState.
	/// </summary>
	private float fIAPStateClearTime = 0.0f;

	/// <summary>
	/// Step of the Android billing state machine; it is static, so every instance shares it.
	/// </summary>
	public static IAB_STEP eIABStep = IAB_STEP.NONE;
	public bool bReadyIABBilling = false;
	/// <summary>
	/// Purchase being validated or consumed right now; the later states look up its orderId and
	/// productId.
	/// </summary>
	private GooglePurchase curIABpurchase;

	public UILabel ulIAPState = null;
	/// <summary>
	/// Product ids passed to GoogleIAB.queryInventory once initialization succeeds.
	/// </summary>
	public List<string> lIABProductIdList = new List<string>();
	/// <summary>
	/// Rolling status lines shown in ulIAPState, never more than nine.
	/// </summary>
	private List<string> lIAPStatemsg = new List<string>();

	public static IAP_STEP eIAPStep = IAP_STEP.NONE;
	/// <summary>
	/// Deadline for receipt validation, set to clock + 10 s; when it passes, CheckIAB is stopped
	/// and the result counts as failed.
	/// </summary>
	private float fEvtaniaConfirmTime = 0.0f;
	public bool bReadyIAPProduct = false;
	public bool bReadyIAPPayment = false;
	private bool bIsConfirmForReal = false;
	[HideInInspector]
	public bool isNextRefresh = true;

	private int nReceiptValidationTryCnt = 0;

    /// <summary>
    /// Stays -1 until Start runs; then 0 means iPhone and 1 means Android, and InitIABorIAP
    /// branches on it.
    /// </summary>
    public static int _nRuntimePlatform = -1;

    void Awake()
    {
        Instance = this;
        // The shop and the banner are built in Awake, so they exist before Start hides the panels
        // and before other objects' Start methods run.
        MakeShopPopup();
        InitTopBanner();
    }


    // Use this for initialization
    void Start()
    { 
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_nRuntimePlatform = 0;
			bIsIAPorIAPStart = true;
		}

		if(Application.platform == RuntimePlatform.Android) {
			_nRuntimePlatform = 1;
			bIsIAPorIAPStart = false;
		}

		// Must come after the platform checks above, because InitIABorIAP reads _nRuntimePlatform.
		InitIABorIAP();

        //Blind Position
        UISprite _S_MainBlind = P_Blind.GetComponentInChildren<UISprite>();
        // Grows the blind by ScreenOffset at the top and at the bottom, so a local height of 720
        // with an offset of 40 becomes 800.
        _S_MainBlind.height = (int)_S_MainBlind.localSize.y + gPTBuffer.ScreenOffset * 2;
        
        // The shop and every popup start hidden; SendMessage reaches each panel's own ActiveOnOff
        // handler.
        Shop_Popup.GetComponentInChildren<UIPanel>().SendMessage("ActiveOnOff", false);

        for (int i = 0; i < Popup_Obj.Length; ++i)
        {
            Popup_Obj[i].SendMessage("ActiveOnOff", false);
        }

        ShoW_Popup = null;
        Old_ShoW_Popup = null;
    }

    public int getPopupType()
    {
        return PopupType;
    }

    /// <summary>
    /// Uses the UI bundle resource already held by DownloadData_Mng if there is one, otherwise
    /// loads it from file, then puts the instance under Shop_Popup.
    /// </summary>
    public void MakeShopPopup()
    {
        string        sPath = "Popup_Shop";
        GameObject pObject = null;

        UnityEngine.Object ObjResource = null;

        ObjResource = DownloadData_Mng._Inst.GetResourceData(eBundleFolderType.UI, sPath);
        string sFinalPath = string.Empty;
        
        sFinalPath = string.Format("UI/{0}", sPath);

        if (ObjResource)
        {
            pObject = Instantiate(ObjResource) as GameObject;
        }
        else
        {
            ObjResource = DownloadData_Mng._Inst.LoadResourceFile(eBundleFolderType.UI, sPath);

            if (ObjResource)
            {
                pObject = Instantiate(ObjResource) as GameObject;
            }
        }

		pObject.transform.parent = Shop_Popup.transform;
        pObject.transform.localPosition = Vector3.one;
        pObject.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Clearing ShoW_Popup before the close means ClosePopupAniEnd finds nothing queued, so it
    /// lowers the blind and resets PopupType instead of opening another popup over the shop.
    /// </summary>
    public void ClickShopPopup()
    {
        if (Old_ShoW_Popup != null)
        {
            ShoW_Popup = null;
            CloseAniStart();
        }
            Shop_Popup.GetComponentInChildren<UIPanel>().SendMessage("ShowAniStart");
    }
    /// <summary>
    /// Removes the instantiated shop content; Shop_Popup has no child content until MakeShopPopup
    /// runs again.
    /// </summary>
    public void CloseShopProcess()
    {
		NGUITools.DestroyChildren(Shop_Popup.gameObject.transform);
    }

    /// <summary>
    /// Each Click method does nothing if its popup is already selected; otherwise it records the
    /// type, queues the matching Popup_Obj entry and starts the show-or-swap logic.
    /// </summary>
    public void ClickProfile()
    {
        if (PopupType == 0) return;
        PopupType = 0;
        ShoW_Popup = Popup_Obj[PopupType];
        ShowPopupAniStart();
    }
    public void ClickGiftBox()
    {
        if (PopupType == 1) return;
        PopupType = 1;
        ShoW_Popup = Popup_Obj[PopupType];
        ShowPopupAniStart();
        // Hides the new-gift marker once the gift box is opened.
        MainHomeSocketProcess.Instance.Obj_New_Gift.SetActive(false);
    }
    public void ClickMessagePopup()
    {
        if (PopupType == 2) return;
        PopupType = 2;
        ShoW_Popup = Popup_Obj[PopupType];
        ShowPopupAniStart();
        // Hides the new-message marker once the message box is opened.
        MainHomeSocketProcess.Instance.Obj_New_Message.SetActive(false);
    }
    public void ClickFriendsPopup()
    {
        if (PopupType == 3) return;
        PopupType = 3;
        ShoW_Popup = Popup_Obj[PopupType];
        ShowPopupAniStart();
    }
    public void ClickOptionPopup()
    {
        if (PopupType == 4) return;
        PopupType = 4;
        ShoW_Popup = Popup_Obj[PopupType];
        ShowPopupAniStart();
    }
    /// <summary>
    /// Both the depth and the sortingOrder are set, so the blind moves among NGUI panels and among
    /// renderer sorting at the same time.
    /// </summary>
    public void SetBlindDepth(int depth, int order)
    {
        P_Blind.GetComponent<UIPanel>().depth = depth;
        P_Blind.GetComponent<UIPanel>().sortingOrder = order;
    }
    /// <summary>
    /// When a different popup is open, only its close starts here and the queued one waits for
    /// ClosePopupAniEnd. Example: with Profile open (Old = Popup_Obj[0]), clicking GiftBox queues
    /// Popup_Obj[1], closes Profile, and the gift box appears once the close finishes. With nothing
    /// open, the popup is shown at once.
    /// </summary>
    public void ShowPopupAniStart()
    {
        if (Old_ShoW_Popup != null && ShoW_Popup != Old_ShoW_Popup)
        {
            CloseAniStart();
        }
        else
        {
            ShoW_Popup.SendMessage("ShowAniStart");
            SetBlindDepth(17, 82);
            Old_ShoW_Popup = ShoW_Popup;
            ShoW_Popup = null;
        }
    }
    /// <summary>
    /// Needs Old_ShoW_Popup to be non-null; the callers in this class check that first.
    /// </summary>
    public void CloseAniStart()
    {
        Old_ShoW_Popup.SendMessage("CloseAniStart");
    }
    /// <summary>
    /// Hides the popup that just closed, then either shows the queued popup and keeps the blind up,
    /// or, with nothing queued, lowers the blind and marks the state as closed (5).
    /// </summary>
    public void ClosePopupAniEnd()
    {
        if (Old_ShoW_Popup != null)
        {
            Old_ShoW_Popup.SendMessage("ActiveOnOff", false);
        }

        if (ShoW_Popup != null)
        {
            SetBlindDepth(17, 82);
            ShoW_Popup.SendMessage("ShowAniStart");
            Old_ShoW_Popup = ShoW_Popup;
            ShoW_Popup = null;
        }
        else
        {
            SetBlindDepth(-1, -1);
            Old_ShoW_Popup = null;
            PopupType = 5;
        }
    }

    /// <summary>
    /// Acts only when orgPacketNo is 9025; it shows a notice, reloads the message list if the
    /// message popup is the current one, and closes the write-message popup. Every other packet
    /// number is ignored.
    /// </summary>
    public void Commom_Success_Msg(R_COMMONSUCCESS rCS)
    {
        int nType = rCS.orgPacketNo;

        if (nType == 9025) {
            Common_Popup.Instance.SetPopup(COMMON_POPUP.NOTICE, GameSceneManager.Instance.LanguageConvert(1424), null);

            if(PopupType == 2) {
                MessageManager.Instance.ReqMsgBoxList();
            }

            WriteMessagePopup.Instance.ClosePopup();
        } else {
            return;
        }
    }

    public void ClickForTuneCookie()
    {
        FortuneManager.Instance.BgAniStart();
    }
    public void ClickMiniSlot()
    {
        MiniSlotManager.Instance.BgAniStart();
    }

    ///////////////////////////////////////////////
    /////////////이하 이븐트 팝업 입니다 /////////////
    ///////////////////////////////////////////////

    public void ClickGameStartBtn() 
    {
        // Sends the nickname, the chosen gender and the current language code to the server.
        new S_INFO_INPUT_EXTRAINFO()
        {
            szNICK = L_NickName.text,
            bySex = (byte)m_Gender,
            szLang = gPTBuffer.stMyInfo.szLANG
        }.send();
    }

    /// <summary>
    /// After the server accepts the extra info, this ends the game socket, clears its message flags
    /// and goes back to the login scene, then requests login again.
    /// </summary>
    public void R_INFO_INPUT_EXTRAINFO_MSG_OK()
    {
        Facebook_Edge.gameObject.SetActive(false);

        MainHomeSocketProcess.Instance.b_extraInfo = false;
        GameSocket.End();
        GameSocket.m_bdisMessage = false;
        GameSocket.m_bfaileMsg = false;
        
        GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
        LoginSocketProcess.Instance.Req_Login();
    }

    /// <summary>
    /// Shows the character-setup panel with a full-height blind; after a Facebook login it copies
    /// the name, id and access token from the Facebook info. Gender 1 selects male, 2 selects
    /// female, and any other value keeps the current choice.
    /// </summary>
    public void FaceBookLogin()
    {
        Facebook_Edge.gameObject.SetActive(true);
        Facebook_Edge.SetBool("on", true);
        S_Blind.height = (int)gPTBuffer.ScreenResolutionHeight + gPTBuffer.ScreenOffset * 2;

        if (gPTBuffer.bIsFaceBookLogin)
        {
            this.L_NickName.text = FBManager.Instance.facebookInfo.name;

            gPTBuffer.szLoginID = FBManager.Instance.facebookInfo.id.ToString();
            gPTBuffer.szLoginPW = FBManager.Instance.facebookInfo.access_token;

            if (FBManager.Instance.facebookInfo.gender == 1)
            {
                this.OnGender_Male();
            }
            else if (FBManager.Instance.facebookInfo.gender == 2)
            {
                this.OnGender_FeMale();
            }

            //성별을 받아왔으 캐릭터창에서 성별을 바꾸지 못하도록 막음, 받아오지 못했을 경우에는 남자를 디폴트로 해두고 변경하게 해줌
            if (FBManager.Instance.facebookInfo.gender == 1 || FBManager.Instance.facebookInfo.gender == 2)
            {
                for (int i = 0; i < Gender_Btn.Length; ++i)
                {
                    Gender_Btn[i].enabled = false;
                }
            }
            else
            {
                for (int i = 0; i < S_Gender.Length; ++i)
                {
                    Gender_Btn[i].enabled = true;
                }
            }
        }
        else
        {
        }
    }

    /// <summary>
    /// The language code is stored before ChangeLanguage runs so the new language is applied; the
    /// panel then slides on to the next step.
    /// </summary>
    public void Tab_English()
    {
        gPTBuffer.stMyInfo.szLANG = "En";
        GameSceneManager.Instance.ChangeLanguage();
        Facebook_Slide.SetBool("Language_Select", true);
        Obj_Company.SetActive(false);
        Facebook_Edge.gameObject.SetActive(true);
    }

    public void Tab_Indonesian()
    {
        gPTBuffer.stMyInfo.szLANG = "Id";
        GameSceneManager.Instance.ChangeLanguage();
        Facebook_Slide.SetBool("Language_Select", true);
        Obj_Company.SetActive(false);
        Facebook_Edge.gameObject.SetActive(true);
    }

    /// <summary>
    /// Marks the session as a Facebook login before asking the login socket to start it.
    /// </summary>
    public void StartBtn()
    {
        gPTBuffer.bIsFaceBookLogin = true;
        LoginSocketProcess.Instance.Req_FaceBookLogin();
    }
    public void BackBtn()
    {
        Facebook_Slide.SetBool("Language_Select", false);
    }
    /// <summary>
    /// Same teardown as R_INFO_INPUT_EXTRAINFO_MSG_OK, but with no new login request after the
    /// scene move.
    /// </summary>
    public void CloseBtn()
    {
        Facebook_Slide.SetBool("Language_Select", false);
        Facebook_Edge.SetBool("on", false);

        MainHomeSocketProcess.Instance.b_extraInfo = false;
        GameSocket.End();
        GameSocket.m_bdisMessage = false;
        GameSocket.m_bfaileMsg = false;

        GameSceneManager.Instance.SceneMove(SCENE_LEVEL.LOGIN);
    }
    /// <summary>
    /// S_Gender[0] is the male marker and S_Gender[1] the female one; exactly one is shown.
    /// </summary>
    public void OnGender_Male()
    {
        m_Gender = Gender.Male;
        S_Gender[0].SetActive(true);
        S_Gender[1].SetActive(false);
    }
    public void OnGender_FeMale()
    {
        m_Gender = Gender.Famale;
        S_Gender[0].SetActive(false);
        S_Gender[1].SetActive(true);
    }
    public void OnClose()
    {
    }

    ///////////////////////////////////////////////
    /////////////이상 이븐트 팝업 입니다 /////////////
    ///////////////////////////////////////////////

    public void ShowPassward()
    {
        S_PasswardBlind.gameObject.SetActive(true);

        if (blind_first)
        {
            S_PasswardBlind.height = (int)gPTBuffer.ScreenResolutionHeight + gPTBuffer.ScreenOffset * 2;
            blind_first = false;
        }

        Passward.gameObject.SetActive(true);
    }
    /// <summary>
    /// The password is copied into gPTBuffer before the input is cleared, then the session-entry
    /// request is sent.
    /// </summary>
    public void PasswordOK()
    {
        gPTBuffer.Channel_RoomPW = I_PW.value;
        I_PW.value = string.Empty;
        S_PasswardBlind.gameObject.SetActive(false);
        Passward.gameObject.SetActive(false);
        MainHomeSocketProcess.Instance.Req_IntoSession();
    }
    /// <summary>
    /// Clears both the input field and the stored room password, so a later entry won't reuse it.
    /// </summary>
    public void PasswordCancel()
    {
        I_PW.value = string.Empty;
        gPTBuffer.Channel_RoomPW = string.Empty;
        S_PasswardBlind.gameObject.SetActive(false);
        Passward.gameObject.SetActive(false);
        Passward.gameObject.SetActive(false);
    }

    void Update()
    {
        // ProcessIAB runs on every frame, before the Escape handling, so a return below doesn't
        // stall billing.
        fSysTime += Time.deltaTime;

		ProcessIAB();

        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {

            // Escape is ignored while a scene change is under way.
            if (GameSceneManager.Instance.b_SceneChange == true)
                return;

            // Screen-level Escape handling runs only when no popup has taken the key: the exit
            // prompt on the main view, otherwise a return to the info view.
            if (CheckShowPopup() == false)
            {
                if(GameSceneManager.Instance.MainHomeType == MAIN_TYPE.MAIN)
                {
					//팝업이 하나도 없을 때, 게임종료하겠냐는 팝업을 띄움
                    Common_Popup.Instance.SetPopup(COMMON_POPUP.EXIT,GameSceneManager.Instance.LanguageConvert(2603),null);

                }
                else
                {

                    MainHomeSocketProcess.Instance.GoToInfo();
                }
            }
        }
    }

    /// <summary>
    /// Checks run in a fixed order and stop at the first popup that reports itself, so the order
    /// decides which popup handles Escape. The password prompt is closed here directly.
    /// MessageDetail and GameLobbyRoomCreate are checked only when they exist.
    /// </summary>
    private bool CheckShowPopup()
    {
        if (Passward.gameObject.activeSelf)
        {
            PasswordCancel();

            return true;
        }

        if (Common_Popup.Instance.CheckShowPopup() == true)
            return true;

        if (EventNotiPopup.Instance.CheckShowPopup() == true)
            return true;

        if (WriteMessagePopup.Instance.CheckShowPopup() == true)
            return true;

        if (MessageDetail.Instance != null)
        {
            if(MessageDetail.Instance.CheckShowPopup() == true)
                return true;

        }

        if (ShopManager.Instance.CheckShowPopup() == true)
            return true;

        if (FriendsManager.Instance.CheckShowPopup() == true)
            return true;

        if (ProfileManager.Instance.CheckShowPopup() == true)
            return true;

        if (GiftBoxManager.Instance.CheckShowPopup() == true)
            return true;

        if (MessageManager.Instance.CheckShowPopup() == true)
            return true;

        if (FortuneManager.Instance.CheckShowPopup() == true)
            return true;

        if (MiniSlotManager.Instance.CheckShowPopup() == true)
            return true;

        if (OptionManager.Instance.CheckShowPopup() == true)
            return true;

        if (GameLobbyRoomCreate.Instance != null)
        {
            /// 방만들기 팝업 탈출처리............
            if (GameLobbyRoomCreate.Instance.CheckShowPopup() == true)
                return true;
        }
        

        return false;
    }

    public void InitTopBanner()
    {
        // The language code is used as the Spine skin name, so the banner needs a skin for each
        // language code.
        Spine_TopBanner.initialSkinName = gPTBuffer.stMyInfo.szLANG;
        Spine_TopBanner.Initialize(true);
    }
    public void SetHandAni()
    {
        Spine_HandAni.initialSkinName = gPTBuffer.stMyInfo.szLANG;
        Spine_HandAni.Initialize(true);
    }
    /// <summary>
    /// Reads the recharge threshold from the json_Basic entry with Index 6, where the last match
    /// wins and the value is 0 if none matches. Example: with a threshold of 1000, money of 500 and
    /// 2 fortunes left, the hand appears at sorting order 3 and plays "play" once. Otherwise it is
    /// hidden and pushed to -100. long.Parse throws if Value is not numeric.
    /// </summary>
    public void CloseHandAni()
    {
        long nRecharge_Money = 0;

        foreach (KeyValuePair<string, BasicDATA> data in AssetBundleManager.Instance.json_Basic)
        {
            BasicDATA _BasicData = AssetBundleManager.Instance.json_Basic[data.Key];

            if (_BasicData.Index == 6)
            {
                nRecharge_Money = long.Parse(_BasicData.Value);
            }
        }

        if (gPTBuffer.stMyInfo.nMONEY < nRecharge_Money && gPTBuffer.stMyInfo.nREMAIN_FORTUNE_CNT > 0)
        {
            Instance.Spine_HandAni.gameObject.SetActive(true);
            Instance.Spine_HandAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = 3;
            Instance.Spine_HandAni.state.SetAnimation(0, "play", false);
        }
        else
        {
            Instance.Spine_HandAni.gameObject.SetActive(false);
            Instance.Spine_HandAni.gameObject.GetComponent<MeshRenderer>().sortingOrder = -100;
        }
    }

	// ============================================================================================================
	// In App Billing & In App Payment Process
	// 각 단말별로 IAB, IAP 작업 후 하단부의 ProcessIAB PorcessIAP 함수로 쓰레드 처리
	// ============================================================================================================

	private void ProcessIAB()
	{
		// The status-label timer is handled before the platform check, so it also runs on iOS.
		if(fIAPStateClearTime != 0.0f && fIAPStateClearTime < fSysTime)
		{
			if(ulIAPState != null)
				ulIAPState.text = string.Empty;

			fIAPStateClearTime = 0.0f;
		}

		if(bIsIAPorIAPStart == true)
			return;
		
		// Every branch below clears IABEvent to NONE as soon as it handles an event, so one event
		// never triggers twice.
		if(eIABStep == IAB_STEP.NONE) return;

		if(eIABStep == IAB_STEP.IAB_INIT_WAIT)
		{
			// After a successful init, billing is marked ready and the inventory query for
			// lIABProductIdList starts.
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.INIT_SUCCESS)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				bReadyIABBilling = true;
				eIABStep = IAB_STEP.IAB_QUERY_INVENTORY_WAIT;
				string[] itemId = lIABProductIdList.ToArray();
				GoogleIAB.queryInventory(itemId);
			}

			if(GoogleIABEventListener.IABEvent == IAB_EVENT.INIT_FAILED)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				
				bReadyIABBilling = false;
				
				SetIAPState("Failed to initialize In App Billing");
				SetIAPState(GoogleIABEventListener.IABEventMsg);

				SetIAPStateClear();
			}
		}
		else if(eIABStep == IAB_STEP.IAB_QUERY_INVENTORY_WAIT)
		{
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.QUERY_INVENTORY_SUCCESS)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;

				// Purchases returned by the inventory go to the pending check; with none, the flow
				// stops here.
				if(GoogleIABEventListener.purchasesList.Count > 0)
				{
					eIABStep = IAB_STEP.IAB_PENDING_BILLING_CHECK;
				}
				else
				{
					SetIAPStateClear();	
				}
			}

			if(GoogleIABEventListener.IABEvent == IAB_EVENT.QUERY_INVENTORY_FAILED)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				
				bReadyIABBilling = false;
				
				SetIAPState("Failed to load inventory");
				SetIAPState(GoogleIABEventListener.IABEventMsg);

				SetIAPStateClear();
			}

		}
		else if(eIABStep == IAB_STEP.IAB_PENDING_BILLING_CHECK) //처리안된 결제내역이 있는 경우
		{
			// Takes the first pending purchase and sets PURCHASE_FOR_CONFIRM_SUCCESS itself, so on
			// the next frame the RESULT_WAIT branch starts validating that purchase.
			if(GoogleIABEventListener.purchasesList.Count > 0)
			{
				curIABpurchase = GoogleIABEventListener.purchasesList[0];
				GoogleIABEventListener.curPurchase = curIABpurchase;

				eIABStep = IAB_STEP.IAB_PURCHASE_RESULT_WAIT;
				GoogleIABEventListener.IABEvent = IAB_EVENT.PURCHASE_FOR_CONFIRM_SUCCESS;
			}
			else
			{
				eIABStep = IAB_STEP.NONE;
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;

				SetIAPStateClear();
			}
		}
		else if(eIABStep == IAB_STEP.IAB_PURCHASE_RESULT_WAIT)
		{
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.PURCHASE_FOR_CONFIRM_SUCCESS)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				
				curIABpurchase = GoogleIABEventListener.curPurchase;
				
				eIABStep = IAB_STEP.EVTANIA_RECEIPT_VALID_WAIT;

                string strURL = string.Empty;

                if (gPTBuffer.GAME_PACKAGE_TYPE == 0)
                {
                    // The doubled braces survive this first Format as {0} and {1}, which the
                    // Format below fills. Example: base "X" becomes
                    // "X?userid={0}&purchase_receipt={1}", then
                    // "X?userid=abc&purchase_receipt=<data>". GAME_PACKAGE_TYPE 0 selects
                    // strPurchaseUrl; any other value selects the test URL.
                    strURL = string.Format("{0}?userid={{0}}&purchase_receipt={{1}}", gPTBuffer.strPurchaseUrl);
                }
                else
                {
                    strURL = string.Format("{0}?userid={{0}}&purchase_receipt={{1}}", gPTBuffer.strPurchaseUrl_Test);
                }

				string spURL = string.Format(strURL, gPTBuffer.stMyInfo.szID, GoogleIABEventListener.IABPurchaceData);


				// Started by name so the timeout below can stop it with StopCoroutine("CheckIAB").
				StartCoroutine("CheckIAB", spURL);
                SetIAPState(spURL);
				fEvtaniaConfirmTime = fSysTime + 10.00f; //10초간 봉쇄
			}
			
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.SERVER_ERROR)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;

				SetIAPState(GoogleIABEventListener.IABEventMsg);
				SetIAPStateClear();
                LoadingManager.Instance.CloseLoding();
			}
		}
		else if(eIABStep == IAB_STEP.EVTANIA_RECEIPT_VALID_WAIT)
		{
			// On timeout the failure event is set before the checks below run, so the failure is
			// handled in this same frame.
			if(fEvtaniaConfirmTime != 0.0f && fEvtaniaConfirmTime < fSysTime)
			{
				StopCoroutine("CheckIAB");
				GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
			}
			
			// A validated receipt is consumed and user info is requested again; the consume result
			// arrives in IAB_CONSUME_RESULT_WAIT.
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.EVTANIA_RECEIPT_VALID_SUCCESS)
			{
				fEvtaniaConfirmTime = 0.0f;
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				
				eIABStep = IAB_STEP.IAB_CONSUME_RESULT_WAIT;
				GoogleIAB.consumeProduct(curIABpurchase.productId);

                MainHomeSocketProcess.Instance.Req_UserInfo();
			}

			// A failed validation is not consumed; the purchase is added back to purchasesList if
			// its orderId is missing, so it stays there as pending.
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED)
			{
				fEvtaniaConfirmTime = 0.0f;
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				
				SetIAPStateClear();
			
				GooglePurchase getPurchase = null;
				
				for(int i=0; i<GoogleIABEventListener.purchasesList.Count; i++)
				{
					if(GoogleIABEventListener.purchasesList[i].orderId.Equals(curIABpurchase.orderId))
					{
						getPurchase = GoogleIABEventListener.purchasesList[i];
					}
				}
				
				if(getPurchase == null)
				{
					GoogleIABEventListener.purchasesList.Add(curIABpurchase);
				}
			}
			
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.EVTANIA_RECEIPT_VALID_REFUND) //그냥 소비처리하고 캔슬시킴
			{
				fEvtaniaConfirmTime = 0.0f;
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				
				// The refund result consumes the product like a success but sends no user-info
				// request.
				eIABStep = IAB_STEP.IAB_CONSUME_RESULT_WAIT;
				GoogleIAB.consumeProduct(curIABpurchase.productId);
			}

			// Same handling as a failed validation: no consume, and the purchase is kept in the
			// pending list.
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.EVTANIA_RECEIPT_VLID_UNKNOWN) //소비처리하지 않음
			{
				fEvtaniaConfirmTime = 0.0f;
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				SetIAPStateClear();
				
				GooglePurchase getPurchase = null;
				
				for(int i=0; i<GoogleIABEventListener.purchasesList.Count; i++)
				{
					if(GoogleIABEventListener.purchasesList[i].orderId.Equals(curIABpurchase.orderId))
					{
						getPurchase = GoogleIABEventListener.purchasesList[i];
					}
				}
				
				if(getPurchase == null)
				{
					GoogleIABEventListener.purchasesList.Add(curIABpurchase);
				}
			}
		}
		else if(eIABStep == IAB_STEP.IAB_CONSUME_RESULT_WAIT)
		{
			// After a consume, the purchase is removed from purchasesList by orderId and the flow
			// returns to the pending check, so pending purchases are handled one at a time until
			// the list is empty. The refresh polling also starts here.
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.PURCHASE_FOR_CONFIRM_SUCCESS)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				curIABpurchase = GoogleIABEventListener.curPurchase;

				GooglePurchase delPurchase = null;

				for(int i=0; i<GoogleIABEventListener.purchasesList.Count; i++)
				{
					if(GoogleIABEventListener.purchasesList[i].orderId.Equals(curIABpurchase.orderId))
					{
						delPurchase = GoogleIABEventListener.purchasesList[i];
					}
				}

				if(delPurchase != null)
				{
					GoogleIABEventListener.purchasesList.Remove(delPurchase);
				}

				SetIAPStateClear();

				eIABStep = IAB_STEP.IAB_PENDING_BILLING_CHECK; //결제내역 갯수 체크
				isNextRefresh = true;
                StartCoroutine(IAPNextRefreshPaket());
			}

			// A server error ends the flow and leaves the purchase in the list.
			if(GoogleIABEventListener.IABEvent == IAB_EVENT.SERVER_ERROR)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.NONE;
				eIABStep = IAB_STEP.NONE;
				
				SetIAPState(GoogleIABEventListener.IABEventMsg);	
				SetIAPStateClear();
			}
		}
	}

	/// <summary>
	/// Counts as success only when the request has no error and the JSON field "result" converts to
	/// 1; an empty body or any other value counts as failure. The WWW object is disposed after the
	/// check.
	/// </summary>
	IEnumerator CheckIAB(string url)
	{
		WWW www = new WWW(url);
		
		yield return www;
		
		if(string.IsNullOrEmpty(www.error))
		{
			string returnJson = www.text;
			
			if(string.IsNullOrEmpty(returnJson)) // Message ERROR - SERVER
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
			}
			else
			{
				JsonData jsonPlayer = JsonMapper.ToObject(returnJson);
				int result = Convert.ToInt32(jsonPlayer["result"].ToString());

				if(result == 1)
				{
					GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_SUCCESS;
				}
				else
				{
					GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
				}
			}
		}
		else
		{
			GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
		}
		
		www.Dispose();
	}

    /// <summary>
    /// While isNextRefresh is true, sends _req_IAPNextCML once per second.
    /// </summary>
    public IEnumerator IAPNextRefreshPaket()
    {
        if(!isNextRefresh)
            yield return false;

        while(isNextRefresh)
        {
            MainHomeSocketProcess.Instance._req_IAPNextCML();
            yield return new WaitForSeconds(1.0f);
        }
    }

	public void IABConfirm(string url)
	{
		StopCoroutine("OnIABConfirm");
		StartCoroutine(OnIABConfirm(url));
	}

	/// <summary>
	/// Reads the text between &lt;body&gt; and &lt;/body&gt;. Example:
	/// "&lt;html&gt;&lt;body&gt;0&lt;/body&gt;&lt;/html&gt;" splits into "&lt;html&gt;", "0",
	/// "&lt;/html&gt;", so token[1] is "0", which means success. "5" maps to the unknown result,
	/// and the other listed codes mean failure. Any other value leaves the event unchanged. Results
	/// are applied only while waiting for receipt validation, except that fewer than two tokens
	/// always sets failure.
	/// </summary>
	IEnumerator OnIABConfirm(string url)
	{
		WWW www = new WWW(url);
		
		yield return www;
		
		if(www.error != null)
		{
			if(eIABStep ==IAB_STEP.EVTANIA_RECEIPT_VALID_WAIT)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
			}
		}
		else
		{
			string[] stringsplit1 = new string[2] {"<body>","</body>"};
			string[] token = www.text.Split(stringsplit1, StringSplitOptions.RemoveEmptyEntries);
			
			if(token.Length < 2)
			{
				GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
			}
			else
			{
				if(eIABStep ==IAB_STEP.EVTANIA_RECEIPT_VALID_WAIT)
				{
					string msg = token[1];
					
					if(msg.Equals("0")) //영수증이 정상적으로 업데이트 되었을 때
					{
						GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_SUCCESS;
					}
					else if(msg.Equals("2"))
					{
						GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
					}
					else if(msg.Equals("3"))
					{
						GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
					}
					else if(msg.Equals("4"))
					{
						GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
					}
					else if(msg.Equals("5")) // 영수증 서버 로그에 쌓인 기록이 있는 케이스
					{
						GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VLID_UNKNOWN;
					}
					else if(msg.Equals("101"))
					{
						GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
					}
					else if(msg.Equals("102"))
					{
						GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
					}
					else if(msg.Equals("103"))
					{
						GoogleIABEventListener.IABEvent = IAB_EVENT.EVTANIA_RECEIPT_VALID_FAILED;
					}
					
					SetIAPState(msg);
				}
               
			}
		}
	}

	// ============================================================================================================
	// In App Billing & In App Payment Process
	// 각 단말별로 IAB, IAP 작업 후 하단부의 ProcessIAB PorcessIAP 함수로 쓰레드 처리
	// ============================================================================================================

	private string GetIABPublicKey()
	{
		// Returns the license key string that InitIABorIAP passes to GoogleIAB.init.
		string rtnString = string.Empty;

		rtnString = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";

		return rtnString;
	}

    public void InitIABorIAP()
    {
        // The iPhone branch does nothing; on Android the step is set to INIT_WAIT before init, so
        // ProcessIAB is already watching when the init event arrives.
        if (_nRuntimePlatform == 0)
        {
        }
        else if (_nRuntimePlatform == 1)
        {
            string strIABPubKey = this.GetIABPublicKey();

            eIABStep = IAB_STEP.IAB_INIT_WAIT;

            GoogleIAB.init(strIABPubKey);
        }
    }

	/// <summary>
	/// Rebuilds the label text from the list each time; once nine lines are held, the oldest is
	/// dropped, so the count stays at nine. Without a label the message is not stored at all.
	/// </summary>
	public void SetIAPState(string msg)
	{
		if(ulIAPState != null)
		{
			ulIAPState.text = string.Empty;

			if(lIAPStatemsg.Count < 9)
			{
				lIAPStatemsg.Add(msg);

				for(int i=0; i<lIAPStatemsg.Count; i++)
				{
					ulIAPState.text +=  lIAPStatemsg[i] + "\n";
				}
			}
			else
			{
				lIAPStatemsg.RemoveAt(0);
				lIAPStatemsg.Add(msg);

				for(int i=0; i<lIAPStatemsg.Count; i++)
				{
					ulIAPState.text +=  lIAPStatemsg[i] + "\n";
				}
			}
		}
	}

	/// <summary>
	/// Empties the list at once, but the label keeps its text until ProcessIAB blanks it five
	/// seconds later, measured on the accumulated clock.
	/// </summary>
	public void SetIAPStateClear()
	{
		lIAPStatemsg.Clear();
		fIAPStateClearTime = fSysTime + 5.0f;
	}

	private void ProcessIAP()
	{
	}

}
