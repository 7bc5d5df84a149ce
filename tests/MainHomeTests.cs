// The main home: MainHomeSocketProcess.Baduki() / Capsasusun() ask for the other game (2048's request) and its reply
// switches the game that the main home shows; Escape with no popup open (the shop closed by its button) asks to
// quit, and the admin notice (4001) shows its text.
using UnityEngine;
using Xunit;
using static TestKit;

public class MainHomeTests
{
	[Fact]
	public void GameCodeReplySwitchesTheGameThatTheMainHomeShows()
	{
		gPTBuffer.GAMECODE = gPTBuffer.GAME_TYPE.BADUKI;
		using (Loopback server = MainHome())
		{
			GameSceneManager gsm = GameSceneManager.Instance;
			MainHomeSocketProcess.Instance.Baduki();         // the game shown already: nothing asked
			MainHomeSocketProcess.Instance.Capsasusun();
			Assert.Equal("P0", PKMAKER.get_String(server.Next((int)PROTOCOL.SENDTYPE.PK_T_INFO_CHANGE_GAMECODE_REQUEST)));

			Receive(2048, w => PKMAKER.make_String(w, "P0"));
			Step(1.5f);
			Assert.Equal(gPTBuffer.GAME_TYPE.CAPSASUSUN, gPTBuffer.GAMECODE);
			Assert.Equal("mh_logo_capsa", gsm.m_StartBtn_Logo.spriteName);
			Assert.Same(gsm.m_CapsaCha, gsm.m_Cha.mainTexture);

			MainHomeSocketProcess.Instance.Baduki();
			Assert.Equal("B0", PKMAKER.get_String(server.Next((int)PROTOCOL.SENDTYPE.PK_T_INFO_CHANGE_GAMECODE_REQUEST)));
			Receive(2048, w => PKMAKER.make_String(w, "B0"));
			Step(1.5f);
			Assert.Equal(gPTBuffer.GAME_TYPE.BADUKI, gPTBuffer.GAMECODE);
			Assert.Equal("mh_logo_pendu", gsm.m_StartBtn_Logo.spriteName);
			Assert.Same(gsm.m_PokerCha, gsm.m_Cha.mainTexture);
		}
	}

	[Fact]
	public void EscapeWithNoPopupAsksToQuitAndTheAdminNoticeShowsItsText()
	{
		using (Loopback server = MainHome())
		{
			Common_Popup popup = Common_Popup.Instance;
			MainHomePopupManager.Instance.ClickShopPopup();
			Step(0.5f);
			ShopManager.Instance.CloseAniStart();              // its close clip ends by putting the shop away
			Step(0.5f);
			Assert.False(ShopManager.Instance.Shop_Blind.gameObject.activeSelf);
			Assert.False(popup.S_Edge.activeSelf);
			Engine.PressKey(KeyCode.Escape);
			Step(0.1f);
			Assert.True(popup.S_Edge.activeSelf);
			Assert.True(popup.TwoBtn_Obj.activeSelf);            // the quit prompt's yes and no
			Assert.Equal(GameSceneManager.Instance.LanguageConvert(2603), popup.L_Msg.text);

			Engine.PressKey(KeyCode.Escape);                   // a popup open: Escape closes it
			Step(0.1f);
			Assert.False(popup.S_Edge.activeSelf);

			Receive(4001, w => { PKMAKER.make_Byte(w, 0); PKMAKER.make_String(w, "Server check at 10:00"); });
			Step(0.1f);
			Assert.True(popup.S_Edge.activeSelf);
			Assert.True(popup.OneBtn_Obj.activeSelf);
			Assert.Equal("Server check at 10:00", popup.L_Msg.text);
		}
	}
}
