// The start: builds what Unity would load from the missing scene files (the boot scene, the "Logo"
// scene with GameSceneManager, its six roots and the persistent managers, and the placeholder
// prefabs), and hands every serialized reference the object it means or a blank one of its type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Start
{
	// The six roots that GameSceneManager switches, with the real components of each screen.
	static readonly (string root, string[] comps)[] Roots =
	{
		("Logo_Scene", new[] { "LogoScene" }),
		("Server_Scene", new[] { "ServerSet_Test" }),
		("Login_Scene", new[] { "LoginManager", "LoginSocketProcess", "webServerSet", "PANRegister", "PANEL_FindPassword" }),
		("MainHome_Scene", new[] { "MainHomeSocketProcess", "MainHomeInterface_New", "MainHomePopupManager", "MainHomeChannel",
			"MainHomeChannelInfo", "GameLobbyRoomCreate", "JoinMsgManager", "FriendsManager", "MessageManager", "GiftBoxManager",
			"ProfileManager", "OptionManager", "FortuneManager", "MiniSlotManager", "EventNotiManager", "EventNotiPopup",
			"WriteMessagePopup", "MessageDetail", "WebViewManager" }),
		("B_Game_Scene", new[] { "GameMain", "PlayersInfo", "CardPMgr", "CardSelect", "DealState", "BetMents", "ButtonMgr",
			"TimerBet", "TimerChoice", "PTurnMark", "CeremonyMgr", "ChipsMgr", "ChipsTower", "UIGround", "JokboLevel",
			"JokboScrollList", "Panel_Chat", "Panel_Effect", "P_Emoticon", "P_Activecon", "B_ProfileManager",
			"Panel_Game_UserProfile", "PANEL_SEND_INVITE", "C_Invite_Manager" }),
		("C_Game_Scene", new[] { "C_GameMain", "C_Cardmanager", "C_Special_Popup", "C_ProfileManager", "C_Invite_Manager",
			"P_Emoticon_Capsa", "RollingNumber" }),
	};

	// Scene objects that live through the whole run (each its own scene root), created active before the roots.
	static readonly string[] Persistent = { "S_Process", "SOUND", "LoadingManager", "DownloadData_Mng", "Common_Popup",
		"CSlangFilter", "FBManager", "JavaCallTest", "AvtDownloader", "PANMsgBox", "PANEL_Retry" };

	// Placeholder prefabs and bundle objects, carrying the component that the code looks for on them.
	static readonly (string path, string[] comps)[] Prefabs =
	{
		("Popup_Shop", new[] { "ShopManager", "UIPanel" }),
		("Pendu_ActiveCon", new[] { "ActiveconManager" }),
		("Capsa_ActiveCon", new[] { "ActiveconManager_Capsa" }),
		("Emoticon", new[] { "Spine.Unity.SkeletonAnimation" }),
		("Prefabs/Baduki_Game/pfMoney", new[] { "UISprite" }),
		("Prefabs/CapsaSusun/S_Card", new[] { "C_Card" }),
		("Images/Atlas/TextAtlas_En", new[] { "UIAtlas" }),
		("Images/Atlas/TextAtlas_Id", new[] { "UIAtlas" }),
	};

	// Fields on whose object the code looks for further components (field.GetComponent<T>()).
	static readonly Dictionary<string, string[]> FieldComps = new Dictionary<string, string[]>
	{
		["LogoScene.CommonPopup"] = new[] { "Common_Popup" },
		["GameSceneManager.particle"] = new[] { "CFXM_Manager" },
		["ActiveconManager.Activecon_Spine"] = new[] { "MoveActivecon" },
		["ActiveconManager_Capsa.Activecon_Spine"] = new[] { "MoveActivecon" },
		["BetButtons.uMenu"] = new[] { "UISprite" },
		["BetMents.ulBetMoney"] = new[] { "Animator" },
		["C_Cardmanager.Back_Genealogy"] = new[] { "Animator" },
		["C_Cardmanager.Front_Genealogy"] = new[] { "Animator" },
		["C_Cardmanager.Middle_Genealogy"] = new[] { "Animator" },
		["C_Cardmanager.Mini_Edge"] = new[] { "UISprite" },
		["C_Cardmanager.Mini_Text"] = new[] { "UILabel" },
		["C_Cardmanager.Result_Blind"] = new[] { "UISprite" },
		["C_Cardmanager.Final_Result"] = new[] { "C_ResultAniEvent" },
		["C_Cardmanager.Back_Hasil"] = new[] { "UILabel" },
		["C_Cardmanager.Middle_Hasil"] = new[] { "UILabel" },
		["C_Cardmanager.Front_Hasil"] = new[] { "UILabel" },
		["C_GameMain.Chat_Input"] = new[] { "C_ChatInput" },
		["C_GameMain.Chip_Ani"] = new[] { "ChipAniEvent" },
		["C_GameMain.Invite_Msg"] = new[] { "Animator" },
		["C_GameMain.Invite_Popup"] = new[] { "C_Invite_Manager" },
		["C_GameMain.Obj_Player"] = new[] { "C_Player", "UIPanel" },
		["C_GameMain.Obj_Player_Level"] = new[] { "UIPanel" },
		["C_GameMain.s_exit"] = new[] { "UIButton" },
		["C_GameMain.s_vol"] = new[] { "UIButton" },
		["C_GameMain.s_window"] = new[] { "UIButton" },
		["C_Player.ChatBalloon"] = new[] { "C_BalloonEvent" },
		["C_Player.Obj_Emoticon"] = new[] { "Spine.Unity.SkeletonAnimation" },
		["C_ResultAniEvent.L_Chip"] = new[] { "Animator" },
		["C_ResultAniEvent.Stamp_Move"] = new[] { "Animator" },
		["C_Special_Popup.Special_Chip_Ani"] = new[] { "ChipAniEvent" },
		["Card._sprCard"] = new[] { "BoxCollider" },
		["Card._sprCover"] = new[] { "BoxCollider" },
		["CeremonyMgr.Chip_Ani"] = new[] { "ChipAniEvent" },
		["CutRoundUI.m_usRoundLight"] = new[] { "TweenAlpha", "TweenRotation" },
		["DealState.m_usRoundLight"] = new[] { "TweenAlpha", "TweenRotation" },
		["EventNotiPopup.Edge"] = new[] { "Animator" },
		["FortuneManager.Cookie_Item"] = new[] { "CookieItem" },
		["GameMain.Invite_Msg"] = new[] { "Animator" },
		["GameMain.Invite_Popup"] = new[] { "C_Invite_Manager" },
		["GameMain.s_exit"] = new[] { "UIButton" },
		["GameMain.s_vol"] = new[] { "UIButton" },
		["GameMain.s_window"] = new[] { "UIButton" },
		["GiftBoxManager.All_Receive"] = new[] { "Animator" },
		["InviteItem.btnInvite"] = new[] { "UIButtonMessage" },
		["MainHomeInterface_New.Chip_Ani"] = new[] { "ChipAniEvent" },
		["TopRes.m_LCandy"] = new[] { "QbRollingNumbers" },
		["TopRes.m_LMoney"] = new[] { "QbRollingNumbers" },
		["MainHomePopupManager.P_Blind"] = new[] { "UIPanel", "UISprite" },
		["MainHomeSocketProcess.m_TapCapsa"] = new[] { "UIToggle" },
		["MainHomeSocketProcess.m_TapPendu"] = new[] { "UIToggle" },
		["MiniSlotManager.Edge"] = new[] { "Animator" },
		["MiniSlotManager.Slot_Num"] = new[] { "MiniSlotNum" },
		["OptionManager.FaceBook_Connect_Btn"] = new[] { "BoxCollider", "UISprite" },
		["OptionManager.ScrollView"] = new[] { "SpringPanel" },
		["Panel_Chat.Chat_Input"] = new[] { "C_ChatInput" },
		["Panel_Chat.m_ChattingBox"] = new[] { "C_BalloonEvent" },
		["PChip.bliend"] = new[] { "UISprite" },
		["PInfo.Obj_Emoticon"] = new[] { "Spine.Unity.SkeletonAnimation" },
		["UIGround.Chip_Ani"] = new[] { "ChipAniEvent" },
	};

	// GameObject fields that hold item prefabs the code clones (NGUITools.AddChild), with the item's component.
	static readonly Dictionary<string, string[]> ItemPrefabs = new Dictionary<string, string[]>
	{
		["B_ProfileManager.acItem"] = new[] { "ActiveconItem" }, ["B_ProfileManager.acBuyItem"] = new[] { "ActiveconBuyItem" },
		["B_ProfileManager.pageItem"] = new string[0], ["B_ProfileManager.pointItem"] = new[] { "UISprite" },
		["C_ProfileManager.acItem"] = new[] { "ActiveconItem" }, ["C_ProfileManager.acBuyItem"] = new[] { "ActiveconBuyItem" },
		["C_ProfileManager.pageItem"] = new string[0], ["C_ProfileManager.pointItem"] = new[] { "UISprite" },
		["C_Invite_Manager.inviteITEM"] = new[] { "C_Invite_Item" },
		["ChipsTower.pChip"] = new[] { "PChip", "UISprite" },
		["EventNotiManager.Item"] = new[] { "eventNitoItem" },
		["JokboScrollList.m_JokboItem"] = new[] { "JokboItem" },
		["FriendsManager.F_GameItem"] = new[] { "F_GameItem" }, ["FriendsManager.F_SentItem"] = new[] { "SentFriendItem" },
		["FriendsManager.F_RecvItem"] = new[] { "RecvFriendItem" },
		["GiftBoxManager.giftITEM"] = new[] { "GiftListItem" }, ["GiftBoxManager.a_giftITEM"] = new[] { "GiftAllItem" },
		["GiftBoxManager.TweenMoveObj"] = new[] { "GiftEffAni" },
		["MainHomeChannel.Capsa_Item"] = new[] { "MainHomeChannelItem", "UIButton" },
		["MainHomeChannel.Baduki_Item"] = new[] { "MainHomeChannelItem", "UIButton" },
		["MainHomeChannel.chITEM"] = new[] { "LobbyChannelItem" },
		["MainHomeChannelInfo.pfITEM"] = new[] { "MainHomeChannelInfoItem_New", "UIButton" },
		["MessageManager.InBoxItem"] = new[] { "InBoxItem" }, ["MessageManager.SendItem"] = new[] { "SendItem" },
		["MessageManager.BlockItem"] = new string[0], ["MessageManager.BlockUser"] = new[] { "BlockUserItem" },
		["PANEL_SEND_INVITE._pfInviteItem"] = new[] { "InviteItem" },
		["P_Emoticon.pageItem"] = new string[0], ["P_Emoticon.m_pfEmoticon"] = new[] { "P_EmoticonItem" },
		["P_Emoticon_Capsa.pageItem"] = new string[0], ["P_Emoticon_Capsa.m_pfEmoticon"] = new[] { "P_EmoticonItem" },
		["Panel_Effect.pfNum"] = new[] { "GameCellNum" },
		["ProfileManager.acItem"] = new[] { "P_ActiveconItem" }, ["ProfileManager.pageItem"] = new string[0],
		["ProfileManager.pointItem"] = new[] { "UISprite" },
		["ShopManager.ShopPurchaseItem"] = new[] { "ShopPurchaseItem" }, ["ShopManager.pgItem"] = new[] { "PGItem" },
		["ShopManager.ShopListItem"] = new string[0],
		["ShopManager.ChipEventItem"] = new[] { "ChipEventItem" }, ["ShopManager.ChipNormalItem"] = new[] { "ChipNormalItem" },
		["ShopManager.CandyEventItem"] = new[] { "CandyEventItem" }, ["ShopManager.CandyNormalItem"] = new[] { "CandyNormalItem" },
		["ShopManager.ActiveconEventItem"] = new[] { "ActiveconEventItem" },
		["ShopManager.ActiveconNormalItem"] = new[] { "ActiveconNormalItem" },
		["WriteMessagePopup.FriendItem"] = new string[0], ["WriteMessagePopup.FriendUser"] = new[] { "WriteFriendItem" },
	};

	// GameObject arrays that name managers, in the order the code indexes them (POPUP: profile, gift, message, friends, option).
	static readonly Dictionary<string, string[]> ManagerArrays = new Dictionary<string, string[]>
	{
		["MainHomePopupManager.Popup_Obj"] = new[] { "ProfileManager", "GiftBoxManager", "MessageManager", "FriendsManager", "OptionManager" },
	};

	// Components that the code expects beside another one on the same object (GetComponent<T>() on itself).
	static readonly Dictionary<string, string[]> Companions = new Dictionary<string, string[]>
	{
		["Spine.Unity.SkeletonAnimation"] = new[] { "MeshRenderer" },
		["UIScrollView"] = new[] { "SpringPanel" },
		["UITexture"] = new[] { "LoadingProfileImage" },
		["ActiveconItem"] = new[] { "BoxCollider" },
		["AniEvent"] = new[] { "Animator" },
		["C_Card"] = new[] { "UIDragDropItem", "UIPanel" },
		["C_ChatInput"] = new[] { "UIInput" },
		["C_Invite_Manager"] = new[] { "UIPanel" },
		["CFXM_Manager"] = new[] { "ParticleSystem" },
		["ChipAniEvent"] = new[] { "Animator", "UISprite" },
		["CookieItem"] = new[] { "Animator", "BoxCollider" },
		["GameCellNum"] = new[] { "UISprite" },
		["GiftListItem"] = new[] { "Animator" },
		["InviteItem"] = new[] { "UIButtonMessage" },
		["JoinMsgManager"] = new[] { "Animator" },
		["JokboScrollList"] = new[] { "UIReuseGrid" },
		["LBtEmo"] = new[] { "UIButtonMessage", "UISprite" },
		["LoadingManager"] = new[] { "UIPanel" },
		["LoadingProfileImage"] = new[] { "UITexture" },
		["LobbyChannelItem"] = new[] { "UIToggle" },
		["QbRollingNumbers"] = new[] { "UILabel" },
		["MiniSlotNum"] = new[] { "Animator", "UISprite" },
		["MoveActivecon"] = new[] { "Spine.Unity.SkeletonAnimation" },
		["P_EmoticonItem"] = new[] { "UISprite" },
		["PanCBox"] = new[] { "UIPanel" },
		["Panel_Game_UserProfile"] = new[] { "UIPanel" },
		["Panel_MsgBox"] = new[] { "UIPanel" },
		["PANEL_NetReconnector"] = new[] { "UIPanel" },
		["PANEL_Retry"] = new[] { "UIPanel" },
		["PANEL_SEND_INVITE"] = new[] { "UIPanel" },
		["PANExit"] = new[] { "UIPanel" },
		["PANMsgBox"] = new[] { "UIPanel" },
		["PANRegister"] = new[] { "UIPanel" },
		["PANEL_FindPassword"] = new[] { "UIPanel" },
		["ReporterGUI"] = new[] { "Reporter" },
	};

	// GameObject fields of GameSceneManager that belong to the MainHome root.
	static readonly string[] UnderMainHome = { "MainHomeObj", "LobbyObj", "MainChangeAni", "LobbyChangeAni", "m_ImgBG_Baduki",
		"m_ImgBG_Capsasusun", "m_StartBtn_Logo", "m_Cha", "T_myProfileImg" };

	// Objects that start hidden (closed popups, the login fields that ConfigSetup shows).
	static readonly HashSet<string> Hidden = new HashSet<string> { "Common_Popup.S_Edge", "LoginManager.Login_Edge",
		"LoginManager.m_GuestPopupObj", "LogoScene.logoSpine", "WriteMessagePopup.SelectFriend_Obj", "WriteMessagePopup.S_Blind",
		"MessageDetail.MsgDetail_Obj", "MainHomePopupManager.Passward", "ShopManager.Purchase_Obj", "GiftBoxManager.All_Receive",
		"MessageManager.Block_Popup", "FortuneManager.S_Blind", "MiniSlotManager.S_Blind", "GameLobbyRoomCreate.S_Create_Bg",
		"C_Cardmanager.Special_Jokbo_Obj", "C_Special_Popup.Special_Popup_Edge", "C_Special_Popup.Special_Card", "C_Special_Popup.Special_User",
		"C_Special_Popup.Bankrupt", "C_Cardmanager.CardSet", "MiniSlotManager.Edge", "FortuneManager.Spine_Obj" };

	// The popups' tab bars as wired in the scene: per manager, groups of handlers ('|' between groups), a toggle each under
	// its edge, the first one on; NGUI's group switches the previous tab off, calling its handler with UIToggle.current off.
	static readonly Dictionary<string, string> Tabs = new Dictionary<string, string> { ["ShopManager"] = "Tab_Chip Tab_Candy Tab_Activecon",
		["MessageManager"] = "InBox SendBox BlockBox", ["FriendsManager"] = "FaceBookTab GameFriendTab|SentTab RecvTab" };
	static int tabGroup;

	// Filled by the code itself, so left as they are.
	static readonly HashSet<string> Skip = new HashSet<string> { "C_Cardmanager.MY_CARD_OBJ", "C_Cardmanager.PLAY1_CARD_OBJ",
		"C_Cardmanager.PLAY2_CARD_OBJ", "C_Cardmanager.PLAY3_CARD_OBJ" };

	// The event that each skeleton's animations fire (named in the missing skeleton data), where a handler waits for it.
	static readonly Dictionary<string, string> SpineEvents = new Dictionary<string, string>
	{
		["MiniSlotManager.Slot_Title"] = "minislot_title", ["MiniSlotManager.Slot_Edge"] = "minislot_edge",
		["MiniSlotManager.Slot_Coin"] = "minislot_coin", ["MiniSlotManager.Slot_Hand"] = "minislot_hand",
		["FortuneManager.Bg_Ani"] = "fortune_bg", ["FortuneManager.Title_Ani"] = "fortune_title", ["FortuneManager.Scroll_Ani"] = "fortune_scroll",
		["PInfo.Obj_Emoticon"] = "emoticon_1", ["C_Player.Obj_Emoticon"] = "emoticon_1",
		["ActiveconManager.Activecon_Spine"] = "activecon_1", ["ActiveconManager_Capsa.Activecon_Spine"] = "activecon_1",
	};

	// Children that the code finds by name under an object (transform.FindChild); "name:Component" adds the component it takes.
	static readonly Dictionary<string, string[]> ChildNames = new Dictionary<string, string[]>
	{
		["BtnVisible.m_On"] = new[] { "L_Title_On", "L_Money", "L_Title" },
		["C_Special_Popup.Special_Card_Obj"] = new[] { "S_Text:UISprite", "S_SmollSimbol:UISprite", "S_BigSimbol:UISprite" },
	};

	// Array lengths other than the default (seats: 5): indexed further, the Capsa table's four seats, or labels whose names the code splits as "prefix:key".
	static readonly Dictionary<string, int> Lengths = new Dictionary<string, int> { ["BetButtons.uMenu"] = 6, ["MainHomeChannel.m_BetChack"] = 5, ["MainHomeChannelItem.m_PlayerIcon"] = 5, ["BetButtons.ulB_Title"] = 6, ["BetButtons.m_BtnVisible"] = 6,
		["CeremonyMgr.m_Card"] = 4, ["CeremonyMgr.m_Card_S_A"] = 4, ["CeremonyMgr.m_Card_S_Art"] = 4, ["CeremonyMgr.m_Card_S_Mark"] = 4,
		["CeremonyMgr.m_Card_S_MarkArt"] = 4, ["CutRoundUI.m_isAni"] = 3, ["CutRoundUI.m_ulRoundMark"] = 3, ["CutRoundUI.m_ulRoundCount"] = 3, ["CutRoundUI.m_usRoundLight"] = 3, ["GameSceneManager.L_Language"] = 0,
		["C_Special_Popup.Special_Card_Obj"] = 13, ["C_GameMain.Obj_Player"] = 4, ["MainHomeInterface_New.Chip_Ani"] = 12, ["MainHomeInterface_New.m_CommaArray"] = 3 };
	const int SeatCount = 5;

	// Types with a static instance of their own that still exist once per item or seat.
	static readonly HashSet<string> PerItem = new HashSet<string> { "C_Player", "C_Card", "MainHomeChannelItem",
		"MainHomeChannelInfoItem_New", "LobbyChannelItem", "MoveActivecon", "CookieItem", "MiniSlotNum" };

	static readonly Assembly Game = typeof(GameSceneManager).Assembly;
	static readonly MethodInfo AddComponentT = typeof(GameObject).GetMethods()
		.First(m => m.Name == "AddComponent" && m.IsGenericMethodDefinition && m.GetParameters().Length == 0);
	static readonly MethodInfo GetComponentT = typeof(GameObject).GetMethods()
		.First(m => m.Name == "GetComponent" && m.IsGenericMethodDefinition && m.GetParameters().Length == 0);

	/// <summary>Roots by name once the Logo scene is built (for the host's screen report and the test).</summary>
	public static readonly Dictionary<string, GameObject> Scene = new Dictionary<string, GameObject>();
	/// <summary>Objects behind GameObject fields, with their path, for the host's show/hide report.</summary>
	public static readonly List<(GameObject go, string path)> Panels = new List<(GameObject, string)>();

	class Build
	{
		public readonly Dictionary<Type, Component> Shared = new Dictionary<Type, Component>();
		public readonly Dictionary<(GameObject, Type), Component> InRoot = new Dictionary<(GameObject, Type), Component>();
		public readonly Queue<(Component c, int depth)> Work = new Queue<(Component, int)>();
		public int Count;
		public bool Prefab;        // a prefab references no scene objects
	}

	static Type T(string name) => Game.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name)
		?? throw new Exception("start: no type " + name);

	/// <summary>The boot scene: ScreenSet loads "Logo" after 0.5 s, ScreenMgr sets up the screen.</summary>
	public static void BuildBoot()
	{
		Engine.Reset();
		Scene.Clear();
		Engine.RegisterScene("Boot", () =>
		{
			var b = new Build();
			foreach (var name in new[] { "ScreenMgr", "ScreenSet" })
			{
				var go = NewRoot(name);
				Add(go, T(name), b, 0);
				Fill(b);
				go.SetActive(true);
			}
		});
		Engine.LoadScene("Boot");
	}

	/// <summary>Registers the "Logo" scene and the placeholder prefabs.</summary>
	public static void RegisterScenes()
	{
		foreach (var (path, comps) in Prefabs)
			Prefab(path, path.Substring(path.LastIndexOf('/') + 1), comps);
		Engine.RegisterScene("Logo", BuildLogo);
	}

	/// <summary>The "Logo" scene: persistent managers, GameSceneManager and its six roots; only Logo starts active.</summary>
	public static void BuildLogo()
	{
		Scene.Clear();
		Panels.Clear();
		var b = new Build();
		var order = new List<GameObject>();
		foreach (var name in Persistent)
		{
			var go = NewRoot(name);
			b.Shared[T(name)] = Add(go, T(name), b, 0);
			order.Add(go);
		}
		foreach (var (root, comps) in Roots)
		{
			var go = NewRoot(root);
			Scene[root] = go;
			foreach (var name in comps)
				b.Shared[T(name)] = b.InRoot[(go, T(name))] = Add(Child(go, name), T(name), b, 0);
		}
		var gsmGo = NewRoot("GameSceneManager");
		b.Shared[typeof(GameSceneManager)] = Add(gsmGo, typeof(GameSceneManager), b, 0);
		Fill(b);
		AddTabs(b);
		((LogoScene)b.Shared[typeof(LogoScene)]).logoSpine.AnimationName = "logo";   // the logo animation set up in the scene
		((GameMain)b.Shared[typeof(GameMain)]).Logo_Mask.clipTexture = Resources.Load<Texture2D>("Images/Texture/Pendu_logo_En");   // the table logo set in the scene
		// NGUI's UI camera, the roots unscaled: orthographic, a unit a pixel, seeing from z -10 to 10.
		var cam = ((GameSceneManager)b.Shared[typeof(GameSceneManager)]).camera;
		cam.orthographic = true; cam.orthographicSize = Screen.height / 2f; cam.nearClipPlane = -10f; cam.farClipPlane = 10f;
		var capsa = (C_GameMain)b.Shared[typeof(C_GameMain)];   // the Capsa seats' numbers set in the scene (0 = own seat)
		for (int i = 0; i < capsa.Obj_Player.Length; i++) capsa.Obj_Player[i].GetComponent<C_Player>().Table_Idx = i;
		// The rank ladder's rows are clones of its item, seven in view.
		var ladder = (JokboScrollList)b.Shared[typeof(JokboScrollList)];
		ladder.GetComponent<UIReuseGrid>().cellPrefab = ladder.m_JokboItem;
		ladder.GetComponent<UIReuseGrid>().maxCellCount = 7;
		// The slide-in panel shows the select pocket's cards, their colliders held from the scene.
		var pockets = (CardPMgr)b.Shared[typeof(CardPMgr)];
		foreach (var card in pockets.PPocketSelect._card)
		{
			card._boxCardCol = card._sprCard.GetComponent<BoxCollider>();
			card._boxCoverCol = card._sprCover.GetComponent<BoxCollider>();
			((CardSelect)b.Shared[typeof(CardSelect)]).m_Card.Add(card);
		}
		// Each card sprite's UIButtonMessage sends the clicked sprite to its pocket's OnCardClick, as wired in the scene.
		foreach (var pocket in pockets.PPocket.Append(pockets.PPocketSelect))
			foreach (var card in pocket._card)
			{
				var click = card._sprCard.gameObject.AddComponent<UIButtonMessage>();
				click.target = pocket.gameObject;
				click.functionName = "OnCardClick";
			}
		// Labels that ChangeLanguage translates, named "prefix:<ClientTEXT id>" as in the scene.
		((GameSceneManager)b.Shared[typeof(GameSceneManager)]).L_Language = new[] { "Title:18", "Channel:1011" }
			.Select(n => Child(Scene["MainHome_Scene"], n).AddComponent<UILabel>()).ToArray();
		// The guest popup's nickname label is the label of its input field.
		var login = (LoginManager)b.Shared[typeof(LoginManager)];
		login.m_NameLabel = login.m_NameInput.label;
		var popups = (MainHomePopupManager)b.Shared[typeof(MainHomePopupManager)];
		popups.L_NickName = popups.Label_NickName.label;   // and so is the first-login popup's
		// The option toggles call their handlers when they change, as wired in the scene.
		var opt = (OptionManager)b.Shared[typeof(OptionManager)];
		string[] optHandlers = { "BlockRoom", "BlockFriend", "BlockAll", "OnClickFullScreen" };
		for (int i = 0; i < optHandlers.Length; i++) EventDelegate.Add(opt.toggle[i].onChange, new EventDelegate(opt, optHandlers[i]));
		// The main-home popups' edges carry their close clip, whose end event (Popup_End) reaches PopupAniEvent.
		foreach (var name in new[] { "ProfileManager", "GiftBoxManager", "MessageManager", "FriendsManager", "OptionManager" })
			CloseClip(((Animator)T(name).GetField("A_Edge").GetValue(b.Shared[T(name)])).gameObject, "Popup_End");
		CloseClip(((EventNotiPopup)b.Shared[typeof(EventNotiPopup)]).Edge, "EventNotiPopup_End");   // the event notice's edge
		((GameLobbyRoomCreate)b.Shared[typeof(GameLobbyRoomCreate)]).S_Create_Bg.gameObject.AddComponent<PopupClip>().endEvent = null;   // the room-create popup's close clip switches it off
		var write = (WriteMessagePopup)b.Shared[typeof(WriteMessagePopup)];
		write.I_Message.label = write.L_Message;   // the message input writes into L_Message, which getMessage sends
		foreach (var go in order) go.SetActive(true);
		gsmGo.SetActive(true);
		Scene["Logo_Scene"].SetActive(true);
	}

	/// <summary>A popup edge's close clip, whose end event reaches the PopupAniEvent beside it.</summary>
	static void CloseClip(GameObject edge, string endEvent)
	{
		edge.AddComponent<PopupAniEvent>();
		edge.AddComponent<PopupClip>().endEvent = endEvent;
	}

	/// <summary>A blank prefab carrying the given components, registered as an asset (outside the scene).</summary>
	static GameObject Prefab(string path, string name, string[] comps)
	{
		var b = new Build { Prefab = true };
		var go = NewRoot(name);
		foreach (var c in comps) b.Shared[T(c)] = Add(go, T(c), b, 0);
		Fill(b);
		AddTabs(b);
		if (b.Shared.TryGetValue(typeof(ShopManager), out var shop))   // the shop's edge
			CloseClip(((ShopManager)shop).A_Edge.gameObject, "ShopPopupCloseEnd");
		Engine.RegisterPrefab(path, go);
		go.SetActive(true);                        // so that its clones start active
		return go;
	}

	static void AddTabs(Build b)
	{
		foreach (var kv in Tabs)
			if (b.Shared.TryGetValue(T(kv.Key), out var m))
				foreach (var bar in kv.Value.Split('|').Select(g => g.Split(' ')))
				{
					tabGroup++;
					foreach (var h in bar)
					{
						var t = Child(((Component)m.GetType().GetField("A_Edge").GetValue(m)).gameObject, h).AddComponent<UIToggle>();
						t.group = tabGroup;
						t.startsActive = h == bar[0];
						EventDelegate.Add(t.onChange, new EventDelegate((MonoBehaviour)m, h));
					}
				}
	}

	static GameObject NewRoot(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static Component Add(GameObject go, Type t, Build b, int depth)
	{
		var have = (Component)GetComponentT.MakeGenericMethod(t).Invoke(go, null);
		if (have != null) return have;
		Component c;
		try { c = (Component)AddComponentT.MakeGenericMethod(t).Invoke(go, null); }
		catch (TargetInvocationException e) { throw e.InnerException; }
		b.Count++;
		if (Companions.TryGetValue(Key(t), out var more))
			foreach (var m in more) Add(go, T(m), b, depth);
		if (c is MonoBehaviour) b.Work.Enqueue((c, depth));
		return c;
	}

	static string Key(Type t) => t.Namespace == null ? t.Name : t.FullName;

	static bool IsShared(Type t)
	{
		if (PerItem.Contains(t.Name) || t.Assembly != Game) return false;
		return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
			.Any(f => f.FieldType == t && (f.Name.IndexOf("inst", StringComparison.OrdinalIgnoreCase) >= 0 || f.Name == "self"));
	}

	static GameObject RootOf(GameObject go)
	{
		var t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}

	static void Fill(Build b)
	{
		while (b.Work.Count > 0 && b.Count < 20000)
		{
			var (c, depth) = b.Work.Dequeue();
			if (depth >= 3) continue;
			for (var t = c.GetType(); t != null && t.Assembly == Game; t = t.BaseType)
				FillFields(c, t, c, b, depth);
		}
	}

	/// <summary>The serialized fields of a component, or of a [Serializable] class that it holds (Unity creates those).</summary>
	static void FillFields(object target, Type t, Component c, Build b, int depth)
	{
		foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		{
			bool serialized = (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false);
			if (!serialized || f.IsDefined(typeof(HideInInspector), false)) continue;
			string key = t.Name + "." + f.Name;
			if (Skip.Contains(key)) continue;
			object v = f.GetValue(target);
			var ft = f.FieldType;
			if (ft.IsArray && IsObj(ft.GetElementType()))
			{
				if (ManagerArrays.TryGetValue(key, out var ms))
				{
					f.SetValue(target, ms.Select(m => SharedOf(T(m), c, b)?.gameObject).ToArray());
					continue;
				}
				var a = (Array)v ?? Array.CreateInstance(ft.GetElementType(), Lengths.TryGetValue(key, out int n) ? n : SeatCount);
				for (int i = 0; i < a.Length; i++)
					if (a.GetValue(i) == null) a.SetValue(Make(ft.GetElementType(), key, f.Name + i, c, b, depth), i);
				f.SetValue(target, a);
			}
			else if (ft.IsArray && ft.GetElementType().IsValueType)   // flags and numbers: as many as the scene holds
			{
				if (v == null) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), Lengths.TryGetValue(key, out int n) ? n : 0));
			}
			else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))   // Unity creates serialized lists empty
			{
				if (v == null) f.SetValue(target, v = Activator.CreateInstance(ft));
				var et = ft.GetGenericArguments()[0];
				var list = (System.Collections.IList)v;
				if (list.Count == 0 && Lengths.TryGetValue(key, out int n) && (IsObj(et) || IsSerializable(et)))   // lists the scene fills
					for (int i = 0; i < n; i++)
					{
						object e = IsObj(et) ? Make(et, key, f.Name + i, c, b, depth) : Activator.CreateInstance(et);
						if (!IsObj(et)) FillFields(e, et, c, b, depth + 1);
						list.Add(e);
					}
			}
			else if (ft == typeof(string))   // Unity's serializer never leaves a string null
			{
				if (v == null) f.SetValue(target, "");
			}
			else if (IsObj(ft))
			{
				if (v == null || (v is UnityEngine.Object o && !o)) f.SetValue(target, Make(ft, key, f.Name, c, b, depth));
			}
			else if (ft.IsArray && IsSerializable(ft.GetElementType()) && depth < 2)
			{
				var a = (Array)v ?? Array.CreateInstance(ft.GetElementType(), Lengths.TryGetValue(key, out int n) ? n : SeatCount);
				for (int i = 0; i < a.Length; i++)
				{
					if (a.GetValue(i) == null) a.SetValue(Activator.CreateInstance(ft.GetElementType()), i);
					FillFields(a.GetValue(i), ft.GetElementType(), c, b, depth + 1);
				}
				f.SetValue(target, a);
			}
			else if (IsSerializable(ft) && depth < 2)
			{
				if (v == null) f.SetValue(target, v = Activator.CreateInstance(ft));
				FillFields(v, ft, c, b, depth + 1);
			}
		}
	}

	static bool IsSerializable(Type t) => t.IsClass && t.Assembly == Game && !IsObj(t)
		&& t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;

	static bool IsObj(Type t) => typeof(UnityEngine.Object).IsAssignableFrom(t);

	/// <summary>The object that a serialized field means: a root, a manager, or a blank object of its type.</summary>
	static UnityEngine.Object Make(Type ft, string key, string name, Component owner, Build b, int depth)
	{
		if (ft == typeof(GameObject) && Scene.TryGetValue(key.Substring(key.IndexOf('.') + 1), out var root))
			return root;
		if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && IsShared(ft))
			return SharedOf(ft, owner, b);
		if (ft == typeof(GameObject) && ItemPrefabs.TryGetValue(key, out var item))
			return Prefab(key, name, item);
		if (ft == typeof(GameObject) && FieldComps.TryGetValue(key, out var comps) && IsShared(T(comps[0])))
			return SharedOf(T(comps[0]), owner, b).gameObject;

		if (key == "C_Card.card_collider")   // on the card itself (GetClickedObject takes the hit object), over the area CheckCollider takes
		{
			var box = (BoxCollider)Add(owner.gameObject, ft, b, depth);
			box.size = new Vector3(2 * C_Const.CARD_CHECK_W, 2 * C_Const.CARD_CHECK_H, 1f);
			return box;
		}
		if (ft == typeof(GameObject) || ft == typeof(Transform) || typeof(Component).IsAssignableFrom(ft))
		{
			var parent = owner.gameObject;
			if (owner is GameSceneManager && UnderMainHome.Contains(key.Substring(key.IndexOf('.') + 1)) && Scene.TryGetValue("MainHome_Scene", out var mh))
				parent = mh;
			var go = Child(parent, name);
			if (Hidden.Contains(key)) go.SetActive(false);
			Component made = ft == typeof(GameObject) || ft == typeof(Transform) || ft.IsAbstract ? null : Add(go, ft, b, depth + 1);
			if (FieldComps.TryGetValue(key, out var cs))
				foreach (var cn in cs) Add(go, T(cn), b, depth + 1);
			if (go.GetComponent<Spine.Unity.SkeletonAnimation>() is Spine.Unity.SkeletonAnimation sk && SpineEvents.TryGetValue(key, out var ev)) sk.eventName = ev;
			if (ChildNames.TryGetValue(key, out var kids)) foreach (var k in kids) { var kn = k.Split(':'); var kg = Child(go, kn[0]); if (kn.Length > 1) Add(kg, T(kn[1]), b, depth + 1); }
			if (ft == typeof(GameObject)) { Panels.Add((go, Path(go))); return go; }
			return ft == typeof(Transform) ? go.transform : made;
		}
		if (ft.IsAbstract) return null;
		try { return (UnityEngine.Object)Activator.CreateInstance(ft, true); }   // textures, clips, materials...
		catch { return null; }
	}

	static Component SharedOf(Type t, Component owner, Build b)
	{
		if (b.InRoot.TryGetValue((RootOf(owner.gameObject), t), out var c)) return c;   // a screen's own one first (the invite popup of each table)
		if (b.Shared.TryGetValue(t, out c)) return c;
		if (b.Prefab) return null;
		c = Add(Child(RootOf(owner.gameObject), t.Name), t, b, 0);
		b.Shared[t] = c;
		return c;
	}

	public static string Path(GameObject go)
	{
		var parts = new List<string>();
		for (var t = go.transform; t != null; t = t.parent) parts.Add(t.gameObject.name);
		parts.Reverse();
		return string.Join("/", parts);
	}
}

/// <summary>A popup edge's close clip: once the animator's "on" turns false, the clip's end event fires
/// 0.3 s later, as the animation event does in the scene; with no end event the clip switches its object off.</summary>
public class PopupClip : MonoBehaviour
{
	public string endEvent = "Popup_End";
	Animator anim;
	bool was;
	float at = -1f;

	void Update()
	{
		if (anim == null) anim = GetComponent<Animator>();
		bool on = anim.GetBool("on");
		if (was && !on) at = Time.time + 0.3f;
		was = on;
		if (at >= 0f && Time.time >= at)
		{
			at = -1f;
			if (endEvent == null) gameObject.SetActive(false);
			else SendMessage(endEvent, SendMessageOptions.DontRequireReceiver);
		}
	}
}
