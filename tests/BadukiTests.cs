// A Baduki table (GameMain) as the start builds it (TestKit.BadukiTable): the join (3502) titles the table, the deal (3523)
// turns each dealt card into its card frame (number and suit), a fold (3528 with BET.DIE) greys that player's cards, and
// only the player's own seat is kept as the player's money; a bet greys the whole bet panel, and the winner's mark goes
// down when its animation ends.
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using Xunit;
using static TestKit;

public class BadukiTests
{
	static stDIVIDCARD Hand(stUSERID who, int[,] cards)
	{
		var d = new stDIVIDCARD();
		d.stUSER = who; d.nLIVE = 1; d.szJOKBO = string.Empty; d.nJOKBO_IDX = 0;
		d.lUSERCARDINFO = new List<stCARDINFO>();
		for (int i = 0; i < cards.GetLength(0); i++)
		{
			var c = new stCARDINFO();
			c.nCARDNUM = cards[i, 0]; c.nCARDKIND = cards[i, 1];
			d.lUSERCARDINFO.Add(c);
		}
		return d;
	}

	static stUSERBET Bet(stUSERID who, long bet)
	{
		var b = new stUSERBET();
		b.stUSER = who; b.nBET = bet; b.nRACE = bet;
		return b;
	}

	[Fact]
	public void TitleDealtCardsAFoldAndOwnMoney()
	{
		using (Loopback server = BadukiTable(out stSESSIONUSERINFO me, out stSESSIONUSERINFO bot))
		{
			Assert.Equal("Table  [4" + GTEXT.get(GTEXTIDX.T_W_RoomNUM) + "]", UIGround.Instance.uRoomTitle.text);   // room no. 3 counted from 1

			// The deal: mine are the 3 of kind 1, the 12 of kind 2, the ace of kind 3 and the 13 of kind 4 (frame (kind - 1) * 13 + number);
			// the bot's come face down.
			Receive(3523, w =>
			{
				PKMAKER.make_Byte(w, 1); PKMAKER.make_Int32(w, 0); PKMAKER.make_Int32(w, 0); me.stUSER.get(w);
				PKMAKER.make_Int64(w, 1000); PKMAKER.make_Int64(w, 2000); PKMAKER.make_Int64(w, 0);
				new stCHANGE_INFO().get(w);
				PKMAKER.make_Int32(w, 2); Bet(me.stUSER, 1000).get(w); Bet(bot.stUSER, 1000).get(w);
				PKMAKER.make_Int32(w, 2);
				Hand(me.stUSER, new[,] { { 3, 1 }, { 12, 2 }, { 1, 3 }, { 13, 4 } }).get(w);
				Hand(bot.stUSER, new[,] { { 0, 0 }, { 0, 0 }, { 0, 0 }, { 0, 0 } }).get(w);
				PKMAKER.make_Int32(w, 0);
			});
			Step(2f);

			CardPocket mine = CardPMgr.Instance.PPocket[0];
			Assert.Equal(new[] { 3, 25, 27, 52 }, mine.GetAllCardFrame());
			Card[] cards = { CardOf(mine, 0), CardOf(mine, 1), CardOf(mine, 2), CardOf(mine, 3) };
			Assert.Equal(new[] { "ig_card_t_b_3", "ig_card_t_r_12", "ig_card_t_r_1", "ig_card_t_b_13" },
				Array.ConvertAll(cards, c => c.m_Card_S_Mark.spriteName));
			Assert.Equal(new[] { "ig_card_s_c", "ig_card_s_h", "ig_card_s_d", "ig_card_s_s" },
				Array.ConvertAll(cards, c => c.m_Card_S_MarkArt.spriteName));
			Assert.Equal("ig_card_b_r_q", cards[1].m_Card_S_Art.spriteName);

			// The bot folds: its cards turn grey (level 2) and face down.
			int botSeat = GameMain.Instance.GetPlayerNFromID("bot_1");
			Assert.NotEqual(-1, botSeat);
			Receive(3528, w => { bot.stUSER.get(w); PKMAKER.make_Byte(w, 3); PKMAKER.make_Byte(w, (int)BET.DIE); Bet(bot.stUSER, 1000).get(w); });
			Step(0.5f);
			CardPocket his = CardPMgr.Instance.PPocket[botSeat];
			for (int i = 0; i < 4; i++)
			{
				Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), CardOf(his, i).m_Card_S_Mark.color);
				Assert.Equal(53, his.GetCardFrame(i));
			}
			Assert.Equal(new Color(1f, 1f, 1f, 1f), cards[0].m_Card_S_Mark.color);
			Assert.Equal(1000000 - 1000, gPTBuffer.stMyInfo.nMONEY);   // mine less the ante, not the bot's stack

			// A bet switches the whole panel off: no slot keeps its usable look, CHECK included.
			BetButtons bets = ButtonMgr.Instance._BetButton;
			bets.OnBetCall();
			Assert.All(bets.m_BtnVisible, v => Assert.False(v.m_On.activeSelf));

			// On the table that GameInitialize has reset, the winner's mark still goes down when its animation ends.
			SkeletonAnimation mark = Panel_Effect.Instance.sk_WinMark[0];
			Panel_Effect.Instance.EnableWinBox(true, 0);
			Step(0.5f);
			Assert.Equal(1, mark.GetComponent<MeshRenderer>().sortingOrder);
			Step(1f);
			Assert.Equal(-100, mark.GetComponent<MeshRenderer>().sortingOrder);
		}
	}

	// An observer (a serial above 4, so not seated) passes the first-bet step by without a fault.
	[Fact]
	public void AnObserverPassesTheFirstBetStepBy()
	{
		using (Loopback server = BadukiTable(out stSESSIONUSERINFO me, out stSESSIONUSERINFO bot))
		{
			var faults = new List<string>();
			LogCallback log = (text, trace, type) => { if (type == LogType.Exception) faults.Add(text); };
			Application.logMessageReceived += log;
			try
			{
				me.stUSER.nSERIAL = 5;
				Receive(3503, w => { PKMAKER.make_Int32(w, 2); me.get(w); bot.get(w); });
				Receive(3537, w => { PKMAKER.make_Byte(w, (int)GSTEP.IS_FIRST_BET); PKMAKER.make_Int32(w, 0); });
				Step(0.5f);
			}
			finally
			{
				Application.logMessageReceived -= log;
			}
			Assert.Equal(-1, GameMain.Instance.GetPlayerNFromID("test"));
			Assert.Empty(faults);
		}
	}

	static Card CardOf(CardPocket pocket, int pos) => pocket._card[pos];
}
