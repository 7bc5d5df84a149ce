// The lobby's stake filter: MainHomeChannel's check boxes (OnChack1st..5st) and GameRoomAddAndSort show only
// the rooms of the ticked stakes over the room list that the channel server sent. Entering a table: the room-create
// popup and Req_MakeRoom put the chosen name, password, stake and rules into the make-room request (3010), and a
// locked room (3012) asks for its password before the join (3501).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class LobbyTests
{
	static MainHomeChannel Lobby()
	{
		var root = new GameObject("Lobby");
		var lobby = root.AddComponent<MainHomeChannel>();
		lobby.ugRoot = Child(root, "grid").AddComponent<UIGrid>();
		lobby.ScrollView = Child(root, "scroll");
		lobby.L_Title = Child(root, "title").AddComponent<UILabel>();

		// The room row that the list clones.
		var row = new GameObject("row");
		var item = row.AddComponent<MainHomeChannelItem>();
		row.AddComponent<UIButton>();
		item.m_Lock = Child(row, "lock");
		item.m_Num = Child(row, "num").AddComponent<UILabel>();
		item.m_Title = Child(row, "title").AddComponent<UILabel>();
		item.m_Bet = Child(row, "bet").AddComponent<UILabel>();
		item.m_PlayerCount = Child(row, "count").AddComponent<UILabel>();
		lobby.Baduki_Item = row;
		lobby.Capsa_Item = row;

		lobby.ObjBetingCheck = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			lobby.ObjBetingCheck[i] = Child(root, "check" + i);
			var box = new MainHomeChannel.BetChack();
			box.m_Chack = Child(lobby.ObjBetingCheck[i], "tick").AddComponent<UISprite>();
			box.m_BetText = Child(lobby.ObjBetingCheck[i], "text").AddComponent<UILabel>();
			lobby.m_BetChack.Add(box);
		}
		lobby.m_BetListBool = new bool[lobby.m_BetChack.Count];   // as Start does
		return lobby;
	}

	static stGAMEROOMINFO Room(int no, long pan)
	{
		var r = new stGAMEROOMINFO();
		r.nNO = no; r.szNAME = "room " + no; r.szPWD = string.Empty; r.nOPEN = 1; r.nCURCNT = 1; r.nMAXCNT = 5; r.nPANMONEY = pan;
		return r;
	}

	static long[] Shown(MainHomeChannel lobby) =>
		lobby.m_ChannelItemObj.Select(o => o.GetComponent<MainHomeChannelItem>().m_RoomInfo.nPANMONEY).OrderBy(x => x).ToArray();

	static bool[] Ticks(MainHomeChannel lobby) => lobby.m_BetChack.Select(b => b.m_Chack.gameObject.activeSelf).ToArray();

	[Fact]
	public void StakeBoxesShowOnlyTheRoomsOfTheTickedStakes()
	{
		gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.BADUKI;
		gPTBuffer.m_AnteList = new List<stANTE_INFO>();
		long[] antes = { 100, 200, 500 };
		for (int i = 0; i < antes.Length; i++)
		{
			var a = new stANTE_INFO();
			a.nANTE = antes[i]; a.nINDEX = i + 1;
			gPTBuffer.m_AnteList.Add(a);
		}

		MainHomeChannel lobby = Lobby();
		lobby.BetSetting();
		Assert.Equal("all", lobby.m_BetChack[0].m_BetText.text);
		Assert.False(lobby.ObjBetingCheck[4].activeSelf);          // only three stakes: the fifth box is hidden

		// The room list as it drains from the queue: 100, 200, 500, 100, 500.
		int no = 0;
		foreach (long pan in new long[] { 100, 200, 500, 100, 500 }) lobby.RoomAdd(Room(no++, pan));
		Assert.Equal(new long[] { 100, 100, 200, 500, 500 }, Shown(lobby));

		lobby.OnChack2st();                                       // the first stake only
		Assert.Equal(new long[] { 100, 100 }, Shown(lobby));
		Assert.Equal(new[] { false, true, false, false, false }, Ticks(lobby));

		lobby.OnChack4st();                                       // and the third
		Assert.Equal(new long[] { 100, 100, 500, 500 }, Shown(lobby));

		lobby.OnChack2st();                                       // the first off again
		Assert.Equal(new long[] { 500, 500 }, Shown(lobby));
		Assert.Equal(new[] { false, false, false, true, false }, Ticks(lobby));

		lobby.RoomAdd(Room(no++, 200));                           // a room that arrives while filtered (3012)
		lobby.GameRoomAddAndSort();
		Assert.Equal(new long[] { 500, 500 }, Shown(lobby));

		lobby.OnChack4st();                                       // the last one off: back to "all"
		Assert.Equal(new long[] { 100, 100, 200, 200, 500, 500 }, Shown(lobby));
		Assert.Equal(new[] { true, false, false, false, false }, Ticks(lobby));

		lobby.OnChack3st();
		lobby.OnChack1st();                                       // "all" again
		Assert.Equal(6, Shown(lobby).Length);
		Assert.Equal(6, lobby.m_ChannelItemObj.Select(o => o.GetComponent<MainHomeChannelItem>().m_RoomInfo.nNO).Distinct().Count());
		Object.Destroy(lobby.gameObject);
	}

	static long[] Rules(ByteBuffer[] r) => new long[] { PKMAKER.get_Byte(r), PKMAKER.get_Byte(r), PKMAKER.get_Byte(r),
		PKMAKER.get_Byte(r), PKMAKER.get_Byte(r), PKMAKER.get_Byte(r), PKMAKER.get_Int64(r) };

	[Fact]
	public void MakeRoomSendsTheChosenRoomAndALockedRoomAsksForItsPassword()
	{
		gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.BADUKI;
		gPTBuffer.m_AnteList = new List<stANTE_INFO> { new stANTE_INFO { nANTE = 100, nINDEX = 1 }, new stANTE_INFO { nANTE = 200, nINDEX = 2 } };
		using (Loopback server = MainHome())
		{
			GameLobbyRoomCreate create = GameLobbyRoomCreate.Instance;
			create.AnteSetting();
			create.m_BetRoomName.value = "Lucky table";
			create.m_BetRoomPasword.value = "7788";
			create.BetSelect2();
			create.OnRoomMake();
			ByteBuffer[] req = server.Next((int)PK.S_ROOMCREATE);
			Assert.Equal("Lucky table", PKMAKER.get_String(req));
			Assert.Equal("7788", PKMAKER.get_String(req));
			Assert.Equal(new long[] { gPTBuffer.MAX_USER, 2, 0, 0, 0, 0, 200 }, Rules(req));   // seats, rules 1-5, stake

			// A room with a second rule: Req_MakeRoom passes nRULE2 on (the slip mended there).
			MainHomeSocketProcess.Instance.Req_MakeRoom(new S_ROOMCREATE { szNAME = "Quick", nMAX = 5, nRULE1 = 1, nRULE2 = 3, nPANMONEY = 100 });
			req = server.Next((int)PK.S_ROOMCREATE);
			Assert.Equal("Quick", PKMAKER.get_String(req));
			PKMAKER.get_String(req);
			Assert.Equal(new long[] { 5, 1, 3, 0, 0, 0, 100 }, Rules(req));

			stGAMEROOMINFO locked = Room(7, 100);
			locked.nOPEN = 0;
			Receive(3012, w => locked.get(w));
			Step(0.1f);
			var row = MainHomeChannel.Instance.m_ChannelItemObj.Single(o => o.GetComponent<MainHomeChannelItem>().m_RoomInfo.nNO == 7);
			Assert.True(row.GetComponent<MainHomeChannelItem>().m_Lock.activeSelf);
			row.GetComponent<MainHomeChannelItem>().OnRoomJoin();
			MainHomePopupManager popups = MainHomePopupManager.Instance;
			Assert.True(popups.Passward.gameObject.activeSelf);
			popups.I_PW.value = "7788";
			popups.PasswordOK();
			req = server.Next((int)PK.S_INTOSESSION);
			Assert.Equal(7, PKMAKER.get_Int32(req));
			Assert.Equal("7788", PKMAKER.get_String(req));
		}
	}
}
