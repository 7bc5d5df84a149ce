// Stand-in for the game's login server: 1001 on accept, ID/password login (1003 naming the info server on
// 127.0.0.1, or 1004), guest sign-up (1017 / 1016) and Facebook sign-up (1019 / 1020).
using System;

namespace GameServer
{
	public class LoginServer : Session
	{
		public override void Accept() { C.Send(1001); }

		public override void Packet(int id, ByteBuffer[] b)
		{
			if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_LOGINCONNECTREQUEST)
			{
				string szID = PKMAKER.get_String(b), szPWD = PKMAKER.get_String(b);
				PKMAKER.get_Int32(b); int ver = PKMAKER.get_Int32(b); PKMAKER.get_Byte(b);
				int kind = PKMAKER.get_Byte(b);
				User u = kind == (int)LOGIN_KIND.FACEBOOK ? State.ByFb(szID) : State.Get(szID);
				if (ver < Program.MinVersion)
					C.Send(1011, w => PKMAKER.make_String(w, "A new version of the game is out. Please update."));
				else if (string.IsNullOrEmpty(szID))
					Error(szID, "Please enter your ID.", 0);
				else if (u == null && kind == (int)LOGIN_KIND.FACEBOOK)
					Error(szID, "This Facebook account is not registered.", -1);
				else if (u == null || u.IsBot == 1 || (kind != (int)LOGIN_KIND.FACEBOOK && u.Pwd != szPWD))
					Error(szID, "The ID or password is not correct.", -2);
				else
				{
					C.Send(1021, w => PKMAKER.make_Byte(w, 1));	// openThirdPG: the web payment providers are open
					C.Send(1003, w =>
					{
						PKMAKER.make_String(w, u.Id); PKMAKER.make_String(w, u.Pwd); PKMAKER.make_String(w, "cert-" + u.Id);
						PKMAKER.make_String(w, Program.Host); PKMAKER.make_Int32(w, Program.InfoPort); PKMAKER.make_Byte(w, Program.LoginChannel);
					});
				}
			}
			else if (id == 1015)	// S_LOGIN_SIGNUPFORGUEST
			{
				int os = PKMAKER.get_Byte(b);
				PKMAKER.get_String(b);
				int sex = PKMAKER.get_Byte(b);
				string nick = PKMAKER.get_String(b);
				if (string.IsNullOrEmpty(nick)) nick = "Guest" + State.NextGuest;
				if (State.ByNick(nick) != null)
				{
					C.Send(1016, w => PKMAKER.make_String(w, "The nickname " + nick + " is already taken."));
					return;
				}
				string gid = "guest" + State.NextGuest++;
				while (State.Get(gid) != null) gid = "guest" + State.NextGuest++;
				User u = State.Add(gid, "pw" + State.Rnd.Next(100000, 999999), nick);
				u.Sex = sex == (int)Gender.Famale ? (int)Gender.Famale : (int)Gender.Male; u.OsType = os;
				C.Send(1017, w => { PKMAKER.make_String(w, u.Id); PKMAKER.make_String(w, u.Pwd); PKMAKER.make_String(w, u.Nick); });
			}
			else if (id == 1018)	// S_SIGNUPFORFACEBOOK
			{
				string fb = PKMAKER.get_String(b), name = PKMAKER.get_String(b), token = PKMAKER.get_String(b);
				PKMAKER.get_String(b);
				int sex = PKMAKER.get_Byte(b);
				string lang = PKMAKER.get_String(b);
				if (State.ByFb(fb) != null)
				{
					// Already signed up: -3 moves the client on to the normal login request.
					C.Send(1020, w => PKMAKER.make_Int32(w, -3));
					return;
				}
				// No nickname yet, so the info server asks for one (2033) at the first login.
				User u = State.Add(fb, token, string.Empty);
				u.FbId = fb; u.Token = token; u.Sex = sex == (int)Gender.Famale ? (int)Gender.Famale : (int)Gender.Male;
				if (!string.IsNullOrEmpty(lang)) u.Lang = lang;
				C.Send(1019);
			}
			else if (id == (int)PROTOCOL.SENDTYPE.PK_T_INFO_LOGINDISCONNECTED)
				C.Close();
		}

		void Error(string id, string msg, int code)
		{
			C.Send(1004, w => { PKMAKER.make_String(w, id ?? string.Empty); PKMAKER.make_String(w, msg); PKMAKER.make_Int32(w, code); });
		}
	}
}
