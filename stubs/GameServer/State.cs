// Stand-in for the game's servers: the in-memory state they share (users, money, friends, messages, gifts,
// purchases, rooms) and the records built from it with the project's own packet classes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GameServer
{
	public class User
	{
		public string Id, Pwd, Nick = string.Empty, Lang = "En", FbId = string.Empty, Token = string.Empty;
		public int Sex = (int)Gender.Male, Lv = 1, Exp, LikeCnt, Fortune = 3, MiniSlot = 3, BlockInvite, BlockFriend, BlockMsg, OsType, IsBot;
		public long Money = 1000000, Cash = 100;
		public int PGame, PWin, PLose, BGame, BWin, BLose;
		public long Gain, Lose;
		public int BestP, BestB;                                                        // best hands (Capsa_Jokbo_Info / BadukiValue_Result)
		stPlayHistory m_day = new stPlayHistory();
		DateTime m_dayOf = DateTime.Today;
		public stPlayHistory Day { get { if (m_dayOf != DateTime.Today) { m_day = new stPlayHistory(); m_dayOf = DateTime.Today; } return m_day; } }	// today's hands (the profile's Today tab)
		public List<KeyValuePair<int, DateTime>> Activecons = new List<KeyValuePair<int, DateTime>>();   // owned activecon, expiry
		public string GameCode = "P0";
		public Dictionary<string, int> Friends = new Dictionary<string, int>();	// id -> 0 request sent, 1 request received, 2 friend (the client's friendStatus)
		public HashSet<string> Blocked = new HashSet<string>();
		public List<stGetPurchaseHistory> Purchases = new List<stGetPurchaseHistory>();
		public Conn Info;	// open info-server connection, for pushes
		public DateTime MiniSlotAt = DateTime.MinValue;	// the next free mini slot spin (10 minutes after a spin)
		public int MiniSlotWait() { return Math.Max(0, (int)Math.Ceiling((MiniSlotAt - DateTime.Now).TotalSeconds)); }

		public stUSERINFO Info_()
		{
			var s = new stUSERINFO();
			s.szID = Id; s.szNick = Nick; s.nSEX = Sex; s.nMONEY = Money; s.nPGAME = PGame; s.nPWIN = PWin; s.nPLOSE = PLose;
			s.nBGAME = BGame; s.nBWIN = BWin; s.nBLOSE = BLose; s.nEXP = Exp; s.nLV = Lv; s.nREMAIN_FORTUNE_CNT = Fortune;
			s.nREMAIN_MINISLOT_CNT = MiniSlot; s.nREMAIN_MINISLOT_SECONDS = MiniSlotWait(); s.nLIKE_CNT = LikeCnt;
			s.szLANG = Lang; s.nBlockInviteGame = BlockInvite; s.nBLockRequestFriend = BlockFriend; s.nBlockMessageALL = BlockMsg;
			s.nCASH = Cash; s.szFacebookID = FbId; s.nOSType = OsType; s.isBot = IsBot;
			return s;
		}

		// A hand played (BadukiTable.Result, CapsaTable.Score): the counts of all time and of today, the chips won or lost, the best hands.
		public void Hand(bool capsa, bool win, long chips, int jokbo)
		{
			stPlayHistory d = Day;
			if (capsa) { PGame++; d.playCntCS++; if (win) { PWin++; d.winCntCS++; } else { PLose++; d.loseCntCS++; } BestP = Math.Max(BestP, jokbo); d.bestJokboCS = Math.Max(d.bestJokboCS, jokbo); }
			else { BGame++; d.playCntBaduki++; if (win) { BWin++; d.winCntBaduki++; } else { BLose++; d.loseCntBaduki++; } BestB = Math.Max(BestB, jokbo); d.bestJokboBaduki = Math.Max(d.bestJokboBaduki, jokbo); }
			if (win) { Gain += chips; d.gainChip += chips; } else { Lose += chips; d.loseChip += chips; }
		}

		public stFriend Friend_(long idx)
		{
			var f = new stFriend();
			f.idx = idx; f.id = Id; f.facebookID = FbId; f.nick = Nick; f.sex = Sex; f.chip = Money; f.level = Lv; f.likeCnt = LikeCnt; f.isBot = IsBot;
			return f;
		}

		public stRoomUserInfo Room_()
		{
			var r = new stRoomUserInfo();
			r.userID = Id; r.nickName = Nick; r.sex = Sex; r.facebookID = FbId; r.isBot = IsBot;
			return r;
		}
	}

	public class Msg { public long Idx; public string From, To, Text, Date; }
	public class Gift { public long Idx; public string To, From, Text; public int Kind, ItemKind, ItemIndex; public long Value; }

	public static class State
	{
		public static readonly object Lock = new object();
		public static Dictionary<string, User> Users = new Dictionary<string, User>();
		public static List<Msg> Messages = new List<Msg>();
		public static List<Gift> Gifts = new List<Gift>();
		public static long NextIdx = 1, Jackpot = 12345678;
		public static int NextGuest = 1;
		public static readonly Random Rnd = new Random(7);

		// The stand-in Facebook user, and the friends the Graph stand-in lists.
		public const string FbId = "100000000000001", FbName = "Stand-in User", FbEmail = "standin@example.com", FbToken = "standin-token";
		public static readonly string[][] FbFriends = { new[] { "100000000000002", "Bot Friend" } };
		public static readonly string[][] FbInvitable = { new[] { "100000000000003", "Invitable One" }, new[] { "100000000000004", "Invitable Two" } };

		// Shop items bought with in-game money, from ShopDATA.json: index -> (price, chips given).
		public static Dictionary<int, JObject> Shop = new Dictionary<int, JObject>();
		public static string DataDir;

		public static void Load(string dataDir)
		{
			DataDir = dataDir;
			string[] bots = { "Budi", "Sari", "Agus", "Dewi" };
			for (int i = 0; i < bots.Length; i++)
			{
				var b = Add("bot_" + (i + 1), "bot", bots[i]);
				b.IsBot = 1; b.Money = 5000000; b.Lv = 5 + i; b.Sex = i % 2 + 1;
			}
			// The demo account has played a few hands and owns an activecon for three days.
			var t = Add("test", "test", "Tester");
			t.PGame = 5; t.PWin = 3; t.PLose = 2; t.BGame = 4; t.BWin = 1; t.BLose = 3; t.Gain = 250000; t.Lose = 120000;
			t.Activecons.Add(new KeyValuePair<int, DateTime>(1002, DateTime.Now.AddDays(3)));
			try
			{
				string shop = dataDir == null ? null : Directory.GetFiles(dataDir, "ShopDATA.json", SearchOption.AllDirectories).FirstOrDefault();
				if (shop != null)
					foreach (JObject o in JArray.Parse(File.ReadAllText(shop)))
						if (o["Index"] != null) Shop[(int)o["Index"]] = o;
			}
			catch (Exception e) { Console.WriteLine("ShopDATA.json not read: " + e.Message); }
		}

		public static User Add(string id, string pwd, string nick)
		{
			var u = new User { Id = id, Pwd = pwd, Nick = nick };
			Users[id] = u;
			if (!id.StartsWith("bot_"))
			{
				// A new player starts with one friend, two requests received and one sent, two messages and gifts.
				Befriend(u, Users["bot_1"]);
				u.Friends["bot_2"] = 1; Users["bot_2"].Friends[id] = 0;
				u.Friends["bot_4"] = 1; Users["bot_4"].Friends[id] = 0;
				u.Friends["bot_3"] = 0; Users["bot_3"].Friends[id] = 1;
				Messages.Add(new Msg { Idx = NextIdx++, From = "bot_1", To = id, Text = "Welcome to the table!", Date = Now() });
				Messages.Add(new Msg { Idx = NextIdx++, From = "bot_2", To = id, Text = "Shall we play a round?", Date = Now() });
				Gifts.Add(new Gift { Idx = NextIdx++, To = id, From = "bot_1", Text = "Welcome gift", Kind = 0, ItemKind = (int)ITEM_KIND.ITEM_MONEY, ItemIndex = 0, Value = 50000 });
				// Gifts with no text show the text of their kind (GIFT_TYPE).
				Gifts.Add(new Gift { Idx = NextIdx++, To = id, From = "admin", Text = string.Empty, Kind = (int)GIFT_TYPE.GIFT_M_JOIN_MONEY, ItemKind = (int)ITEM_KIND.ITEM_MONEY, Value = 20000 });
				Gifts.Add(new Gift { Idx = NextIdx++, To = id, From = "admin", Text = string.Empty, Kind = (int)GIFT_TYPE.GIFT_M_JOIN_CASH, ItemKind = (int)ITEM_KIND.ITEM_CASH, Value = 10 });
				Gifts.Add(new Gift { Idx = NextIdx++, To = id, From = "admin", Text = string.Empty, Kind = (int)GIFT_TYPE.GIFT_M_CLEAR_QUEST, ItemKind = (int)ITEM_KIND.ITEM_CASH, Value = 5 });
			}
			return u;
		}

		public static void Befriend(User a, User b) { a.Friends[b.Id] = 2; b.Friends[a.Id] = 2; }

		public static User Get(string id) { User u; return id != null && Users.TryGetValue(id, out u) ? u : null; }
		public static User ByNick(string nick) { return Users.Values.FirstOrDefault(u => u.Nick == nick || u.Id == nick); }
		public static User ByFb(string fb) { return Users.Values.FirstOrDefault(u => u.FbId == fb && fb != string.Empty); }
		public static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm"); }

		public static stMessage Message_(Msg m, bool inbox)
		{
			User other = Get(inbox ? m.From : m.To) ?? new User { Id = inbox ? m.From : m.To };
			var s = new stMessage();
			s.idx = m.Idx; s.id = other.Id; s.facebookid = other.FbId; s.nick = other.Nick; s.sex = other.Sex; s.level = other.Lv;
			s.message = m.Text; s.regdate = m.Date; s.isBot = other.IsBot;
			return s;
		}

		public static stGift Gift_(Gift g)
		{
			var s = new stGift();
			s.idx = g.Idx; s.userid = g.To; s.fromUserid = g.From; s.msg = g.Text; s.giftKind = g.Kind; s.itemKind = g.ItemKind;
			s.itemIndex = g.ItemIndex; s.itemValue = g.Value; s.remainSeconds = 7 * 24 * 3600;
			return s;
		}

		public static SerializableList<stMessage> Inbox(User u)
		{
			var l = new SerializableList<stMessage>();
			foreach (Msg m in Messages) if (m.To == u.Id && !u.Blocked.Contains(m.From)) l.Add(Message_(m, true));
			return l;
		}

		public static SerializableList<stGift> GiftsOf(User u)
		{
			var l = new SerializableList<stGift>();
			foreach (Gift g in Gifts) if (g.To == u.Id) l.Add(Gift_(g));
			return l;
		}
	}
}
