// Stand-in for the game's Baduki (3xxx) and Capsa Susun (5xxx) channel servers: x001 on accept, lobby login,
// room list and its changes, room create / join / leave / move, the room's user list, invites, chat,
// emoticons and activecons. A table seats a bot as second player; Baduki.cs and Capsa.cs drive the hands.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public class Seat
	{
		public User U;
		public ChannelServer S;		// null for a bot
		public int Serial;
		public bool Exit;		// a leave booked during a hand (Baduki 3544/3550, Capsa 5543/5549), carried out by 3543/5542 when the hand is over
		public bool Bot { get { return S == null; } }
		public void Send(int id, Action<ByteBuffer> fill = null) { if (S != null) S.C.Send(id, fill); }
		public stUSERID Id_() { var s = new stUSERID(); s.szID = U.Id; s.nSERIAL = Serial; return s; }
	}

	public abstract class Table
	{
		public Room R;
		public bool Running;
		public abstract void Start();
		public abstract void Packet(Seat s, int id, ByteBuffer[] b);
		public virtual void Left(Seat s) { }

		// Players who booked their exit during the hand are sent out when it is over (Baduki 3543, Capsa 5542); their client answers with 3507/5507.
		protected void SendOutBooked(int id)
		{
			foreach (Seat s in R.Seats.Where(s => s.Exit).ToList())
			{
				s.Exit = false;
				s.Send(id, w => { PKMAKER.make_Byte(w, 1); PKMAKER.make_String(w, s.U.Id); PKMAKER.make_String(w, string.Empty); });
			}
		}
	}

	public class Room
	{
		public int No, Lv, Max = 5;
		public bool Capsa;
		public string Name, Pwd = string.Empty;
		public long Ante;
		public int[] Rules = new int[5];
		public string HostId;
		public HashSet<string> Invited = new HashSet<string>();	// invited players enter without the password (the client does not keep it)
		public List<Seat> Seats = new List<Seat>();
		public Table T;
		public int Base { get { return Capsa ? 5000 : 3000; } }

		public Seat Find(string id) { return Seats.FirstOrDefault(s => s.U.Id == id); }
		public void All(int id, Action<ByteBuffer> fill = null) { foreach (Seat s in Seats.ToList()) s.Send(id, fill); }
		public bool HasPeople { get { return Seats.Any(s => !s.Bot); } }

		// Each hand played gives 100 experience; level n needs n * 100 to pass. Level-ups go to the table (9006).
		public void LevelUp(IEnumerable<User> players)
		{
			var ups = new SerializableList<stLevelup>();
			foreach (User u in players)
			{
				int pre = u.Lv;
				for (u.Exp += 100; u.Exp >= u.Lv * 100; u.Lv++) u.Exp -= u.Lv * 100;
				if (u.Lv != pre) { var l = new stLevelup(); l.userId = u.Id; l.preLevel = pre; l.afterLevel = u.Lv; ups.Add(l); }
			}
			if (ups.Count > 0) All(9006, w => ups.get(w));
		}

		public stGAMEROOMINFO Info_()
		{
			var g = new stGAMEROOMINFO();
			g.nNO = No; g.szNAME = Name; g.szPWD = Pwd; g.nCURCNT = Seats.Count; g.nMAXCNT = Max; g.nOPEN = Pwd == string.Empty ? 1 : 0;
			g.nRULE1 = Rules[0]; g.nRULE2 = Rules[1]; g.nRULE3 = Rules[2]; g.nRULE4 = Rules[3]; g.nRULE5 = Rules[4];
			g.nMIN_LIMIT = Ante * 10; g.nMAX_LIMIT = Ante * 100000; g.nPANMONEY = Ante;
			foreach (Seat s in Seats) g.roomUserList.Add(s.U.Room_());
			return g;
		}

		public stSESSIONUSERINFO Session_(Seat s)
		{
			var i = new stSESSIONUSERINFO();
			i.stUSER = s.Id_(); i.nISHOST = s.U.Id == HostId ? 1 : 0; i.szUSERIP = Program.Host; i.stUserInfo = s.U.Info_();
			return i;
		}
	}

	public static class Channels
	{
		public static Dictionary<int, Room> Rooms = new Dictionary<int, Room>();
		public static List<ChannelServer> Lobby = new List<ChannelServer>();
		static int s_next = 1;
		static readonly string[] Names = { "Beginner", "Major", "Prestige", "Royal" };

		public static long EntryMin(int lv) { return new long[] { 1000, 100000, 1000000, 10000000 }[lv - 1]; }
		public static long[] Antes(int lv) { long m = EntryMin(lv) / 10; return new[] { m, m * 2, m * 5 }; }
		public static string ChannelName(int lv) { return Names[lv - 1] + "-" + lv; }
		public static int UsersIn(int lv) { return Lobby.Count(s => s.Lv == lv) + Rooms.Values.Where(r => r.Lv == lv).Sum(r => r.Seats.Count(x => !x.Bot)); }

		public static Room OpenRoom(bool baduki, int lv, long money)
		{
			return Rooms.Values.FirstOrDefault(r => r.Capsa == !baduki && r.Lv == lv && r.Pwd == string.Empty && r.Seats.Count < r.Max && money >= r.Ante * 10);
		}

		public static Room Create(bool capsa, int lv, string name, string pwd, long ante)
		{
			var r = new Room { No = s_next++, Capsa = capsa, Lv = lv, Name = name, Pwd = pwd ?? string.Empty, Ante = ante, Max = capsa ? 4 : 5 };	// the Capsa table has four seats
			r.T = capsa ? (Table)new CapsaTable() : new BadukiTable();
			r.T.R = r;
			Rooms[r.No] = r;
			return r;
		}

		// One waiting room per channel and game, with a bot at the table, so the lists are not empty.
		public static void Seed()
		{
			int bot = 3;
			foreach (bool capsa in new[] { false, true })
				for (int lv = 1; lv <= 4; lv++)
				{
					Room r = Create(capsa, lv, "Bot table " + lv, string.Empty, Antes(lv)[0]);
					User u = State.Get("bot_" + bot);
					bot = bot == 3 ? 4 : 3;
					r.Seats.Add(new Seat { U = u, Serial = 0 });
					r.HostId = u.Id;
				}
		}

		public static void Lobbies(bool capsa, int lv, int id, Action<ByteBuffer> fill)
		{
			foreach (ChannelServer s in Lobby.ToList()) if (s.Capsa == capsa && s.Lv == lv && s.Seat == null) s.C.Send(id, fill);
		}
	}

	public class ChannelServer : Session
	{
		public readonly bool Capsa;
		public int Lv = 1;
		public User Me;
		public Seat Seat;
		public Room Room { get { return Seat == null ? null : Channels.Rooms.Values.FirstOrDefault(r => r.Seats.Contains(Seat)); } }
		int B { get { return Capsa ? 5000 : 3000; } }

		public ChannelServer(bool capsa) { Capsa = capsa; }

		public override void Accept()
		{
			C.Send(B + 1);
		}

		public override void Closed()
		{
			Channels.Lobby.Remove(this);
			Leave();
		}

		public override void Packet(int id, ByteBuffer[] b)
		{
			int o = id - B;
			if (o == 2)
			{
				string szID = PKMAKER.get_String(b), szPWD = PKMAKER.get_String(b);
				int chno = PKMAKER.get_Int32(b);
				User u = State.Get(szID);
				if (u == null || (u.Pwd != szPWD && u.Token != szPWD))
				{
					C.Send(B + 4, w => PKMAKER.make_String(w, "The login was not accepted."));
					return;
				}
				Me = u;
				u.GameCode = Capsa ? "P0" : "B0";
				Lv = Math.Max(1, Math.Min(4, chno));
				Channels.Lobby.Add(this);
				C.Send(B + 22, w =>
				{
					long[] antes = Channels.Antes(Lv);
					PKMAKER.make_Int32(w, antes.Length);
					for (int i = 0; i < antes.Length; i++)
					{
						var a = new stANTE_INFO();
						a.nANTE = antes[i]; a.nINDEX = i + 1; a.nMIN = antes[i] * 10; a.nMAX = antes[i] * 100000; a.nDEF_MIN = a.nMIN; a.nDEF_MAX = a.nMAX;
						a.get(w);
					}
				});
				C.Send(B + 3, w =>
				{
					u.Info_().get(w); PKMAKER.make_String(w, Program.Host); PKMAKER.make_Int32(w, Lv); PKMAKER.make_Byte(w, Lv);
					PKMAKER.make_String(w, Channels.ChannelName(Lv));
				});
				InfoServer.ChannelList(C);	// the common channel list: the lobby's channel tabs of this level
				RoomList();
				return;
			}
			if (Me == null) { Console.WriteLine("channel: request " + id + " before login"); return; }
			Room room = Room;
			if (o == 6 || id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_PING) C.Send(room == null && id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_PING ? 2007 : B + 7);
			else if (o == 5) C.Close();
			else if (o == 26) RoomList();
			else if (o == 19) C.Send(B + 20, w => Me.Info_().get(w));
			else if (o == 16)
			{
				string who = PKMAKER.get_String(b);
				User t = State.Get(who) ?? State.ByNick(who);	// the seat buttons send the nickname that the seat shows
				if (t == null) C.Send(B + 18, w => PKMAKER.make_String(w, "No such user."));
				else C.Send(B + 17, w => t.Info_().get(w));
			}
			else if (o == 21) Me.BlockInvite = PKMAKER.get_Byte(b) == 1 ? 0 : 1;
			else if (o == 10)
			{
				string name = PKMAKER.get_String(b), pwd = PKMAKER.get_String(b);
				int max = PKMAKER.get_Byte(b);
				int[] rules = new int[5];
				for (int i = 0; i < 5; i++) rules[i] = PKMAKER.get_Byte(b);
				long pan = PKMAKER.get_Int64(b);
				if (pan <= 0) pan = Channels.Antes(Lv)[0];
				if (Me.Money < pan * 10) { C.Send(B + 11, w => PKMAKER.make_String(w, "Not enough money for this table.")); return; }
				Room r = Channels.Create(Capsa, Lv, string.IsNullOrEmpty(name) ? Me.Nick + "'s table" : name, pwd, pan);
				r.Max = Math.Min(r.Max, max >= 2 ? max : 5);
				r.Rules = rules;
				r.HostId = Me.Id;
				Join(r);
			}
			else if (o == 501)
			{
				int no = PKMAKER.get_Int32(b);
				string pwd = PKMAKER.get_String(b);
				Room r;
				if (!Channels.Rooms.TryGetValue(no, out r) || r.Capsa != Capsa) C.Send(B + 504, w => PKMAKER.make_String(w, "The room no longer exists."));
				else if (r.Pwd != string.Empty && r.Pwd != pwd && !r.Invited.Contains(Me.Id)) C.Send(B + 504, w => PKMAKER.make_String(w, "The password is not correct."));
				else if (r.Seats.Count >= r.Max) C.Send(B + 504, w => PKMAKER.make_String(w, "there is no empty space."));
				else if (Me.Money < r.Ante * 10) C.Send(B + 504, w => PKMAKER.make_String(w, "Not enough money for this table."));
				else Join(r);
			}
			else if (o == 507)
			{
				int flag = PKMAKER.get_Int32(b);
				if (room != null && Seat != null && room.T.Running)
				{
					// During a hand the exit is booked, or the booking cancelled by a second press.
					Seat me = Seat;
					me.Exit = flag != 0 && !me.Exit;
					C.Send(Capsa ? (int)CS.PK.R_EXITBOOTKING : (int)PK.R_EXITBOOTKING, w => { PKMAKER.make_String(w, me.U.Id); PKMAKER.make_Byte(w, me.Exit ? 1 : 0); });
					room.All(Capsa ? (int)CS.PK.R_EXITFLAG : (int)PK.R_EXITFLAG, w => { PKMAKER.make_String(w, me.U.Id); PKMAKER.make_Byte(w, me.Exit ? 1 : 0); });
					return;
				}
				Leave();
				if (flag == 0 || flag == 1) C.Send(B + 27, w => PKMAKER.make_String(w, string.Empty));	// the table's exit button sends 1
				else C.Send(B + 25, w => { PKMAKER.make_String(w, string.Empty); PKMAKER.make_String(w, Program.Host); PKMAKER.make_Int32(w, Program.InfoPort); PKMAKER.make_Int32(w, Program.LoginChannel); });
			}
			else if (o == 546 || (Capsa && id == (int)IssueCode.CTS_MOVEROOM))
			{
				Room from = room;
				Leave();
				Room to = Channels.Rooms.Values.FirstOrDefault(r => r != from && r.Capsa == Capsa && r.Lv == Lv && r.Pwd == string.Empty && r.Seats.Count < r.Max)
					?? Channels.Create(Capsa, Lv, Me.Nick + "'s table", string.Empty, from != null ? from.Ante : Channels.Antes(Lv)[0]);
				if (to.HostId == null || to.Find(to.HostId) == null) to.HostId = Me.Id;
				if (Capsa && from != null) C.Send((int)CS.PK.R_OTHERPLAYERLEFT, w => { PKMAKER.make_String(w, Me.Id); PKMAKER.make_String(w, from.HostId ?? string.Empty); });	// the mover's own leave clears its table
				C.Send(Capsa ? (int)CS.PK.R_MOVEROOM : (int)PK.R_MOVEROOM, w => PKMAKER.make_String(w, "You moved to table " + to.No + "."));
				Join(to);
			}
			else if (o == 509)
			{
				// Players in the lobby of this channel and the bots not at a table.
				var list = Channels.Lobby.Where(s => s.Capsa == Capsa && s.Seat == null && s.Me != null && s != this).Select(s => s.Me)
					.Concat(State.Users.Values.Where(u => u.IsBot == 1 && !Channels.Rooms.Values.Any(r => r.Find(u.Id) != null))).ToList();
				C.Send(B + 510, w => { PKMAKER.make_Int32(w, list.Count); foreach (User u in list) u.Info_().get(w); });
			}
			else if (o == 511)
			{
				string tid = PKMAKER.get_String(b);
				User t = State.Get(tid);
				if (room == null || t == null) { C.Send(B + 512, w => PKMAKER.make_String(w, "The player cannot be invited.")); return; }
				if (t.IsBot == 1)
				{
					Room r = room;
					Later.Run(1000, () => { if (r.Seats.Count < r.Max && r.Find(t.Id) == null && Channels.Rooms.ContainsKey(r.No)) SeatBot(r, t); });
				}
				else
				{
					ChannelServer ts = Channels.Lobby.FirstOrDefault(s => s.Me == t && s.Seat == null);
					if (ts == null || t.BlockInvite == 1) { C.Send(B + 512, w => PKMAKER.make_String(w, t.Nick + " cannot be invited now.")); return; }
					Room r = room;
					r.Invited.Add(t.Id);
					ts.C.Send(B + 15, w =>
					{
						Me.Info_().get(w); PKMAKER.make_String(w, Channels.ChannelName(Lv)); PKMAKER.make_Int32(w, r.No); PKMAKER.make_String(w, r.Pwd);
						PKMAKER.make_String(w, r.Name); PKMAKER.make_Int64(w, r.Ante); PKMAKER.make_Int64(w, r.Ante * 10); PKMAKER.make_Int64(w, r.Ante * 100000);
						foreach (int x in r.Rules) PKMAKER.make_Byte(w, x);
					});
				}
			}
			else if (o == 513 && room != null)
			{
				byte[] data = PKMAKER.get_ByteArray(b);
				room.All(B + 514, w => PKMAKER.make_ByteArray(w, data));
			}
			else if (o == 520 && room != null)
			{
				string msg = PKMAKER.get_String(b);
				room.All(B + 521, w => { PKMAKER.make_String(w, Me.Id); PKMAKER.make_String(w, msg); PKMAKER.make_String(w, Me.Nick); });
			}
			else if ((Capsa ? id == (int)IssueCode.CTS_EMOTICONSEND : id == (int)PK.S_EMOTICONSEND) && room != null)
			{
				string sid = PKMAKER.get_String(b);
				int idx = PKMAKER.get_Byte(b);
				room.All(id + 1, w => { PKMAKER.make_String(w, Me.Id); PKMAKER.make_Byte(w, idx); });
			}
			else if ((Capsa ? id == (int)CS.PK.S_ACTIVECONSEND : id == (int)PK.S_ACTIVECONSEND) && room != null)
			{
				PKMAKER.get_String(b);
				string to = PKMAKER.get_String(b);
				int idx = PKMAKER.get_Int32(b);
				room.All(id + 1, w => { PKMAKER.make_String(w, Me.Id); PKMAKER.make_String(w, to); PKMAKER.make_Int32(w, idx); });
			}
			else if ((Capsa ? id == (int)IssueCode.CTS_WARNING_KICKOUT : id == (int)PK.S_WARNING_KICKOUT) && room != null)
			{
				int type = PKMAKER.get_Byte(b);	// the user-info popup sends 1 for the yellow card, 2 for the red one
				Seat t = room.Find(PKMAKER.get_String(b));
				if (t != null && type == 1) room.All(Capsa ? (int)CS.PK.R_WARNING_MSG : (int)PK.R_WARNING_MSG, w => PKMAKER.make_String(w, t.U.Nick + " has been given a yellow card."));
				else if (t != null && t.Bot && !room.T.Running) { room.Seats.Remove(t); PlayerLeft(room, t); }
				else C.Send(Capsa ? (int)CS.PK.R_WARNING_MSG : (int)PK.R_WARNING_MSG, w => PKMAKER.make_String(w, "The player cannot be sent away now."));
			}
			else if (Capsa ? id == (int)CS.PK.S_CHEAT : id == (int)PK.S_CHEAT)
			{
				string cheat = PKMAKER.get_String(b);
				C.Send(id + 1, w => PKMAKER.make_String(w, "Cheats are not available: " + cheat));
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_INTOCHANNELBYQUICK_REQ)
			{
				Room r = Channels.OpenRoom(!Capsa, Lv, Me.Money);
				C.Send(9040, w => { PKMAKER.make_Int32(w, r != null ? r.No : -1); PKMAKER.make_Int64(w, r != null ? r.Ante : Channels.Antes(Lv)[0]); });
			}
			else if (room != null && Seat != null && o >= 522 && o < 1000)   // table packets; 9xxx go to Common
				room.T.Packet(Seat, id, b);
			else if (!Common.Packet(C, Me, id, b, room != null))
				Console.WriteLine("channel: no answer for " + id);
		}

		void RoomList()
		{
			List<Room> rooms = Channels.Rooms.Values.Where(r => r.Capsa == Capsa && r.Lv == Lv).ToList();
			C.Send(B + 8, w => { PKMAKER.make_Int32(w, rooms.Count); foreach (Room r in rooms) r.Info_().get(w); });
		}

		void Join(Room r)
		{
			Channels.Lobby.Remove(this);
			int serial = Enumerable.Range(0, 5).First(i => r.Seats.All(s => s.Serial != i));
			Seat = new Seat { U = Me, S = this, Serial = serial };
			r.Seats.Add(Seat);
			if (r.HostId == null || r.Find(r.HostId) == null) r.HostId = Me.Id;
			C.Send(B + 502, w =>
			{
				PKMAKER.make_Int32(w, r.No); PKMAKER.make_String(w, r.Name); PKMAKER.make_String(w, r.Pwd);
				PKMAKER.make_Byte(w, r.Seats.Count); PKMAKER.make_Byte(w, r.Max); PKMAKER.make_Byte(w, 0); PKMAKER.make_Byte(w, 0);
				PKMAKER.make_Byte(w, r.Pwd == string.Empty ? 1 : 0); PKMAKER.make_Byte(w, serial); PKMAKER.make_Int32(w, 0);
				foreach (int x in r.Rules) PKMAKER.make_Byte(w, x);
				PKMAKER.make_Int64(w, r.Ante * 10); PKMAKER.make_Int64(w, r.Ante * 100000); PKMAKER.make_Int64(w, r.Ante);
			});
			Seat me = Seat;
			if (Capsa) r.All(B + 505, w => r.Session_(me).get(w));	// the Capsa table places the others from the own seat (C_GameMain.SetOtherPlayerJoin)
			C.Send(B + 503, w => { PKMAKER.make_Int32(w, r.Seats.Count); foreach (Seat s in r.Seats) r.Session_(s).get(w); });
			if (!Capsa) r.All(B + 505, w => r.Session_(me).get(w));
			Channels.Lobbies(Capsa, Lv, B + (r.Seats.Count == 1 ? 12 : 14), w => r.Info_().get(w));	// a room just created is new to the lobbies (3012), which update only the rooms they hold (3014)
			if (r.Seats.Count == 1)
			{
				// Alone at the table: a bot sits down.
				Later.Run(1500, () =>
				{
					User bot = State.Users.Values.FirstOrDefault(u => u.IsBot == 1 && !Channels.Rooms.Values.Any(x => x.Find(u.Id) != null));
					if (bot != null && r.Seats.Count == 1 && r.HasPeople && Channels.Rooms.ContainsKey(r.No)) SeatBot(r, bot);
				});
			}
			else if (!r.T.Running) Later.Run(3000, () => AutoStart(r));
		}

		public static void SeatBot(Room r, User bot)
		{
			int serial = Enumerable.Range(0, 5).First(i => r.Seats.All(s => s.Serial != i));
			var seat = new Seat { U = bot, Serial = serial };
			r.Seats.Add(seat);
			r.All(r.Base + 505, w => r.Session_(seat).get(w));
			Channels.Lobbies(r.Capsa, r.Lv, r.Base + 14, w => r.Info_().get(w));
			Later.Run(3000, () => AutoStart(r));
		}

		// Capsa hands are always started by the server; a Baduki hand only when a bot holds the host seat
		// (otherwise the host's client sends the start request).
		public static void AutoStart(Room r)
		{
			if (!Channels.Rooms.ContainsKey(r.No) || r.T.Running || r.Seats.Count < 2 || !r.HasPeople) return;
			Seat host = r.Find(r.HostId);
			if (r.Capsa || host == null || host.Bot) r.T.Start();
		}

		void Leave()
		{
			Room r = Room;
			if (r == null) return;
			Seat s = Seat;
			r.Seats.Remove(s);
			Seat = null;
			r.T.Left(s);
			PlayerLeft(r, s);
			if (!r.HasPeople && r.Name.StartsWith("Bot table") == false)
			{
				Channels.Rooms.Remove(r.No);
				Channels.Lobbies(Capsa, r.Lv, B + 13, w => PKMAKER.make_Int32(w, r.No));
			}
			if (C.Open && Me != null) Channels.Lobby.Add(this);
		}

		static void PlayerLeft(Room r, Seat s)
		{
			if (r.HostId == s.U.Id)
			{
				Seat h = r.Seats.FirstOrDefault(x => !x.Bot) ?? r.Seats.FirstOrDefault();
				r.HostId = h != null ? h.U.Id : null;
			}
			r.All(r.Base + 506, w => { PKMAKER.make_String(w, s.U.Id); PKMAKER.make_String(w, r.HostId ?? string.Empty); });
			Channels.Lobbies(r.Capsa, r.Lv, r.Base + 14, w => r.Info_().get(w));
		}
	}
}
