// The options' language: OptionManager.LanguageRightBtn / LanguageLeftBtn switch between Indonesian and English,
// ClickSaveButton makes GameSceneManager.LanguageConvert give the other language's text, and the next start
// (GameSceneManager.Start reading the saved settings again) keeps it. A volume slid and not saved goes back when
// Escape closes the options.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static TestKit;

public class OptionsTests
{
	[Fact]
	public void LanguageSwitchedInOptionsChangesConvertedTextAndComesBackAtNextStart()
	{
		const string english = "The connection was lost. Connect again?", indonesian = "Koneksi terputus. Sambungkan lagi?";
		string oldDir = Engine.DataDir, dir = Path.Combine(Path.GetTempPath(), "optest-" + Guid.NewGuid().ToString("N"));
		string oldIP = gPTBuffer.Info_serverIP, oldLang = gPTBuffer.stMyInfo.szLANG;
		int oldPort = gPTBuffer.Info_serverPort;
		Engine.DataDir = dir;
		try
		{
			LoadTables();
			Config.setString(CONFIGIDX.LANGUAGE, "Id");              // as the user info reply leaves it
			Host.PointAtThisMachine();
			gPTBuffer.Info_serverIP = "127.0.0.1";
			gPTBuffer.Info_serverPort = 1;                           // no server: S_SAVEOPTION's connect is refused
			Start.RegisterScenes();
			Engine.LoadScene("Logo");
			Step(0.1f);
			Assert.Equal(indonesian, GameSceneManager.Instance.LanguageConvert(2210));

			// The options popup on the main home, loaded from the saved settings.
			Start.Scene["MainHome_Scene"].SetActive(true);
			var channels = new List<stCHANNEL>();
			for (int lv = 1; lv <= 4; lv++) channels.Add(new stCHANNEL { nCHNO = lv, nCHLV = lv });
			MainHomeChannelInfo.Instance.UpdateServerInfo(channels);   // the four channel buttons of the info server's list
			Step(0.5f);
			MainHomePopupManager.Instance.ClickOptionPopup();
			Step(0.3f);
			OptionManager opt = OptionManager.Instance;
			Assert.Equal("Bahasa Indonesia", opt.L_Language.text);
			opt.LanguageRightBtn();
			Assert.Equal("Bahasa Inggris", opt.L_Language.text);
			opt.LanguageLeftBtn();
			opt.LanguageLeftBtn();
			Assert.Equal("Bahasa Inggris", opt.L_Language.text);
			Assert.Equal(indonesian, GameSceneManager.Instance.LanguageConvert(2210));   // not before saving

			// A volume slid and not saved goes back to the saved one when Escape closes the options.
			float saved = Config.getFloat(CONFIGIDX.OPTION_VOLUME);
			opt.SoundSlider(saved / 2);
			Assert.True(opt.CheckShowPopup());                       // what Escape asks of the open options
			Assert.All(SOUND.Instance.GetComponents<AudioSource>(), a => Assert.Equal(saved, a.volume));

			opt.ClickSaveButton();
			Assert.Equal(english, GameSceneManager.Instance.LanguageConvert(2210));

			// The next start: the settings read again from the data folder, and the start's own read of the language.
			gPTBuffer.stMyInfo.szLANG = "Id";
			Engine.DataDir = Path.Combine(dir, ".");                 // same folder, new path: PlayerPrefs reads its file again
			Engine.LoadScene("Logo");
			Step(0.1f);
			Assert.Equal(english, GameSceneManager.Instance.LanguageConvert(2210));
		}
		finally
		{
			Engine.DataDir = oldDir;
			gPTBuffer.Info_serverIP = oldIP;
			gPTBuffer.Info_serverPort = oldPort;
			gPTBuffer.stMyInfo.szLANG = oldLang;
			try { Directory.Delete(dir, true); } catch (IOException) { }
		}
	}
}
