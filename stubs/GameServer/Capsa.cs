// Stand-in for the game's Capsa Susun table: the deal with the ranks of the rows (5526), the arranging
// time (5537 steps 4-7) taking the client's card moves (S_CARDMOVE 5555) and answering the rows' state
// (5556), the result (5541) and the line-by-line open (5537 steps 8-17); a booked exit is taken at the
// hand's end (5542). Bots keep the dealt rows.
// The operator line `special <id>` deals that player a dragon (A to K) in the next hand: it is flagged
// (nSpecialJokbo), takes SpecialPoint antes from each other player and opens with steps 14-15 (the popup).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public class CapsaTable : Table
	{
		class P
		{
			public Seat S;
			public List<int[]> Cards = new List<int[]>();	// 13 cards {num 0..12 (A = 0), kind 1..4}: front 0-2, middle 3-7, back 8-12
			public bool Done;
			public long Result, Before, SpecialMoney;
			public List<CS.stLineResult>[] Lines = { new List<CS.stLineResult>(), new List<CS.stLineResult>(), new List<CS.stLineResult>() };
		}

		const int ArrangeMs = 50000, SpecialPoint = 13;	// the arranging time: the client's gauge (C_GameMain.Max_Gauge_Time, 50 s)
		public static HashSet<string> Rigged = new HashSet<string>();	// ids to get a dragon in their next deal
		List<P> m_ps = new List<P>();
		int m_token, m_left;

		public override void Start()
		{
			if (Running || R.Seats.Count < 2) return;
			Running = true;
			var deck = new List<int[]>();
			for (int k = 1; k <= 4; k++) for (int n = 0; n < 13; n++) deck.Add(new[] { n, k });
			deck = deck.OrderBy(_ => State.Rnd.Next()).ToList();
			m_ps = R.Seats.OrderBy(s => s.Serial).Take(4).Select(s => new P { S = s, Before = s.U.Money }).ToList();
			int ri = m_ps.FindIndex(p => Rigged.Remove(p.S.U.Id));
			var dragon = deck.GroupBy(c => c[0]).Select(g => g.First()).ToList();
			if (ri >= 0) deck = deck.Except(dragon).Take(ri * 13).Concat(dragon).Concat(deck.Except(dragon).Skip(ri * 13)).ToList();
			for (int i = 0; i < m_ps.Count; i++)
				m_ps[i].Cards = deck.Skip(i * 13).Take(13).OrderBy(c => V(c[0])).ToList();
			int token = ++m_token;
			Sync((int)C_Const.GAMESTEP.IS_START, 0);
			foreach (P v in m_ps) v.S.Send((int)CS.PK.R_GAMESTART, w =>
			{
				PKMAKER.make_Byte(w, (int)C_Const.GAMESTEP.IS_START); PKMAKER.make_Int32(w, ArrangeMs); PKMAKER.make_Int64(w, R.Ante);
				Jokbo_(v).get(w);
				PKMAKER.make_Int32(w, m_ps.Count); foreach (P p in m_ps) p.S.Id_().get(w);
			});
			Later.Run(1500, () => { if (token == m_token) Sync((int)C_Const.GAMESTEP.IS_DIVIDE_ACTION, 0); });
			Later.Run(3500, () => { if (token == m_token) Sync((int)C_Const.GAMESTEP.IS_ARRANGE_CARD_START, 0); });
			Later.Run(4500, () =>
			{
				if (token != m_token) return;
				Sync((int)C_Const.GAMESTEP.IS_ARRANGE_CARD, ArrangeMs);
				foreach (P p in m_ps) p.Done = p.S.Bot;
				m_left = ArrangeMs;
				Tick(token);
			});
		}

		void Sync(int step, int time) { R.All((int)CS.PK.R_GAMESYNC, w => { PKMAKER.make_Byte(w, step); PKMAKER.make_Int32(w, time); }); }

		// The arranging clock: a sync every 5 s until everyone is done or the time is up.
		void Tick(int token)
		{
			Later.Run(5000, () =>
			{
				if (token != m_token) return;
				m_left -= 5000;
				if (m_left <= 0 || m_ps.All(p => p.Done || !R.Seats.Contains(p.S))) { EndArrange(); return; }
				Sync((int)C_Const.GAMESTEP.IS_ARRANGE_CARD_SYNC, m_left);
				Tick(token);
			});
		}

		public override void Packet(Seat s, int id, ByteBuffer[] b)
		{
			P p = m_ps.FirstOrDefault(x => x.S == s);
			if (id == (int)CS.PK.S_CARDMOVE)
			{
				var moves = new SerializableList<CS.stCardMove>();
				moves.set(b);
				if (p == null || !Running || p.Done) return;
				// The client has already swapped the pairs on its side, in this order.
				foreach (CS.stCardMove m in moves)
				{
					if (m.byOrgCardIndex < 0 || m.byOrgCardIndex > 12 || m.byDstCardIndex < 0 || m.byDstCardIndex > 12) continue;
					int[] t = p.Cards[m.byOrgCardIndex];
					p.Cards[m.byOrgCardIndex] = p.Cards[m.byDstCardIndex];
					p.Cards[m.byDstCardIndex] = t;
				}
				s.Send((int)CS.PK.R_CARDS_STATE, w => Jokbo_(p).get(w));
			}
			else if (id == (int)IssueCode.CTS_GAMESYNC)
			{
				int step = PKMAKER.get_Byte(b);
				if (p == null || !Running) return;
				if (step == (int)C_Const.GAMESTEP.IS_ARRANGE_CARD_END && !p.Done)
				{
					p.Done = true;
					if (m_ps.All(x => x.Done || !R.Seats.Contains(x.S))) EndArrange();
				}
				else if (step == (int)C_Const.GAMESTEP.IS_STOP_WAIT) p.Done = false;
			}
			else if (id == (int)IssueCode.CTS_GAMESTART) ChannelServer.AutoStart(R);
		}

		void EndArrange()
		{
			int token = ++m_token;
			foreach (P p in m_ps) p.Done = true;	// a client's step 7 after the clock's end does not end it again
			Sync((int)C_Const.GAMESTEP.IS_ARRANGE_CARD_END, 0);
			Score();
			bool special = m_ps.Any(p => Special(p) != 0);
			var steps = special ? new List<int> { 8, 14, 15 } : new[] { 8, 9, 10, 11, 12 }.ToList();
			if (!special && m_ps.Any(p => Enumerable.Range(0, 3).All(l => p.Lines[l].All(x => x.nLinePoint > 0)) && p.Lines[0].Count > 0)) steps.Add((int)C_Const.GAMESTEP.IS_WIN_3LINE);
			steps.Add((int)C_Const.GAMESTEP.IS_RESULT_WAIT); steps.Add((int)C_Const.GAMESTEP.IS_STOP_WAIT);
			Later.Run(1000, () =>
			{
				if (token != m_token) return;
				R.All((int)CS.PK.R_RESULT, w =>
				{
					PKMAKER.make_Byte(w, (int)C_Const.GAMESTEP.IS_ARRANGE_CARD_END); PKMAKER.make_Int32(w, 0); PKMAKER.make_Int32(w, m_ps.Count);
					foreach (P p in m_ps) Result_(p).get(w);
				});
				R.LevelUp(m_ps.Select(p => p.S.U));
				for (int i = 0; i < steps.Count; i++)
				{
					int step = steps[i];
					Later.Run(1500 + 2500 * i, () => { if (token == m_token) Sync(step, 0); });
				}
				Later.Run(1500 + 2500 * steps.Count + 2000, () =>
				{
					if (token != m_token) return;
					Running = false;
					Sync((int)C_Const.GAMESTEP.IS_STOP, 0);
					SendOutBooked((int)CS.PK.R_EXIT);
					foreach (P p in m_ps) if (!p.S.Bot && p.S.U.Info != null) Common.UserInfo(p.S.U.Info, p.S.U);
					foreach (Seat s in R.Seats.Where(s => s.Bot && s.U.Money < R.Ante * 10)) s.U.Money = 5000000;
					Later.Run(5000, () => ChannelServer.AutoStart(R));
				});
			});
		}

		// Each row against each opponent's row: one ante for the better row; all three rows double.
		void Score()
		{
			foreach (P p in m_ps) { p.Result = 0; p.SpecialMoney = 0; foreach (var l in p.Lines) l.Clear(); }
			for (int i = 0; i < m_ps.Count; i++)
				for (int j = 0; j < m_ps.Count; j++)
				{
					if (i == j) continue;
					P a = m_ps[i], o = m_ps[j];
					if (Special(a) != 0 || Special(o) != 0)
					{	// a special hand wins outright, without the rows
						long m = Math.Sign(Special(a) - Special(o)) * SpecialPoint * R.Ante;
						a.SpecialMoney += m; a.Result += m;
						continue;
					}
					int[] pts = new int[3];
					for (int l = 0; l < 3; l++) pts[l] = Math.Sign(Compare(LineKey(a, l), LineKey(o, l)));
					int mul = pts.All(x => x > 0) || pts.All(x => x < 0) ? 2 : 1;
					for (int l = 0; l < 3; l++)
					{
						var r = new CS.stLineResult();
						r.stUserID.szID = o.S.U.Id; r.stUserID.nSERIAL = o.S.Serial; r.nLinePoint = pts[l] * mul; r.nMoney = pts[l] * mul * R.Ante; r.isBackrupt = 0;
						a.Lines[l].Add(r);
						a.Result += r.nMoney;
					}
				}
			foreach (P p in m_ps)
			{
				p.S.U.Money = Math.Max(0, p.S.U.Money + p.Result);
				// The best hand (Capsa_Jokbo_Info): a special hand, else the back row's grade; a fouled hand has none
				int best = Special(p) != 0 ? Special(p) + (int)Capsa_Jokbo_Info.ROYAL_STRAIGHT_FLUSH : Valid(p) ? (int)Eval(Row(p, 2))[0] + (int)Capsa_Jokbo_Info.HIGH_CARD : 0;
				p.S.U.Hand(true, p.Result > 0, Math.Abs(p.Result), best);
			}
		}

		CS.stADVANCE_RESULT_INFO Result_(P p)
		{
			var r = new CS.stADVANCE_RESULT_INFO();
			r.stUSER.szID = p.S.U.Id; r.stUSER.nSERIAL = p.S.Serial;
			r.vtFrontLineResult = p.Lines[0]; r.vtMiddleLineResult = p.Lines[1]; r.vtBackLineResult = p.Lines[2];
			r.stMyCardAndJokbo = Jokbo_(p);
			r.nRESULT = p.Result; r.nGainJackPotMoney = Math.Max(0, p.SpecialMoney); r.nBeforeMoney = p.Before; r.nAfterMoney = p.S.U.Money;
			r.nSpecialPoint = Special(p) != 0 ? SpecialPoint : 0; r.bFailArrange = Valid(p) ? 0 : 1; r.nSpecialMoney = p.SpecialMoney;
			return r;
		}

		public override void Left(Seat s)
		{
			if (Running && R.Seats.Count(x => m_ps.Any(p => p.S == x)) < 2) { ++m_token; Running = false; Sync((int)C_Const.GAMESTEP.IS_STOP, 0); }
		}

		// --- rows ---

		static int V(int num) { return num == 0 ? 14 : num + 1; }	// A high
		static List<int[]> Row(P p, int line) { return line == 0 ? p.Cards.Take(3).ToList() : line == 1 ? p.Cards.Skip(3).Take(5).ToList() : p.Cards.Skip(8).Take(5).ToList(); }

		// A row's grade (C_Const.GRADE_POINT) and a key for ties; a row placed wrongly (front over middle or
		// middle over back) loses every line.
		static long[] LineKey(P p, int line) { return Valid(p) ? Eval(Row(p, line)) : new long[] { -1 }; }
		static bool Valid(P p) { return Compare(Eval(Row(p, 2)), Eval(Row(p, 1))) >= 0 && Compare(Eval(Row(p, 1)), Eval(Row(p, 0))) >= 0; }

		// The special hand (C_Const.SPECIAL_JOKBO) of the 13 cards: a dragon, one card of each number; else 0.
		static int Special(P p) { return p.Cards.Select(c => c[0]).Distinct().Count() == 13 ? (int)C_Const.SPECIAL_JOKBO.JOKBO_DRAGON : 0; }

		static int Compare(long[] a, long[] b)
		{
			for (int i = 0; i < Math.Min(a.Length, b.Length); i++) if (a[i] != b[i]) return a[i].CompareTo(b[i]);
			return a.Length.CompareTo(b.Length);
		}

		static long[] Eval(List<int[]> cards)
		{
			var groups = cards.GroupBy(c => V(c[0])).OrderByDescending(g => g.Count()).ThenByDescending(g => g.Key).ToList();
			var keys = groups.Select(g => (long)g.Key).ToList();
			bool flush = cards.Count == 5 && cards.All(c => c[1] == cards[0][1]);
			var vals = cards.Select(c => V(c[0])).OrderBy(x => x).ToList();
			bool straight = cards.Count == 5 && groups.Count == 5 && (vals[4] - vals[0] == 4 || vals.SequenceEqual(new[] { 2, 3, 4, 5, 14 }));
			int c0 = groups[0].Count(), c1 = groups.Count > 1 ? groups[1].Count() : 0;
			C_Const.GRADE_POINT g;
			if (straight && flush) g = vals[0] == 10 ? C_Const.GRADE_POINT._ROYAL_SF : C_Const.GRADE_POINT._NORMAL_SF;
			else if (c0 == 4) g = C_Const.GRADE_POINT._POKER;
			else if (c0 == 3 && c1 == 2) g = C_Const.GRADE_POINT._FULLHOUSE;
			else if (flush) g = C_Const.GRADE_POINT._FLUSH;
			else if (straight) g = C_Const.GRADE_POINT._STRAIGHT;
			else if (c0 == 3) g = C_Const.GRADE_POINT._TRIPLE;
			else if (c0 == 2 && c1 == 2) g = C_Const.GRADE_POINT._TWOPAIR;
			else if (c0 == 2) g = C_Const.GRADE_POINT._ONEPAIR;
			else g = C_Const.GRADE_POINT._TOP;
			keys.Insert(0, (long)g);
			return keys.ToArray();
		}

		// The player's cards and rows as stCardAndJokbo: the grade of each row and the cards that make it.
		CS.stCardAndJokbo Jokbo_(P p)
		{
			var j = new CS.stCardAndJokbo();
			j.stUserID.szID = p.S.U.Id; j.stUserID.nSERIAL = p.S.Serial;
			bool ok = Valid(p);
			int[] start = { 0, 3, 8 };
			for (int l = 0; l < 3; l++)
			{
				List<int[]> row = Row(p, l);
				long[] e = Eval(row);
				var made = new List<CS.stCARDINDEX>();
				var counts = row.GroupBy(c => V(c[0])).ToDictionary(g => g.Key, g => g.Count());
				for (int i = 0; i < row.Count; i++)
					if (e[0] >= (long)C_Const.GRADE_POINT._STRAIGHT && e[0] != (long)C_Const.GRADE_POINT._TRIPLE || counts[V(row[i][0])] > 1)
					{ var x = new CS.stCARDINDEX(); x.nCARDINDEX = start[l] + i; made.Add(x); }
				if (l == 0) { j.nFrontJokbo = (int)e[0]; j.vtFrontJokbo = made; j.byIsFrontArrange = ok ? 1 : 0; }
				else if (l == 1) { j.nMiddleJokbo = (int)e[0]; j.vtMiddleJokbo = made; j.byIsMiddleArrange = ok ? 1 : 0; }
				else { j.nBackJokbo = (int)e[0]; j.vtBackJokbo = made; j.byIsBackArrange = ok ? 1 : 0; }
			}
			foreach (int[] c in p.Cards) { var s = new CS.stCARDINFO(); s.nCARDNUM = c[0]; s.nCARDKIND = c[1]; j.vtCard.Add(s); }
			j.nSpecialJokbo = Special(p);
			return j;
		}
	}
}
