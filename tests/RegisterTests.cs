// The sign-up and find-password field checks on the login screen: PANRegister.InfoCheck (called by name, as the README's
// "call" line does) and PANEL_FindPassword.OnSend pass ASCII letters and digits (and the e-mail's symbols) by their
// character codes and turn away short, long and other fields.
using System.Reflection;
using UnityEngine;
using Xunit;

public class RegisterTests
{
	[Fact]
	public void RegisterAndFindPasswordPassGoodFieldsAndTurnAwayBadOnes()
	{
		using (TestKit.MainHome())                             // the start's scene, with the login screen's panels
		{
			GameObject login = Start.Scene["Login_Scene"];
			PANRegister register = login.GetComponentInChildren<PANRegister>(true);
			MethodInfo check = typeof(PANRegister).GetMethod("InfoCheck", BindingFlags.NonPublic | BindingFlags.Instance);
			bool Check(PANRegister.INFOCHECK kind, string value) => (bool)check.Invoke(register, new object[] { kind, value });
			Assert.True(Check(PANRegister.INFOCHECK.ID, "Tester7"));
			Assert.False(Check(PANRegister.INFOCHECK.ID, "abc"));                 // under 4
			Assert.False(Check(PANRegister.INFOCHECK.ID, "tester_7"));
			Assert.True(Check(PANRegister.INFOCHECK.PWD, "pw1234"));
			Assert.False(Check(PANRegister.INFOCHECK.PWD, "pässwort1"));
			Assert.False(Check(PANRegister.INFOCHECK.PWD, "thirteenchars"));      // over 12
			Assert.True(Check(PANRegister.INFOCHECK.EMAIL, "amy.lee@mail.com"));
			Assert.False(Check(PANRegister.INFOCHECK.EMAIL, "amy@mail"));         // no dot
			Assert.False(Check(PANRegister.INFOCHECK.EMAIL, "amy lee@mail.com"));
			Assert.True(Check(PANRegister.INFOCHECK.PHONE, "08123456789"));
			Assert.False(Check(PANRegister.INFOCHECK.PHONE, "0812-3456"));

			// Find-password: a bad field shows its message box; good ones show none.
			PANEL_FindPassword find = login.GetComponentInChildren<PANEL_FindPassword>(true);
			PANMsgBox box = PANMsgBox.Instance;
			string Sent(string id, string mail)
			{
				box.lstr.Clear();
				find._InputID.value = id;
				find._InputMail.value = mail;
				find.OnSend();
				return box.lstr.Count > 0 ? box.lstr[0] : null;
			}
			Assert.Null(Sent("Tester7", "amy.lee@mail.com"));
			Assert.Equal(LTEXTMSG.get(LTEXTMSGIDX.ERR_INPUT_ID), Sent("abc12", "amy.lee@mail.com"));   // under 6
			Assert.Equal(LTEXTMSG.get(LTEXTMSGIDX.ERR_INPUT_ID), Sent("téster7", "amy.lee@mail.com"));
			Assert.Equal(LTEXTMSG.get(LTEXTMSGIDX.ERR_INPUT_EMAIL), Sent("Tester7", "amy@@mail.com"));
		}
	}
}
