// Stand-in for the game's Baduki table: the deal (3523), betting turns (3539 / 3527 / 3528), the morning,
// noon and evening card changes (3540 / 3529 or 3531 / 3530 or 3532, with 3533 hand ranks), the open turn
// (3541 / 3534 / 3535) and the result (3542), with the step syncs (3537) in between. Bots act by themselves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public class BadukiTable : Table
	{
		class P
		{
			public Seat S;
			public List<int[]> Hand = new List<int[]>();	// {num 1..13 (A = 1), kind 1..4}
			public bool Live = true, Acted;
			public long Bet, Race, StartMoney;
			public int RaceCnt = Races;	// raises left in this betting round: ButtonMgr offers ante, half and double while it is above 0
			public int[] Changes = new int[6];
		}

		const int BetTime = 15000, ChangeTime = 15000, OpenTime = 10000, Races = 2;
		// 3530's nTIME: Card.ChangeCardAni swaps in 0.7 of it (ms), and GameMain sorts the hand 0.6 s after 3530, so the swap ends before.
		const int SwapTime = 800;
		static readonly int[] Phases = { 3, 6, 9, 12, 15, 18, 21, 24 };	// GSTEP bets, changes, open
		List<P> m_ps = new List<P>();
		List<int[]> m_deck;
		public static readonly Dictionary<string, List<int[]>> Rigged = new Dictionary<string, List<int[]>>();	// operator "deal <id> golf": that player's next hand
		int m_phase, m_step, m_turn, m_token, m_sun;
		long m_level;

		long Pot { get { return m_ps.Sum(p => p.Bet); } }
		P Of(Seat s) { return m_ps.FirstOrDefault(p => p.S == s); }

		public override void Start()
		{
			if (Running || R.Seats.Count < 2) return;
			Running = true;
			m_ps = R.Seats.OrderBy(s => s.Serial).Select(s => new P { S = s, StartMoney = s.U.Money }).ToList();
			Seat host = R.Find(R.HostId) ?? m_ps[0].S;
			m_sun = m_ps.FindIndex(p => p.S == host);
			m_deck = new List<int[]>();
			for (int k = 1; k <= 4; k++) for (int n = 1; n <= 13; n++) m_deck.Add(new[] { n, k });
			m_deck = m_deck.OrderBy(_ => State.Rnd.Next()).ToList();
			foreach (P p in m_ps.Where(p => Rigged.ContainsKey(p.S.U.Id)))
			{
				foreach (int[] c in Rigged[p.S.U.Id]) p.Hand.Add(m_deck.Find(d => d[0] == c[0] && d[1] == c[1]));
				m_deck.RemoveAll(d => p.Hand.Contains(d));
				Rigged.Remove(p.S.U.Id);
			}
			foreach (P p in m_ps)
			{
				while (p.Hand.Count < 4) p.Hand.Add(Draw());
				Pay(p, R.Ante);
			}
			m_step = (int)GSTEP.IS_DIVIDE;
			foreach (P v in m_ps) v.S.Send((int)PK.R_GAMESTART, w =>
			{
				PKMAKER.make_Byte(w, m_step); PKMAKER.make_Int32(w, 0); PKMAKER.make_Int32(w, 0); m_ps[m_sun].S.Id_().get(w);
				PKMAKER.make_Int64(w, R.Ante); PKMAKER.make_Int64(w, Pot); PKMAKER.make_Int64(w, 0);
				Change_(v).get(w);
				PKMAKER.make_Int32(w, m_ps.Count); foreach (P p in m_ps) UserBet_(p).get(w);
				PKMAKER.make_Int32(w, m_ps.Count); foreach (P p in m_ps) Divid_(p, p == v).get(w);
				Cards(w, Candidates(v));
			});
			foreach (P p in m_ps) Jokbo(p);
			m_phase = -1;
			int token = ++m_token;
			Later.Run(2500, () => { if (token == m_token) NextPhase(); });
		}

		int[] Draw() { int[] c = m_deck[0]; m_deck.RemoveAt(0); return c; }
		void Pay(P p, long amount) { amount = Math.Max(0, Math.Min(amount, p.S.U.Money)); p.S.U.Money -= amount; p.Bet += amount; p.Race += amount; }
		void Sync(int step, int time) { m_step = step; R.All((int)PK.R_GAMESYNC, w => { PKMAKER.make_Byte(w, step); PKMAKER.make_Int32(w, time); }); }
		List<P> Live { get { return m_ps.Where(p => p.Live && R.Seats.Contains(p.S)).ToList(); } }

		void NextPhase()
		{
			if (Live.Count < 2) { Result(); return; }
			m_phase++;
			if (m_phase >= Phases.Length) { Result(); return; }
			int step = Phases[m_phase];
			Sync(step, step == (int)GSTEP.IS_CARD_OPEN ? OpenTime : step % 6 == 3 ? BetTime : ChangeTime);
			m_level = 0;
			foreach (P p in m_ps) { p.Acted = false; p.Race = 0; p.RaceCnt = Races; }
			m_turn = m_sun;
			Turn(true);
		}

		// The next live player who still has to act in this phase, from the sun around the table.
		void Turn(bool first)
		{
			if (Live.Count < 2) { Result(); return; }
			for (int i = first ? 0 : 1; i <= m_ps.Count; i++)
			{
				P p = m_ps[(m_turn + i) % m_ps.Count];
				bool bet = m_step % 6 == 3;
				if (!p.Live || !R.Seats.Contains(p.S) || (p.Acted && (!bet || p.Race >= m_level || p.S.U.Money == 0))) continue;
				m_turn = m_ps.IndexOf(p);
				Ask(p);
				return;
			}
			Sync(m_step == (int)GSTEP.IS_CARD_OPEN ? (int)GSTEP.IS_CARD_OPEN_END : m_step + 1, 0);	// the phase's _END step
			int token = ++m_token;
			Later.Run(1200, () => { if (token == m_token) NextPhase(); });
		}

		void Ask(P p)
		{
			int step = m_step, token = ++m_token;
			Seat sun = m_ps[m_sun].S;
			if (step == (int)GSTEP.IS_CARD_OPEN)
				R.All((int)PK.R_CURRENTISOPEN, w => { PKMAKER.make_Byte(w, step); PKMAKER.make_Int32(w, OpenTime); sun.Id_().get(w); p.S.Id_().get(w); });
			else if (step % 6 == 0)
				R.All((int)PK.R_CURRENTCHANGE, w => { PKMAKER.make_Byte(w, step); PKMAKER.make_Int32(w, ChangeTime); sun.Id_().get(w); p.S.Id_().get(w); });
			else
				R.All((int)PK.R_CURRENTBET, w =>
				{
					PKMAKER.make_Byte(w, step); PKMAKER.make_Int32(w, BetTime); PKMAKER.make_Byte(w, 0); sun.Id_().get(w);
					PKMAKER.make_Int64(w, Pot); PKMAKER.make_Int64(w, m_level); p.S.Id_().get(w); PKMAKER.make_Byte(w, m_level == 0 && m_ps.Any(q => q.Acted && q.Live) ? 1 : 0);	// 1: a check was made
					UserBet_(p).get(w);
				});
			// Bots act after a moment; a player who lets the clock run out folds (bet), passes (change) or opens.
			int wait = p.S.Bot ? 900 : (step == (int)GSTEP.IS_CARD_OPEN ? OpenTime : BetTime) + 5000;
			Later.Run(wait, () =>
			{
				if (token != m_token || !Running) return;
				if (step == (int)GSTEP.IS_CARD_OPEN) Open(p, 1);
				else if (step % 6 == 0) { if (p.S.Bot) ChangeCards(p, Candidates(p)); else Pass(p); }
				else Bet(p, p.S.Bot ? (m_level > p.Race ? (int)BET.CALL : (int)BET.CHECK) : (int)BET.DIE);
			});
		}

		public override void Packet(Seat s, int id, ByteBuffer[] b)
		{
			P p = Of(s);
			if (id == (int)PK.S_GAMESTART) { if (!Running) Start(); else s.Send((int)PK.R_GAMESTARTERROR, w => PKMAKER.make_String(w, "The hand has already started.")); return; }
			if (id == (int)PK.S_GAMESYNC) { PKMAKER.get_Byte(b); return; }
			if (!Running || p == null || m_ps.IndexOf(p) != m_turn) { Console.WriteLine("baduki: " + id + " out of turn"); return; }
			if (id == (int)PK.S_USERBATTING && m_step % 6 == 3)
			{
				new stUSERID().set(b);
				PKMAKER.get_Byte(b);
				Bet(p, PKMAKER.get_Byte(b));
			}
			else if (id == (int)PK.S_CARDCHANGE && m_step % 6 == 0 && m_step != (int)GSTEP.IS_CARD_OPEN)
			{
				PKMAKER.get_Byte(b);
				new stUSERID().set(b);
				int n = PKMAKER.get_Int32(b);
				var give = new List<int[]>();
				for (int i = 0; i < n; i++) { var c = new stCARDINFO(); c.set(b); give.Add(new[] { c.nCARDNUM, c.nCARDKIND }); }
				ChangeCards(p, give);
			}
			else if (id == (int)PK.S_CARDCHANGEPASS && m_step % 6 == 0 && m_step != (int)GSTEP.IS_CARD_OPEN) Pass(p);
			else if (id == (int)PK.S_CARDOPEN && m_step == (int)GSTEP.IS_CARD_OPEN)
			{
				PKMAKER.get_Byte(b);
				new stUSERID().set(b);
				Open(p, PKMAKER.get_Byte(b));
			}
		}

		void Bet(P p, int stat)
		{
			long call = m_level - p.Race, pot = Pot;
			switch ((BET)stat)
			{
				case BET.DIE: p.Live = false; break;
				case BET.CHECK: if (call > 0) { stat = (int)BET.CALL; Pay(p, call); } break;
				case BET.CALL: Pay(p, call); break;
				case BET.ANTE: m_level += R.Ante; Pay(p, m_level - p.Race); p.RaceCnt--; break;
				case BET.DOUBLE: m_level += Math.Max(R.Ante, m_level); Pay(p, m_level - p.Race); p.RaceCnt--; break;
				case BET.HALF: m_level += Math.Max(R.Ante, (pot + call) / 2); Pay(p, m_level - p.Race); p.RaceCnt--; break;
				case BET.QUARTER: m_level += Math.Max(R.Ante, (pot + call) / 4); Pay(p, m_level - p.Race); p.RaceCnt--; break;
				case BET.ALLIN: Pay(p, p.S.U.Money); m_level = Math.Max(m_level, p.Race); break;
				default: Pay(p, call); stat = (int)BET.CALL; break;
			}
			p.Acted = true;
			int step = m_step;
			R.All((int)PK.R_USERBATTING, w => { p.S.Id_().get(w); PKMAKER.make_Byte(w, step); PKMAKER.make_Byte(w, stat); UserBet_(p).get(w); });
			Turn(false);
		}

		void ChangeCards(P p, List<int[]> give)
		{
			give = give.Where(g => p.Hand.Any(h => h[0] == g[0] && h[1] == g[1])).Take(4).ToList();
			if (give.Count == 0) { Pass(p); return; }
			var got = new List<int[]>();
			foreach (int[] g in give)
			{
				int i = p.Hand.FindIndex(h => h[0] == g[0] && h[1] == g[1]);
				int[] c = Draw();
				p.Hand[i] = c;
				got.Add(c);
				m_deck.Add(g);
			}
			int round = (m_step - 6) / 6;
			p.Changes[round * 2] = 1; p.Changes[round * 2 + 1] = give.Count;
			Console.WriteLine("baduki: " + p.S.U.Id + " changes " + Names(give) + " for " + Names(got));
			p.Acted = true;
			int step = m_step;
			foreach (P v in m_ps) v.S.Send((int)PK.R_CARDCHANGE, w =>
			{
				PKMAKER.make_Byte(w, step); PKMAKER.make_Int32(w, SwapTime); p.S.Id_().get(w); Change_(p).get(w);
				Cards(w, v == p ? give : Hidden(give.Count)); Cards(w, v == p ? got : Hidden(got.Count)); Cards(w, v == p ? Candidates(p) : new List<int[]>());
			});
			Jokbo(p);
			Turn(false);
		}

		void Pass(P p)
		{
			p.Acted = true;
			p.Changes[(m_step - 6) / 6 * 2] = 1;	// the round is marked with no cards changed: the pass badge
			int step = m_step;
			R.All((int)PK.R_CARDCHANGEPASS, w => { p.S.Id_().get(w); PKMAKER.make_Byte(w, step); PKMAKER.make_Int32(w, ChangeTime); Change_(p).get(w); });
			Turn(false);
		}

		void Open(P p, int open)
		{
			p.Acted = true;
			foreach (P v in m_ps) v.S.Send((int)PK.R_CARDOPEN, w => { p.S.Id_().get(w); PKMAKER.make_Int32(w, 2000); PKMAKER.make_Byte(w, open); Divid_(p, open == 1 || v == p).get(w); });
			Turn(false);
		}

		void Result()
		{
			if (!Running) return;
			++m_token;
			List<P> live = Live;
			P win = live.OrderByDescending(p => Rank(p.Hand).Item1).ThenBy(p => Rank(p.Hand).Item2).FirstOrDefault() ?? m_ps[0];
			long pot = Pot;
			win.S.U.Money += pot;
			// A made Third or better that wins a showdown takes the jackpot (the ceremony has skins for these three).
			int rank = RankFull(win.Hand).Item1;
			bool jackpot = live.Count > 1 && rank >= (int)JOKBO._MADE_TH;
			if (jackpot) win.S.U.Money += State.Jackpot;
			foreach (P p in m_ps) p.S.U.Hand(false, p == win, p == win ? pot - p.Bet : p.Bet, p.Live ? RankFull(p.Hand).Item1 : 0);	// a folded hand is no best hand
			Sync((int)GSTEP.IS_RESULT, 0);
			R.All((int)PK.R_RESULT, w =>
			{
				PKMAKER.make_Byte(w, (int)GSTEP.IS_CHANGE_WAIT); PKMAKER.make_Int32(w, 5000); PKMAKER.make_Byte(w, live.Count);
				PKMAKER.make_Int32(w, m_ps.Count);
				foreach (P p in m_ps)
				{
					var r = new stRESULT_INFO();
					r.stUSER = p.S.Id_(); r.nBET = p.Bet; r.nSIDE = 0; r.nRESULT = p == win ? pot - p.Bet : p.Bet; r.nRANK = p == win ? 1 : 2;
					r.get(w);
				}
				PKMAKER.make_Byte(w, jackpot ? 1 : 0);
			});
			if (jackpot) R.All((int)PK.R_JACKPOTOPEN, w => { PKMAKER.make_String(w, win.S.U.Id); PKMAKER.make_Byte(w, rank); PKMAKER.make_Int64(w, State.Jackpot); });
			R.LevelUp(m_ps.Select(p => p.S.U));
			foreach (P p in m_ps) if (R.Seats.Contains(p.S)) R.All((int)PK.R_PLAYERINFOMOD, w => R.Session_(p.S).get(w));
			foreach (P p in m_ps) if (!p.S.Bot && p.S.U.Info != null) Common.UserInfo(p.S.U.Info, p.S.U);
			int token = ++m_token;
			Later.Run(5000, () =>
			{
				if (token != m_token) return;
				Running = false;
				Sync((int)GSTEP.IS_CHANGE, 0);	// the table clears the hand (GameSync_IS_CHANGE), then waits for a start
				Sync((int)GSTEP.IS_STOP, 0);
				Seat host = R.Find(R.HostId);	// a player hosting is told the sun at step 0, which brings back the start button (SetSunProcess)
				if (host != null && !host.Bot) R.All((int)PK.R_CURRENTSUN, w => host.Id_().get(w));
				SendOutBooked((int)PK.R_EXIT);
				// Bots that ran out of money leave; the table goes on if a bot holds the host seat.
				foreach (Seat s in R.Seats.Where(s => s.Bot && s.U.Money < R.Ante * 10).ToList()) { s.U.Money = 5000000; }
				Later.Run(5000, () => ChannelServer.AutoStart(R));
			});
		}

		public override void Left(Seat s)
		{
			P p = Of(s);
			if (!Running || p == null) return;
			p.Live = false;
			if (Live.Count < 2) Result();
			else if (m_ps.IndexOf(p) == m_turn) Turn(false);
		}

		// Badugi rank: the largest set of cards with different suits and numbers, then the lowest high card.
		// Item1 is the JOKBO index (higher is better), Item2 the high cards from the top (lower is better).
		public static Tuple<int, string, List<int[]>> RankFull(List<int[]> hand)
		{
			List<int[]> best = new List<int[]>();
			for (int m = 1; m < 16; m++)
			{
				var set = Enumerable.Range(0, 4).Where(i => (m & (1 << i)) != 0 && i < hand.Count).Select(i => hand[i]).ToList();
				if (set.Select(c => c[0]).Distinct().Count() != set.Count || set.Select(c => c[1]).Distinct().Count() != set.Count) continue;
				if (set.Count > best.Count || (set.Count == best.Count && Key(set).CompareTo(Key(best)) < 0)) best = set;
			}
			int high = best.Max(c => c[0]);
			int idx;
			string name;
			if (best.Count == 4)
			{
				string k = Key(best);
				if (high == 4) { idx = (int)JOKBO._MADE_G; name = "Golf"; }
				else if (k == "05030201") { idx = (int)JOKBO._MADE_SE; name = "Second"; }
				else if (high == 5) { idx = (int)JOKBO._MADE_TH; name = "Third"; }
				else { idx = (int)JOKBO._MADE_K + (13 - high); name = "Made " + Face(high); }
			}
			else if (best.Count == 3) { idx = (int)JOKBO._BASE_K + (13 - Math.Max(3, high)); name = "Base " + Face(high); }
			else if (best.Count == 2) { idx = (int)JOKBO._TWOBASE; name = "Two base"; }
			else { idx = (int)JOKBO._TOP; name = "Top"; }
			return Tuple.Create(idx, name, best);
		}

		static Tuple<int, string> Rank(List<int[]> hand) { var r = RankFull(hand); return Tuple.Create(r.Item1, Key(r.Item3)); }
		static string Key(List<int[]> set) { return string.Concat(set.Select(c => c[0]).OrderByDescending(x => x).Select(x => x.ToString("00"))); }
		static string Face(int n) { return n == 13 ? "K" : n == 12 ? "Q" : n == 11 ? "J" : n == 1 ? "A" : n.ToString(); }

		// The change candidates (3523, 3530) and a bot's discards: the cards outside the best set, and high ones.
		List<int[]> Candidates(P p)
		{
			List<int[]> keep = RankFull(p.Hand).Item3;
			return p.Hand.Where(c => !keep.Contains(c) || c[0] >= 10).ToList();
		}

		void Jokbo(P p)
		{
			var r = RankFull(p.Hand);
			p.S.Send((int)PK.R_CARDJOKBO, w => { p.S.Id_().get(w); PKMAKER.make_String(w, r.Item2); PKMAKER.make_Byte(w, r.Item1); });
		}

		static string Names(List<int[]> cards) { return string.Join(" ", cards.Select(c => c[0] + "/" + c[1])); }
		static List<int[]> Hidden(int n) { return Enumerable.Range(0, n).Select(_ => new[] { 0, 0 }).ToList(); }

		static void Cards(ByteBuffer w, List<int[]> cards)
		{
			PKMAKER.make_Int32(w, cards.Count);
			foreach (int[] c in cards) { var s = new stCARDINFO(); s.nCARDNUM = c[0]; s.nCARDKIND = c[1]; s.get(w); }
		}

		stDIVIDCARD Divid_(P p, bool show)
		{
			var r = RankFull(p.Hand);
			var d = new stDIVIDCARD();
			d.stUSER = p.S.Id_(); d.nLIVE = p.Live ? 1 : 0; d.szJOKBO = show ? r.Item2 : string.Empty; d.nJOKBO_IDX = show ? r.Item1 : 0;
			d.lUSERCARDINFO = new List<stCARDINFO>();
			foreach (int[] c in p.Hand)
			{
				var s = new stCARDINFO();
				if (show) { s.nCARDNUM = c[0]; s.nCARDKIND = c[1]; s.nJOKBO = r.Item3.Contains(c) ? 1 : 0; }
				d.lUSERCARDINFO.Add(s);
			}
			return d;
		}

		stUSERBET UserBet_(P p)
		{
			var u = new stUSERBET();
			u.stUSER = p.S.Id_(); u.nBET = p.Bet; u.nRACE = p.Race; u.nRACE_CNT = p.RaceCnt;
			return u;
		}

		static stCHANGE_INFO Change_(P p)
		{
			var c = new stCHANGE_INFO();
			c.nMORNING = p.Changes[0]; c.nMORNING_CNT = p.Changes[1]; c.nNOON = p.Changes[2]; c.nNOON_CNT = p.Changes[3];
			c.nEVENING = p.Changes[4]; c.nEVENING_CNT = p.Changes[5];
			return c;
		}
	}
}
