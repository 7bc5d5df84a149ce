// The main home's mini games. The mini slot: letting go of the lever asks for a spin (9009), the reply (9010) stops the
// reels on its digits and the light adds its total to the money. The fortune cookie: picking a cookie asks for it
// (9007), the reply (9008) shows its message with the chips won and the light adds them. The art's clip events are
// called by name, as the README's input lines press them.
using UnityEngine;
using Xunit;
using static TestKit;

public class MiniGameTests
{
	[Fact]
	public void SlotReplyStopsTheReelsOnItsDigitsAndAddsTheTotal()
	{
		using (Loopback server = MainHome())
		{
			gPTBuffer.stMyInfo.nMONEY = 1000;
			MiniSlotManager slot = MiniSlotManager.Instance;
			slot.BgAniStart();
			slot.MiniSlot_Touch(false);
			server.Next((int)ClientGamePacket.S_USEMINISLOT_REQ);
			Receive(9010, w => { foreach (int d in new[] { 1, 2, 5, 7, 0 }) PKMAKER.make_Int32(w, d); PKMAKER.make_Int64(w, 125700); });
			Step(0.1f);

			var shown = new string[5];
			for (int i = 0; i < 5; i++)
			{
				MiniSlotNum reel = slot.Slot_Num[i].GetComponent<MiniSlotNum>();
				reel.Start_End();
				for (int spin = 0; spin < 25; spin++) reel.Move_End();
				reel.End_End();
				shown[i] = slot.Slot_Num[i].GetComponent<UISprite>().spriteName;
			}
			Assert.Equal(new[] { "mh_mini_num_1", "mh_mini_num_2", "mh_mini_num_5", "mh_mini_num_7", "mh_mini_num_00" }, shown);   // six digits: "00"

			slot.LightMoveStart();
			Step(0.5f);
			Assert.Equal(126700, gPTBuffer.stMyInfo.nMONEY);
		}
	}

	[Fact]
	public void CookieReplyShowsItsMessageAndAddsTheChips()
	{
		using (Loopback server = MainHome())
		{
			gPTBuffer.stMyInfo.nMONEY = 1000;
			FortuneManager cookie = FortuneManager.Instance;
			cookie.BgAniStart();
			cookie.CookieOpen();
			Step(0.5f);
			cookie.SelectCookie(2);
			server.Next((int)ClientGamePacket.S_USEFORTUNECOOKIES_REQ);
			Receive(9008, w => PKMAKER.make_Int64(w, 30000));
			Step(0.1f);

			cookie.ShowChip();
			string won = Function.GetMoney(30000, false, false);
			Assert.Equal(string.Format(GameSceneManager.Instance.LanguageConvert(1703), won), cookie.L_Scroll_Text.text);
			Assert.Equal(won, cookie.L_Winning_Text.text);

			cookie.LightMoveStart();
			Step(0.5f);
			Assert.Equal(31000, gPTBuffer.stMyInfo.nMONEY);
		}
	}
}
