// Stand-in for the game servers' operator tool: lines typed on the server's standard input send the
// admin packets that every client handler table takes, 4001 (admin notice) and 4002 (admin disconnect).
//   admin <text>        4001 {type 1, text} to every connected player (info and channel sockets)
//   kick <id> <text>    4002 {id, text} to that player's sockets, which are then closed
//   deal <id> golf      that player's next Baduki deal is A-2-3-4 of four suits (a made Golf, to reach the jackpot)
//   special <id>        that player's next Capsa deal is a dragon, A to K (special hand, C_Special_Popup)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GameServer
{
	public static class Operator
	{
		public static void Run()
		{
			var t = new Thread(() =>
			{
				string line;
				while ((line = Console.In.ReadLine()) != null)
				{
					string[] p = line.Trim().Split(new[] { ' ' }, 2);
					if (p[0] == "admin" && p.Length == 2)
						lock (State.Lock) foreach (Conn c in Players(null)) c.Send(4001, w => { PKMAKER.make_Byte(w, 1); PKMAKER.make_String(w, p[1]); });
					else if (p[0] == "kick" && p.Length == 2)
					{
						string[] q = p[1].Split(new[] { ' ' }, 2);
						string msg = q.Length > 1 ? q[1] : "You were disconnected by the operator.";
						lock (State.Lock)
							foreach (Conn c in Players(q[0]))
							{
								c.Send(4002, w => { PKMAKER.make_String(w, q[0]); PKMAKER.make_String(w, msg); });
								c.Close();
							}
					}
					else if (p[0] == "special" && p.Length == 2)
					{
						lock (State.Lock) CapsaTable.Rigged.Add(p[1].Trim());
						Console.WriteLine("operator: " + p[1].Trim() + "'s next Capsa hand is a dragon");
					}
					else if (p[0] == "deal" && p.Length == 2 && p[1].EndsWith(" golf"))
					{
						string id = p[1].Substring(0, p[1].Length - 5).Trim();
						lock (State.Lock) BadukiTable.Rigged[id] = new List<int[]> { new[] { 1, 1 }, new[] { 2, 2 }, new[] { 3, 3 }, new[] { 4, 4 } };
						Console.WriteLine("operator: " + id + "'s next Baduki hand is golf");
					}
					else if (p[0].Length > 0) Console.WriteLine("operator: admin <text> | kick <id> <text> | deal <id> golf | special <id>");
				}
			}) { IsBackground = true };
			t.Start();
		}

		// The open info and channel connections of one player (id) or of everyone (null).
		static List<Conn> Players(string id)
		{
			var list = State.Users.Values.Where(u => u.Info != null && u.Info.Open && (id == null || u.Id == id)).Select(u => u.Info).ToList();
			var channel = Channels.Lobby.Concat(Channels.Rooms.Values.SelectMany(r => r.Seats).Where(s => !s.Bot).Select(s => s.S));
			foreach (ChannelServer s in channel.ToList())
				if (s.C.Open && s.Me != null && (id == null || s.Me.Id == id) && !list.Contains(s.C)) list.Add(s.C);
			return list;
		}
	}
}
