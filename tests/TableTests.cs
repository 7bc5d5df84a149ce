// At the Baduki table (TestKit.BadukiTable): the emoticon picker (P_Emoticon) sends one emoticon (3548) and no other
// until the echo (3549) has played it on my seat; an activecon reply (3557) sends one flight from the sender's seat to
// the receiver's (ActiveconManager, MoveActivecon); the level-up reply (9006) stores my new level and shows each one.
using System.Linq;
using UnityEngine;
using Xunit;
using static TestKit;

public class TableTests
{
	[Fact]
	public void PickerSendsOneEmoticonUntilItPlayedAndAnActiveconFliesOnce()
	{
		using (Loopback server = BadukiTable(out _, out _))
		{
			P_EmoticonItem Icon(int index) => P_Emoticon.Instance.m_PanGrid.GetComponentsInChildren<P_EmoticonItem>().Single(e => e.getIndex() == index);
			Icon(113).OnClickEmoticon();
			Icon(114).OnClickEmoticon();                        // still locked: not sent
			ByteBuffer[] req = server.Next((int)PK.S_EMOTICONSEND);
			Assert.Equal(new object[] { "test", 113 }, new object[] { PKMAKER.get_String(req), PKMAKER.get_Byte(req) });

			Receive(3549, w => { PKMAKER.make_String(w, "test"); PKMAKER.make_Byte(w, 113); });
			Step(1f);                                           // the emoticon plays to its end on my seat
			Icon(115).OnClickEmoticon();
			req = server.Next((int)PK.S_EMOTICONSEND);
			Assert.Equal(new object[] { "test", 115 }, new object[] { PKMAKER.get_String(req), PKMAKER.get_Byte(req) });

			int mine = GameMain.Instance.GetPlayerNFromID("test"), his = GameMain.Instance.GetPlayerNFromID("bot_1");
			Receive(3557, w => { PKMAKER.make_String(w, "bot_1"); PKMAKER.make_String(w, "test"); PKMAKER.make_Int32(w, 1002); });
			Step(0.4f);
			var spines = ActiveconManager.Instant.Activecon_Spine;
			Assert.Equal(new[] { his }, Enumerable.Range(0, spines.Length).Where(i => spines[i].state.ToString() == "ac_1002").ToArray());
			TweenPosition[] flights = spines[his].GetComponents<TweenPosition>();
			Assert.Single(flights);
			Assert.Equal(new Vector3(C_Const.B_ACTIVECON_MOVE_XY[his, 0], C_Const.B_ACTIVECON_MOVE_XY[his, 1], 0), flights[0].from);
			Assert.Equal(new Vector3(C_Const.B_ACTIVECON_MOVE_XY[mine, 0], C_Const.B_ACTIVECON_MOVE_XY[mine, 1], 0), flights[0].to);
		}
	}

	[Fact]
	public void LevelUpReplyStoresAndShowsTheNewLevel()
	{
		using (Loopback server = BadukiTable(out _, out _))
		{
			gPTBuffer.stMyInfo.nLV = 4;
			Receive(9006, w =>
			{
				PKMAKER.make_Int32(w, 2);
				new stLevelup { userId = "test", preLevel = 4, afterLevel = 5 }.get(w);
				new stLevelup { userId = "bot_1", preLevel = 9, afterLevel = 10 }.get(w);
			});
			Step(0.1f);
			Assert.Equal(5, gPTBuffer.stMyInfo.nLV);
			PInfo Seat(string id) => PlayersInfo.Instance.userInfo[GameMain.Instance.GetPlayerNFromID(id)];
			Assert.Equal("Lv.5", Seat("test").m_ulLevel.text);
			Assert.Equal("Lv.10", Seat("bot_1").m_ulLevel.text);
		}
	}
}
