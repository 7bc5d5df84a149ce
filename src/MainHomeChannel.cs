/*
 * Runs a lobby screen that lists game rooms and lobby channels and filters rooms by bet amount.
 * Room data from RoomAdd, RoomDel and RoomMod is kept in m_GameRoomInfoList. The row objects
 * actually shown under ugRoot are kept in m_ChannelItemObj, so the bet filter can hide rows
 * without dropping data. Update drains AddRoomInfoList in batches of up to five, about once a
 * second. The bCheck flags, m_BetListBool and the check sprites together hold the filter state,
 * and each OnChack handler changes them before GameRoomAddAndSort adds or destroys rows to match.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MainHomeChannel : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it points at the most recently woken instance.
	/// </summary>
	public static MainHomeChannel Instance;

	public UISprite sprWScreen;
	public GameObject Create_Popup;

	public GameObject Capsa_Item;
	public GameObject Baduki_Item;
	public GameObject ScrollView;
	public UIGrid ugRoot;

	public UILabel L_Title;

	// 스케줄러에서 사용하는 방 리스트
	[HideInInspector]
	public List<stGAMEROOMINFO> m_GameRoomInfoList = new List<stGAMEROOMINFO>();
	// 남은 방들 리스트
	[HideInInspector]
	public List<stGAMEROOMINFO> AddRoomInfoList = new List<stGAMEROOMINFO>();

	/// <summary>
	/// Rows currently in the grid, one per shown room. RoomDel, RoomMod and the filter methods
	/// reach a row's room through its MainHomeChannelItem.m_RoomInfo and match rooms by nNO.
	/// </summary>
	[HideInInspector]
	public List<GameObject> m_ChannelItemObj = new List<GameObject>();

	/// <summary>
	/// One filter toggle, whose check sprite's active state shows selection. Index 0 is the "all"
	/// entry and index n shows the ante at m_AnteList[n-1], as set by BetSetting.
	/// </summary>
	[System.Serializable]
	public class BetChack
	{
		public UISprite m_Chack;
		public UILabel m_BetText;
	}

	/// <summary>
	/// bCheck1 means show every room; bCheck2 to bCheck5 select the antes at m_AnteList indices 0
	/// to 3 in GameRoomAddAndSort.
	/// </summary>
	public bool bCheck1 = true;
	public bool bCheck2 = false;
	public bool bCheck3 = false;
	public bool bCheck4 = false;
	public bool bCheck5 = false;

	public GameObject[] ObjBetingCheck;
	/// <summary>
	/// Selection flags parallel to m_BetChack, with index 0 meaning all; Start resizes this to
	/// m_BetChack.Count, and BetChackInit and SelectCheck keep it in step with the sprites.
	/// </summary>
	[HideInInspector]
	public bool[] m_BetListBool = new bool[4];
	[HideInInspector]
	public List<long> m_BetMoneyList = new List<long>();
	public List<BetChack> m_BetChack = new List<BetChack>();

	// LobbyChannels
	private List<GameObject> ChannelList = new List<GameObject>();
	/// <summary>
	/// Prefab for one lobby channel row; LobbyChannelAdd parents copies under chRoot and keeps them
	/// in ChannelList in creation order.
	/// </summary>
	public GameObject chITEM;
	public UIGrid chRoot;

	void Awake()
	{
		MainHomeChannel.Instance = this;
	}

	void Start()
	{        
		// 초기화
		m_BetListBool = new bool[m_BetChack.Count];
		// Sizing to m_BetChack.Count gives one flag per toggle, and the loop restates the default
		// false values.
		for (int i = 0; i < m_BetListBool.Length; i++)
		{
			m_BetListBool[i] = false;
		}
	}

	public void SetTitleText()
	{
		this.L_Title.text = gPTBuffer.Channel_name;
	}

	void SetBlendWallScreen(float blend)
	{
		// Only alpha varies: blend 0 makes the sprite fully transparent and 1 fully opaque.
		this.sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	public void ClearList()
	{
		// Destroys every room row and drops both the known and the queued room data, then springs
		// the scroll view to a fixed position.
		NGUITools.DestroyChildren(ugRoot.gameObject.transform);
		m_GameRoomInfoList.Clear();
		m_ChannelItemObj.Clear();
		AddRoomInfoList.Clear();
		this.ugRoot.Reposition();
		SpringPanel.Begin(ScrollView.gameObject, new Vector3(0, -234, 0), 8f);
	}

	// 라인 셋팅
	public void BetSetting()
	{
		// Resets the filter to all first, so a new ante list starts with no ante selected.
		BetChackInit();
		this.m_BetChack[0].m_BetText.text = "all";
		// Label n+1 gets the ante at index n, so m_BetChack needs at least m_AnteList.Count + 1
		// entries.
		for (int i = 0, imax = gPTBuffer.m_AnteList.Count; i < imax; i++)
		{
			long Ante = gPTBuffer.m_AnteList[i].nANTE;
			this.m_BetChack[i + 1].m_BetText.text = Function.GetMoney(Ante, false, false);
		}


		// The fifth toggle (index 4) is shown only when a fourth ante exists: three antes hide it
		// and four show it.
		if (gPTBuffer.m_AnteList.Count <= 3)
		{
			this.ObjBetingCheck[4].gameObject.SetActive(false);
		}
		else
		{
			this.ObjBetingCheck[4].gameObject.SetActive(true);
		}
	}

	public void UpDateCheckSprite()
	{
		// Tints every check sprite by game type; the BADUKI code gets the first colour and any
		// other code gets the second.
		if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
		{
			for (int i = 0; i < m_BetChack.Count; i++)
			{
				m_BetChack[i].m_Chack.color = new Color(1f, 0.8352941f, 0.4392157f);
			}
		}
		else
		{
			for (int i = 0; i < m_BetChack.Count; i++)
			{
				m_BetChack[i].m_Chack.color = new Color(0.3529412f, 0.8862745f, 1f);
			}
		}
	}

	/// <summary>
	/// Seconds since the last batch in Update; once it passes 1 it is reset to 0, whether or not
	/// anything was queued.
	/// </summary>
	public float checkTime;
	void Update()
	{
		// While the home screen is in its MAIN state nothing is drained and the timer does not
		// advance.
		if (GameSceneManager.Instance.MainHomeType == MAIN_TYPE.MAIN)
			return;

		checkTime += Time.deltaTime;
		if (checkTime > 1f)
		{
			if (AddRoomInfoList.Count > 0)
			{
				// Batch size is min(5, queue length), so 12 queued rooms take three ticks of 5, 5
				// and 2.
				int countNum = 5;
				if (AddRoomInfoList.Count < 5)
				{
					countNum = AddRoomInfoList.Count;
				}
				for (int i = 0; i < countNum; i++)
				{
					// Always takes the head of the queue, so rooms are added in arrival order;
					// RoomAdd builds a row whatever the current bet filter is.
					RoomAdd(AddRoomInfoList[0]);
					AddRoomInfoList.Remove(AddRoomInfoList[0]);
				}
				ugRoot.Reposition();
				checkTime = 0;
			}
			else
			{
				checkTime = 0;
			}
		}
	}

	/// <summary>
	/// Records the room and always builds a row for it.
	/// </summary>
	public void RoomAdd(stGAMEROOMINFO aGameRoomInfo)
	{
		m_GameRoomInfoList.Add(aGameRoomInfo);

		RoomListAdd(aGameRoomInfo);
	}

	/// <summary>
	/// Instantiates the game-specific row prefab under ugRoot, wires its button to that row's
	/// OnRoomJoin and fills it. Repositioning is left to the caller, as Update and
	/// GameRoomAddAndSort do after their loops.
	/// </summary>
	public void RoomListAdd(stGAMEROOMINFO aGameRoomInfo)
	{
		GameObject Item = null;

		if (gPTBuffer.GAMECODE == gPTBuffer.GAME_TYPE.BADUKI)
		{
			Item = Baduki_Item;
		}
		else
		{
			Item = Capsa_Item;
		}

		GameObject Obj = NGUITools.AddChild(ugRoot.gameObject, Item);
		MainHomeChannelItem Info = Obj.GetComponent<MainHomeChannelItem>();

		EventDelegate.Add(Obj.GetComponent<UIButton>().onClick, Info.OnRoomJoin);

		m_ChannelItemObj.Add(Obj);
		Info.UpdateUI(aGameRoomInfo);
	}

	/// <summary>
	/// Brings the shown rows in line with the filter flags without clearing the grid. With bCheck1
	/// set, every known room is added; otherwise each ante slot is added when its flag is set and
	/// its rows are destroyed when it is not. m_AnteList must hold at least three antes on this
	/// path, and the fourth slot is handled only when a fourth ante exists.
	/// </summary>
	public void GameRoomAddAndSort()
	{
		if (bCheck1)
		{
			GameSortRoomAdd(0);
		}
		else {

			{

				if (bCheck2)
				{
					GameSortRoomAdd(gPTBuffer.m_AnteList[0].nANTE);
				}

				else
				{
					GameSortRoomDelete(gPTBuffer.m_AnteList[0].nANTE);
				}

				if (bCheck3)
				{
					GameSortRoomAdd(gPTBuffer.m_AnteList[1].nANTE);
				}

				else
				{
					GameSortRoomDelete(gPTBuffer.m_AnteList[1].nANTE);
				}

				if (bCheck4)
				{
					GameSortRoomAdd(gPTBuffer.m_AnteList[2].nANTE);
				}

				else
				{
					GameSortRoomDelete(gPTBuffer.m_AnteList[2].nANTE);
				}

				if (gPTBuffer.m_AnteList.Count > 3)
				{
					if (bCheck5)
					{
						GameSortRoomAdd(gPTBuffer.m_AnteList[3].nANTE);
					}

					else
					{
						GameSortRoomDelete(gPTBuffer.m_AnteList[3].nANTE);
					}
				}

			}

		}
		ugRoot.Reposition();
	}

	/// <summary>
	/// Adds rows for known rooms whose nPANMONEY equals iPanMoney, or for every room when iPanMoney
	/// is 0. A room whose nNO already has a row is skipped, so repeated calls create no duplicates.
	/// </summary>
	public void GameSortRoomAdd(long iPanMoney)
	{
		bool bCheck = false;
		for (int i = 0; i < m_GameRoomInfoList.Count; i++)
		{
			if (m_GameRoomInfoList[i].nPANMONEY == iPanMoney || iPanMoney == 0)
			{
				if (m_ChannelItemObj.Count <= 0)
				{
					RoomListAdd(m_GameRoomInfoList[i]);
				}
				else
				{
					bCheck = false;
					for (int j = 0; j < m_ChannelItemObj.Count; j++)
					{
						stGAMEROOMINFO CheckItemInfo = m_ChannelItemObj[j].GetComponent<MainHomeChannelItem>().m_RoomInfo;
						if (m_GameRoomInfoList[i].nNO == CheckItemInfo.nNO)
						{
							bCheck = true;
						}
					}

					if (bCheck == false)
					{
						RoomListAdd(m_GameRoomInfoList[i]);
					}
				}
			}
		}
	}

	public void GameSortRoomDelete(long iPanMoney)
	{
		// Destroys the rows whose room ante equals iPanMoney; the room data stays in
		// m_GameRoomInfoList so GameSortRoomAdd can rebuild them later.
		for (int i = 0; i < m_ChannelItemObj.Count; i++)
		{
			stGAMEROOMINFO CheckItemInfo = m_ChannelItemObj[i].GetComponent<MainHomeChannelItem>().m_RoomInfo;
			if (CheckItemInfo.nPANMONEY == iPanMoney)
			{
				NGUITools.Destroy(m_ChannelItemObj[i]);
				m_ChannelItemObj.Remove(m_ChannelItemObj[i]);
				// Steps back after a removal so the element that slid into slot i is still
				// checked.
				i--;
			}
		}
	}

	// 방 정보 삭제
	public void RoomDel(int aIndex)
	{
		// Removes every stored room with nNO equal to aIndex, together with its row if one is
		// shown. Iterating backwards keeps the indices valid while entries are removed.
		if (m_GameRoomInfoList.Count <= 0)
		{
			return;
		}

		for (int i = m_GameRoomInfoList.Count - 1; i >= 0; i--)
		{
			if (m_GameRoomInfoList[i].nNO == aIndex)
			{
				for (int j = m_ChannelItemObj.Count - 1; j >= 0; j--)
				{
					stGAMEROOMINFO TargetInfo = m_ChannelItemObj[j].GetComponent<MainHomeChannelItem>().m_RoomInfo;
					if (m_GameRoomInfoList[i].nNO == TargetInfo.nNO)
					{
						NGUITools.Destroy(m_ChannelItemObj[j]);
						m_ChannelItemObj.Remove(m_ChannelItemObj[j]);
						ugRoot.Reposition();
						// Only the first matching row is removed.
						break;
					}
				}

				m_GameRoomInfoList.Remove(m_GameRoomInfoList[i]);
			}
		}
	}

	// 방 정보 수정
	public void RoomMod(stGAMEROOMINFO aGameRoomInfo)
	{
		// Replaces the stored data for the matching nNO and refreshes its row if one is shown; an
		// unknown nNO changes nothing apart from a grid reposition.
		for (int i = 0; i < m_GameRoomInfoList.Count; i++)
		{
			if (m_GameRoomInfoList[i].nNO == aGameRoomInfo.nNO)
			{
				m_GameRoomInfoList[i] = aGameRoomInfo;

				for (int j = 0; j < this.m_ChannelItemObj.Count; j++)
				{
					MainHomeChannelItem TargetInfo = this.m_ChannelItemObj[j].GetComponent<MainHomeChannelItem>();
					if (m_GameRoomInfoList[i].nNO == TargetInfo.m_RoomInfo.nNO)
					{
						TargetInfo.UpdateUI(m_GameRoomInfoList[i]);
					}
				}
			}
		}

		ugRoot.Reposition();
	}

	/// <summary>
	/// Shows the channels at the current gPTBuffer.Channel_Level. If the number of matching
	/// channels equals the number of rows already built, those rows are updated in place in order;
	/// otherwise every row is rebuilt. For example, three matching channels with three existing
	/// rows reuses the rows, and a fourth matching channel forces a full rebuild.
	/// </summary>
	public void LobbyChannelAdd(List<stCHANNEL> aChannelList = null)
	{
		if ((aChannelList == null) || (aChannelList.Count == 0))
		{
			return;
		}

		int totalRoomCount = 0;
		for (int i = 0; i < aChannelList.Count; i++)
        {
            if (gPTBuffer.Channel_Level == aChannelList[i].nCHLV)
            {
                totalRoomCount++;
            }
        }

		if(ChannelList.Count == totalRoomCount)
		{
			int idx = 0;
			for(int i = 0 ; i < aChannelList.Count ; i++)
			{
				if (gPTBuffer.Channel_Level == aChannelList[i].nCHLV)
				{
					// This only turns focus on for the current channel; focus on the other rows is
					// left as it was.
					if (aChannelList[i].nCHNO == gPTBuffer.Channel_No)
						ChannelList[idx].GetComponent<LobbyChannelItem>().ToggleChangeFocus(true);
					ChannelList[idx].GetComponent<LobbyChannelItem>().UpdateUI(aChannelList[i], idx);
					idx++;
				}
			}
			
		}
		else
		{
			ChannelList.Clear();
			NGUITools.DestroyChildren(chRoot.gameObject.transform);

			{
				int idx = 0;
				for (int i = 0; i < aChannelList.Count; i++)
				{
					stCHANNEL channel = aChannelList[i];
					if (gPTBuffer.Channel_Level == channel.nCHLV)
					{
						GameObject Obj = NGUITools.AddChild(chRoot.gameObject, chITEM);
						LobbyChannelItem chItem = Obj.GetComponent<LobbyChannelItem>();
						// idx counts only the matching channels, so it is the row's position in
						// chRoot.
						chItem.UpdateUI(channel, idx);
						ChannelList.Add(Obj);

						idx++;
					}
				}

			}
			chRoot.Reposition();
		}
	}

	/// <summary>
	/// Restores the all state: bCheck1 and the first check sprite are turned on, and every other
	/// flag and sprite is turned off.
	/// </summary>
	void BetChackInit()
	{
		bCheck1 = true;
		bCheck2 = false;
		bCheck3 = false;
		bCheck4 = false;
		bCheck5 = false;
		for (int i = 0; i < this.m_BetChack.Count; i++)
		{
			if (i == 0)
			{
				this.m_BetChack[0].m_Chack.gameObject.SetActive(true);
			}
			else
			{
				this.m_BetChack[i].m_Chack.gameObject.SetActive(false);
			}
		}
		m_BetListBool[0] = true;
		for (int i = 1; i < m_BetListBool.Length; i++)
		{
			m_BetListBool[i] = false;
		}
	}


	/// <summary>
	/// Resetting to all makes GameRoomAddAndSort add every known room that has no row yet.
	/// </summary>
	public void OnChack1st()
	{
		BetChackInit();

		GameRoomAddAndSort();
	}

	/// <summary>
	/// Toggles the first ante. It flips bCheck2, clears bCheck1 and the all sprite, flips this
	/// toggle's sprite, updates m_BetListBool through SelectCheck and then reapplies the filter. If
	/// this ante was the only one selected, SelectCheck restores the all state, so every room is
	/// shown again.
	/// </summary>
	public void OnChack2st()
	{
		if (bCheck2 == false)
		{
			bCheck1 = false;
			bCheck2 = true;
		}
		else if (bCheck2 == true)
		{
			bCheck1 = false;
			bCheck2 = false;
		}

		this.m_BetChack[0].m_Chack.gameObject.SetActive(false);

		if (this.m_BetChack[1].m_Chack.gameObject.activeSelf)
		{
			this.m_BetChack[1].m_Chack.gameObject.SetActive(false);
		}
		else
		{
			this.m_BetChack[1].m_Chack.gameObject.SetActive(true);
		}

		SelectCheck(1);
		GameRoomAddAndSort();
	}

	/// <summary>
	/// Same pattern for the second ante, using m_BetChack[2] and m_BetListBool[2].
	/// </summary>
	public void OnChack3st()
	{
		if (bCheck3 == false)
		{
			bCheck1 = false;
			bCheck3 = true;
		}
		else if (bCheck3 == true)
		{
			bCheck1 = false;
			bCheck3 = false;

		}
		this.m_BetChack[0].m_Chack.gameObject.SetActive(false);

		if (this.m_BetChack[2].m_Chack.gameObject.activeSelf)
		{
			this.m_BetChack[2].m_Chack.gameObject.SetActive(false);
		}
		else
		{
			this.m_BetChack[2].m_Chack.gameObject.SetActive(true);
		}

		SelectCheck(2);
		GameRoomAddAndSort();
	}

	/// <summary>
	/// Same pattern for the third ante, using index 3.
	/// </summary>
	public void OnChack4st()
	{
		if (bCheck4 == false)
		{
			bCheck1 = false;
			bCheck4 = true;
		}
		else if (bCheck4 == true)
		{
			bCheck1 = false;
			bCheck4 = false;

		}

		this.m_BetChack[0].m_Chack.gameObject.SetActive(false);

		if (this.m_BetChack[3].m_Chack.gameObject.activeSelf)
		{
			this.m_BetChack[3].m_Chack.gameObject.SetActive(false);
		}
		else
		{
			this.m_BetChack[3].m_Chack.gameObject.SetActive(true);
		}

		SelectCheck(3);
		GameRoomAddAndSort();
	}

	/// <summary>
	/// Same pattern for the fourth ante, using index 4.
	/// </summary>
	public void OnChack5st()
	{
		if (bCheck5 == false)
		{
			bCheck1 = false;
			bCheck5 = true;
		}
		else if (bCheck5 == true)
		{
			bCheck1 = false;
			bCheck5 = false;
		}

		this.m_BetChack[0].m_Chack.gameObject.SetActive(false);

		if (this.m_BetChack[4].m_Chack.gameObject.activeSelf)
		{
			this.m_BetChack[4].m_Chack.gameObject.SetActive(false);
		}
		else
		{
			this.m_BetChack[4].m_Chack.gameObject.SetActive(true);
		}

		SelectCheck(4);
		GameRoomAddAndSort();
	}

	/// <summary>
	/// Keeps m_BetListBool in step with a toggle press: index 0 is always cleared, then aIndex
	/// flips. If a flip leaves no ante selected, the filter falls back to all. For example, with
	/// only index 2 set, pressing it again clears it, the scan from index 1 finds nothing, and
	/// BetChackInit runs.
	/// </summary>
	void SelectCheck(int aIndex)
	{
		m_BetListBool[0] = false;

		if (m_BetListBool[aIndex])
		{
			m_BetListBool[aIndex] = false;

			bool bCheck = false;
			for (int i = 1; i < m_BetListBool.Length; i++)
			{
				if (m_BetListBool[i])
				{
					bCheck = true;
				}
			}
			if (!bCheck)
			{

				for (int i = 1; i < m_BetListBool.Length; i++)
				{
					m_BetListBool[i] = false;
				}
				BetChackInit();
			}
		}
		else
		{
			m_BetListBool[aIndex] = true;
		}
	}

	/*
	 * 로비 페이지할 때 이전 페이지로 이동
	 **/
	public void OnClose()
	{
		// The game socket is ended before GoToInfo runs.
		GameSocket.End();

		MainHomeSocketProcess.Instance.GoToInfo();
	}

	public void OnRoomCreate()
	{
		MainHomePopupManager.Instance.SetBlindDepth(4, 50);
		Create_Popup.SetActive(true);
		GameLobbyRoomCreate.Instance.AnteSetting();
	}

	public void OnGameStart()
	{
		MainHomeSocketProcess.Instance.Req_LobbyQuickStart();
	}

}
