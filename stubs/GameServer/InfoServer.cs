// Stand-in for the game's info server: 2001 on accept, login (2003 and the pushes that open the main home:
// 2009, 9051, 9000, 2049), extra info (2033/2035), game code, channel entry and quick start, and the 9xxx
// requests of the main-home popups (Common, also answered by the channel servers).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public class InfoServer : Session
	{
		User m_user;

		public override void Accept() { C.Send(2001); }

		public override void Closed() { if (m_user != null && m_user.Info == C) m_user.Info = null; }

		public override void Packet(int id, ByteBuffer[] b)
		{
			if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_CONNECTREQUEST)
			{
				string szID = PKMAKER.get_String(b), szPWD = PKMAKER.get_String(b);
				PKMAKER.get_Int32(b); PKMAKER.get_Int32(b);
				int os = PKMAKER.get_Byte(b);
				string gcode = PKMAKER.get_String(b);
				User u = State.Get(szID) ?? State.ByFb(szID);	// a Facebook login names the Facebook id
				if (u == null || u.IsBot == 1 || (u.Pwd != szPWD && u.Token != szPWD))
				{
					C.Send(2004, w => { PKMAKER.make_String(w, szID); PKMAKER.make_String(w, "The login was not accepted. Please log in again."); });
					return;
				}
				if (u.Info != null && u.Info.Open)
				{
					C.Send(2004, w => { PKMAKER.make_String(w, szID); PKMAKER.make_String(w, "This account is already connected."); });
					return;
				}
				m_user = u;
				u.Info = C;
				u.OsType = os;
				if (!string.IsNullOrEmpty(gcode)) u.GameCode = gcode;
				C.Send(2003, w => { PKMAKER.make_String(w, u.Id); PKMAKER.make_Int64(w, u.Money); PKMAKER.make_String(w, string.Empty); PKMAKER.make_Int64(w, u.Cash); });
				if (string.IsNullOrEmpty(u.Nick))
				{
					C.Send(2033);	// first login: ask for the nickname, sex and language
					return;
				}
				Common.UserInfo(C, u);
				MainHome(C, u);
				ChannelList(C);
				C.Send(2049, w => PKMAKER.make_Int64(w, State.Jackpot));
				return;
			}
			User me = m_user;
			if (me == null) { Console.WriteLine("info: request " + id + " before login"); return; }
			if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_PING) C.Send(2007);
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_USERINFOREFRESH) Common.UserInfo(C, me);
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_REQ_MAINHOME) MainHome(C, me);
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_REQ_CHANNELLST) ChannelList(C);
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_INPUT_EXTRAINFO)
			{
				string nick = PKMAKER.get_String(b);
				int sex = PKMAKER.get_Byte(b);
				string lang = PKMAKER.get_String(b);
				User other = State.ByNick(nick);
				bool ok = !string.IsNullOrEmpty(nick) && (other == null || other == me);
				if (ok) { me.Nick = nick; me.Sex = sex == (int)Gender.Famale ? (int)Gender.Famale : (int)Gender.Male; if (!string.IsNullOrEmpty(lang)) me.Lang = lang; }
				C.Send(2035, w =>
				{
					PKMAKER.make_Byte(w, ok ? 1 : 0); PKMAKER.make_String(w, ok ? nick : string.Empty);
					PKMAKER.make_String(w, ok ? string.Empty : "That nickname is already taken.");
				});
			}
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_CHANGE_GAMECODE_REQUEST)
			{
				string g = PKMAKER.get_String(b);
				me.GameCode = g == "B0" ? "B0" : "P0";
				C.Send(2048, w => PKMAKER.make_String(w, me.GameCode));
				ChannelList(C);
			}
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INTO_CHANNLKIND)
			{
				int lv = Math.Max(1, Math.Min(4, PKMAKER.get_Int32(b)));
				C.Send(2052, w => { PKMAKER.make_String(w, Program.Host); PKMAKER.make_Int32(w, ChannelPort(me)); PKMAKER.make_Int32(w, lv); });
			}
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_QUICKSTART)
			{
				// The richest channel the player can afford; an open room there to join, or -1 to create one.
				int lv = 1;
				for (int l = 4; l >= 1; l--) if (me.Money >= Channels.EntryMin(l)) { lv = l; break; }
				if (me.Money < Channels.EntryMin(1))
				{
					C.Send(2059, w => PKMAKER.make_String(w, "Not enough money to play."));
					return;
				}
				Room r = Channels.OpenRoom(me.GameCode == "B0", lv, me.Money);
				long ante = r != null ? r.Ante : Channels.Antes(lv)[0];
				C.Send(2054, w =>
				{
					PKMAKER.make_String(w, Program.Host); PKMAKER.make_Int32(w, ChannelPort(me)); PKMAKER.make_Int32(w, lv);
					PKMAKER.make_Int32(w, r != null ? r.No : -1); PKMAKER.make_Int64(w, ante);
				});
			}
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_SAVEDEVICEID) C.Send(2028, w => PKMAKER.make_Byte(w, 1));
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INABP_REQ_CHECK_ITEM)
			{
				string code = PKMAKER.get_String(b);
				C.Send(2042, w => { PKMAKER.make_String(w, code); PKMAKER.make_String(w, "In-app purchases are not available."); PKMAKER.make_Byte(w, 0); });
			}
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_SHOP_REQ_BUY_ITEM)
			{
				// Items paid with real money: never paid here.
				C.Send(2044, w => { PKMAKER.make_Int64(w, 0); PKMAKER.make_String(w, "The purchase was not paid."); PKMAKER.make_Int64(w, me.Money); PKMAKER.make_Int64(w, me.Cash); });
			}
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_DISCONNECTED) C.Close();
			else if (!Common.Packet(C, me, id, b, false))
				Console.WriteLine("info: no answer for " + id);
		}

		public static int ChannelPort(User u) { return u.GameCode == "B0" ? Program.BadukiPort : Program.CapsaPort; }

		public static void MainHome(Conn c, User u)
		{
			c.Send(9051, w =>
			{
				PKMAKER.make_Int64(w, u.Money); PKMAKER.make_Int64(w, u.Cash);
				Notices().get(w);
				var invited = new List<string>();
				SerializeUtil.getString(invited, w);
				State.GiftsOf(u).get(w);
				State.Inbox(u).get(w);
			});
		}

		// The event notices: an image notice that pops up on arrival (ACT 1, badge "new"), a page notice
		// (kind 2, badge "maintenance") in the list only and a second image notice that pops up after the first (badge "time").
		static SerializableList<stNotice> Notices()
		{
			var l = new SerializableList<stNotice>();
			string web = "http://events.cardgame.example/";
			int[,] rows = { { 1, 1, 1, 1 }, { 2, 0, 2, 2 }, { 3, 1, 1, 3 } };	// Index, ACT, Kind, Highlight
			string[] titles = { "Welcome bonus", "Server maintenance", "Weekend event" };
			for (int i = 0; i < 3; i++)
			{
				var n = new stNotice();
				n.Index = rows[i, 0]; n.ACT = rows[i, 1]; n.Kind = rows[i, 2]; n.Highlight = rows[i, 3];
				n.TitleEN = titles[i]; n.TitleID = titles[i] + " (ID)";
				n.DescEN = "Notice " + n.Index; n.DescID = "Pemberitahuan " + n.Index;
				n.URLEN = n.URLID = web + (n.Kind == 2 ? "notice" + n.Index + ".html" : "notice" + n.Index + ".png");
				l.Add(n);
			}
			return l;
		}

		public static void ChannelList(Conn c)
		{
			c.Send(9000, w =>
			{
				PKMAKER.make_Int32(w, 4);
				for (int lv = 1; lv <= 4; lv++)
				{
					var ch = new stCHANNEL();
					ch.nCHNO = lv; ch.nCHLV = lv; ch.nENTRY_MIN = Channels.EntryMin(lv); ch.nENTRY_MAX = Channels.EntryMin(lv) * 1000;
					ch.nCURUSER = Channels.UsersIn(lv); ch.nMAXUSER = 500;
					ch.get(w);
				}
			});
		}
	}

	/// <summary>The common 9xxx requests, answered on the info socket and on a channel socket alike.</summary>
	public static class Common
	{
		public static void UserInfo(Conn c, User u) { c.Send(2009, w => u.Info_().get(w)); }

		static void Success(Conn c, int org) { c.Send(9020, w => PKMAKER.make_Int32(w, org)); }
		static void Error(Conn c, int org, string msg) { c.Send(9005, w => { PKMAKER.make_Int32(w, org); PKMAKER.make_String(w, msg); }); }

		public static bool Packet(Conn c, User me, int id, ByteBuffer[] b, bool inGame)
		{
			if (id == (int)ClientGamePacket.S_GIFTLIST_REQ)
				c.Send(9002, w => State.GiftsOf(me).get(w));
			else if (id == (int)ClientGamePacket.S_GIFTITEM_REQ)
			{
				long idx = PKMAKER.get_Int64(b);
				List<Gift> got = State.Gifts.Where(g => g.To == me.Id && (idx < 0 || g.Idx == idx)).ToList();
				foreach (Gift g in got)
				{
					if (g.ItemKind == (int)ITEM_KIND.ITEM_CASH) me.Cash += g.Value; else me.Money += g.Value;
					State.Gifts.Remove(g);
				}
				// No 2009 here: the client adds the gifts to its own money when the fly effect ends (GiftEffAni.EndAni).
				c.Send(9004, w => { PKMAKER.make_Int64(w, idx); PKMAKER.make_Int32(w, got.Count); foreach (Gift g in got) State.Gift_(g).get(w); });
			}
			else if (id == (int)ClientGamePacket.S_USEFORTUNECOOKIES_REQ)
			{
				if (me.Fortune <= 0) { Error(c, id, "No fortune cookies left today."); return true; }
				me.Fortune--;
				long gain = 1000 * State.Rnd.Next(1, 11);
				me.Money += gain;
				c.Send(9008, w => PKMAKER.make_Int64(w, gain));	// the client adds it and asks for its info on closing
			}
			else if (id == (int)ClientGamePacket.S_USEMINISLOT_REQ)
			{
				if (me.MiniSlot <= 0 || me.MiniSlotWait() > 0) { Error(c, id, "No mini slot spins left. Please wait."); return true; }
				me.MiniSlot--;
				me.MiniSlotAt = DateTime.Now.AddMinutes(10);
				// The reels spell the total: four digits, then the last reel's zeros (MiniSlotNum.End_End), e.g. 1 2 3 4 0 = 12340.
				int[] n = { State.Rnd.Next(1, 10), State.Rnd.Next(0, 10), State.Rnd.Next(0, 10), State.Rnd.Next(0, 10), 0 };
				long total = (n[0] * 1000L + n[1] * 100 + n[2] * 10 + n[3]) * 10;
				me.Money += total;
				c.Send(9010, w => { foreach (int x in n) PKMAKER.make_Int32(w, x); PKMAKER.make_Int64(w, total); });
				Console.WriteLine("info: mini slot " + string.Join(" ", n) + " total " + total);	// the client asks for its info on closing
			}
			else if (id == (int)ClientGamePacket.S_FRIENDLIST_REQ)
			{
				int status = PKMAKER.get_Byte(b);
				c.Send(9012, w =>
				{
					PKMAKER.make_Byte(w, status);
					var l = new SerializableList<stFriend>();
					long i = 1;
					foreach (var kv in me.Friends) if (kv.Value == status && State.Get(kv.Key) != null) l.Add(State.Get(kv.Key).Friend_(i++));
					l.get(w);
				});
			}
			else if (id == (int)ClientGamePacket.S_REQBEFRIEND)
			{
				User t = State.Get(PKMAKER.get_String(b));
				if (t != null && t != me && t.BlockFriend == 0)
				{
					// Bots accept at once; people get a pending request.
					if (t.IsBot == 1) State.Befriend(me, t);
					else if (!me.Friends.ContainsKey(t.Id)) { me.Friends[t.Id] = 0; t.Friends[me.Id] = 1; }
				}
				Success(c, id);
			}
			else if (id == (int)ClientGamePacket.S_FRIENDRESPONSE)
			{
				string fid = PKMAKER.get_String(b);
				int accept = PKMAKER.get_Byte(b);
				User t = State.Get(fid);
				string err = string.Empty;
				if (t == null || !me.Friends.TryGetValue(fid, out int st) || st != 1) err = "No such friend request.";
				else if (accept == 1) State.Befriend(me, t);
				else { me.Friends.Remove(fid); t.Friends.Remove(me.Id); }
				c.Send(9016, w => { PKMAKER.make_String(w, fid); PKMAKER.make_Byte(w, accept); PKMAKER.make_String(w, err); });
			}
			else if (id == (int)ClientGamePacket.S_DELETEFRIEND)
			{
				string fid = PKMAKER.get_String(b);
				me.Friends.Remove(fid);
				User t = State.Get(fid);
				if (t != null) t.Friends.Remove(me.Id);
				if (inGame) Success(c, id); else c.Send(9018, w => PKMAKER.make_String(w, fid));
			}
			else if (id == (int)ClientGamePacket.S_LIKESOMEONE)
			{
				User t = State.Get(PKMAKER.get_String(b));
				if (t != null) t.LikeCnt++;
				Success(c, id);
			}
			else if (id == (int)ClientGamePacket.S_MESSAGEBLOCKADD)
			{
				string tid = PKMAKER.get_String(b);
				if (State.Get(tid) == null) { Error(c, id, "No such user."); return true; }
				me.Blocked.Add(tid);
				Success(c, id);
			}
			else if (id == (int)ClientGamePacket.S_MESSAGEBLOCKDEL)
			{
				string tid = PKMAKER.get_String(b);
				me.Blocked.Remove(tid);
				c.Send(9032, w => PKMAKER.make_String(w, tid));
			}
			else if (id == (int)ClientGamePacket.S_MESSAGEBLOCKLIST_REQ)
			{
				c.Send(9024, w =>
				{
					var l = new SerializableList<stMessageBlockUser>();
					foreach (string bid in me.Blocked)
					{
						User t = State.Get(bid);
						if (t == null) continue;
						var s = new stMessageBlockUser();
						s.id = t.Id; s.facebookID = t.FbId; s.nick = t.Nick; s.sex = t.Sex; s.level = t.Lv; s.isBot = t.IsBot;
						l.Add(s);
					}
					l.get(w);
				});
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_SENDMESSAGE_REQ)
			{
				var nicks = new List<string>();
				SerializeUtil.setString(nicks, b);
				string text = PKMAKER.get_String(b);
				foreach (string n in nicks)
				{
					User t = State.ByNick(n);
					if (t == null || t.BlockMsg == 1 || t.Blocked.Contains(me.Id)) continue;
					State.Messages.Add(new Msg { Idx = State.NextIdx++, From = me.Id, To = t.Id, Text = text, Date = State.Now() });
				}
				Success(c, id);
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_DEL_SENDMESSAGE_REQ || id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_DEL_RECVMESSAGE_REQ)
			{
				bool sent = id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_DEL_SENDMESSAGE_REQ;
				long idx = PKMAKER.get_Int64(b);
				State.Messages.RemoveAll(m => m.Idx == idx && (sent ? m.From : m.To) == me.Id);
				c.Send(sent ? 9033 : 9034, w => PKMAKER.make_Int64(w, idx));
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_GET_SENDMESSAGE_REQ)
			{
				c.Send(9029, w =>
				{
					var l = new SerializableList<stMessage>();
					foreach (Msg m in State.Messages) if (m.From == me.Id) l.Add(State.Message_(m, false));
					l.get(w);
				});
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_GET_RECVMESSAGE_REQ)
				c.Send(9031, w => State.Inbox(me).get(w));
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_GETPROFILE_REQ)
			{
				User t = State.Get(PKMAKER.get_String(b)) ?? me;
				c.Send(9036, w =>
				{
					PKMAKER.make_String(w, t.Id); PKMAKER.make_String(w, t.FbId); PKMAKER.make_String(w, t.Nick);
					PKMAKER.make_Int32(w, t.Sex); PKMAKER.make_Int32(w, t.Lv); PKMAKER.make_Int64(w, t.Money); PKMAKER.make_Int64(w, t.Cash);
					PKMAKER.make_Int32(w, t.LikeCnt);
					var h = new stPlayHistory();
					h.gainChip = t.Gain; h.loseChip = t.Lose; h.playCntCS = t.PGame; h.winCntCS = t.PWin; h.loseCntCS = t.PLose;
					h.playCntBaduki = t.BGame; h.winCntBaduki = t.BWin; h.loseCntBaduki = t.BLose;
					h.bestJokboCS = t.BestP; h.bestJokboBaduki = t.BestB;
					h.get(w);
					t.Day.get(w);
					var acs = new SerializableList<stActivecon>();
					foreach (var a in t.Activecons)
						acs.Add(new stActivecon { activeconIndex = a.Key, remainSeconds = Math.Max(0, (int)(a.Value - DateTime.Now).TotalSeconds) });
					acs.get(w);
				});
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_SAVEOPTION_REQ)
			{
				string lang = PKMAKER.get_String(b);
				me.BlockInvite = PKMAKER.get_Byte(b); me.BlockFriend = PKMAKER.get_Byte(b); me.BlockMsg = PKMAKER.get_Byte(b);
				if (!string.IsNullOrEmpty(lang)) me.Lang = lang;
				Success(c, id);
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_GET_PURCHASE_HISTORY_REQ)
				c.Send(9043, w => { PKMAKER.make_Int32(w, me.Purchases.Count); foreach (var p in me.Purchases) p.get(w); });
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_BUY_STORE_NORMAL_REQ)
				BuyNormal(c, me, PKMAKER.get_Int32(b));
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_REQ_INTO_CHANNEL)
			{
				int chno = PKMAKER.get_Int32(b), lv = PKMAKER.get_Int32(b);
				if (me.Money < Channels.EntryMin(Math.Max(1, Math.Min(4, lv))))
					c.Send(9046, w => PKMAKER.make_String(w, "Not enough money for this channel."));
				else
					c.Send(9045, w => { PKMAKER.make_String(w, Program.Host); PKMAKER.make_Int32(w, InfoServer.ChannelPort(me)); PKMAKER.make_Int32(w, chno); });
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_INVITE_FRIEND)
			{
				string fb = PKMAKER.get_String(b);
				c.Send(9048, w => { PKMAKER.make_String(w, fb); PKMAKER.make_Int32(w, (int)QA_ACK.YES); });
			}
			else if (id == (int)CSBaccarat.INSIDEPROTOCOL.PTCL_REQFACEBOOKACCOUNT)
			{
				string fb = PKMAKER.get_String(b), token = PKMAKER.get_String(b);
				User owner = State.ByFb(fb);
				bool ok = owner == null || owner == me;
				if (ok) { me.FbId = fb; me.Token = token; }
				c.Send(9050, w => { PKMAKER.make_Int32(w, (int)(ok ? QA_ACK.YES : QA_ACK.NO)); PKMAKER.make_String(w, me.Nick); PKMAKER.make_Int64(w, me.Money); PKMAKER.make_Int64(w, me.Cash); });
			}
			else
				return false;
			return true;
		}

		// Shop items priced in in-game money (ShopDATA.json): the price is taken, the goods given.
		static void BuyNormal(Conn c, User me, int index)
		{
			Newtonsoft.Json.Linq.JObject item;
			string msg;
			if (!State.Shop.TryGetValue(index, out item)) msg = "No such item.";
			else
			{
				// Price_Kind / Goods_Kind in ShopDATA.json: 0 real money, 1 in-game money, 2 cash (candy); Goods_Kind 3 an activecon.
				long price = (long)item["Price_Value"];
				int priceKind = (int)item["Price_Kind"], goodsKind = (int)item["Goods_Kind"];
				if (priceKind == 0) msg = "This item is sold for real money only.";
				else if ((priceKind == 2 ? me.Cash : me.Money) < price) msg = "Not enough money.";
				else
				{
					if (priceKind == 2) me.Cash -= price; else me.Money -= price;
					long goods = (long)item["Goods_Value"];
					if (goodsKind == 2) me.Cash += goods; else if (goodsKind == 1) me.Money += goods;
					else if (goodsKind == 3)
					{	// an activecon (Goods_Index) for Goods_Value days, added to the days left of one owned
						int ac = (int)item["Goods_Index"];
						DateTime from = me.Activecons.Where(a => a.Key == ac).Select(a => a.Value).Append(DateTime.Now).Max();
						me.Activecons.RemoveAll(a => a.Key == ac);
						me.Activecons.Add(new KeyValuePair<int, DateTime>(ac, from.AddDays(goods)));
					}
					var p = new stGetPurchaseHistory();
					p.strRegData = State.Now(); p.iShopItemIndex = index; p.iPriceMonetary = (int)item["Price_Monetary"]; p.iPrice = price; p.iPgKind = -1;	// -1: bought in the game, no payment provider
					me.Purchases.Add(p);
					msg = "Purchase complete.";
				}
			}
			c.Send(2044, w => { PKMAKER.make_Int64(w, index); PKMAKER.make_String(w, msg); PKMAKER.make_Int64(w, me.Money); PKMAKER.make_Int64(w, me.Cash); });
			UserInfo(c, me);
		}
	}
}
