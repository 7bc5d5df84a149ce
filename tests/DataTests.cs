// The data files that ship with the main code (src/Resources text assets, src/Data tables) read
// through the project's own loaders into their tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using UnityEngine;
using Xunit;

public class DataTests
{
	/// <summary>
	/// CallerFilePath makes the compiler fill in this source file's own path, so the folder
	/// resolves to src/Data beside the tests folder wherever the tests run; callers never pass the
	/// argument.
	/// </summary>
	static string DataDir([System.Runtime.CompilerServices.CallerFilePath] string here = "")
	{
		return Path.Combine(Path.GetDirectoryName(here), "..", "src", "Data");
	}

	[Fact]
	public void XmlTableDataMgrReadsUpdateFileAndBundleList()
	{
		string data = DataDir();
		XmlTableDataMgr._Inst.LoadUpdateFile(File.ReadAllText(Path.Combine(data, "UpdateFile.xml")));
		Assert.Equal("1.0.0", XmlTableDataMgr._Inst.m_UpdateFileInfo.m_strVersion);

		XmlTableDataMgr._Inst.DestroyData();
		XmlTableDataMgr._Inst.LoadXml(eBundleSceneType.CommonInfo, File.ReadAllText(Path.Combine(data, "TableData", "CommonInfo.xml")));
		Assert.Equal(4, XmlTableDataMgr._Inst.GetXmlTableInfoMaxCount(eBundleSceneType.CommonInfo));
		List<string> names = new List<string>();
		foreach (CXmlTableInfo info in XmlTableDataMgr._Inst.GetXmlTableInfoList(eBundleSceneType.CommonInfo, eBundleFolderType.UI))
			names.Add(info.m_strFileName);
		Assert.Equal(new[] { "Popup_Shop", "Pendu_ActiveCon", "Capsa_ActiveCon", "Emoticon" }, names);
	}

	[Fact]
	public void JsonTablesLoadAndClientTextGivesEnglishAndIndonesian()
	{
		// The loaders of AssetBundleManager.LoadingJsonFile, in the order of LoadJsonFile.
		string[] loaders = { "LoadLanguageJson", "LoadLocalJson", "LoadClientTextJson", "LoadItemKindJson", "LoadPGJson",
			"LoadShopJson", "LoadMonetaryJson", "LoadRoomNameJson", "LoadEmoticonJson", "LoadInviteRewardJson", "LoadBasicJson" };
		AssetBundleManager abm = AssetBundleManager.Instance;
		// The loop below pairs loaders[i] with LoadJsonFile[i] by position, so both lists must
		// have the same length and the same order.
		Assert.Equal(loaders.Length, abm.LoadJsonFile.Length);

		for (int i = 0; i < loaders.Length; i++)
		{
			string name = abm.LoadJsonFile[i];
			string file = Path.Combine(DataDir(), "json", name);
			// Each shipped table's MD5, as lowercase hex, must equal the text of its .md5 file
			// exactly; a trailing newline in that file would fail the check.
			Assert.Equal(Convert.ToHexString(MD5.HashData(File.ReadAllBytes(file))).ToLowerInvariant(), File.ReadAllText(file + ".md5"));

			// The loader reads the copy that CheckJsonMD5/LoadJson cache beside the player.
			string cache = abm.pathForDocumentsFile(name);
			// The cached copy is set aside first; null means none existed, so the finally block
			// deletes the written copy instead of restoring one.
			string old = File.Exists(cache) ? File.ReadAllText(cache) : null;
			abm.writeStringToFile(File.ReadAllText(file), name);
			try
			{
				MethodInfo loader = typeof(AssetBundleManager).GetMethod(loaders[i], BindingFlags.NonPublic | BindingFlags.Instance);
				// The loaders are private instance coroutines; a false first MoveNext means the
				// body ran to its end without yielding.
				IEnumerator run = (IEnumerator)loader.Invoke(abm, new object[] { name });
				Assert.False(run.MoveNext(), name + " did not load at once");
			}
			finally
			{
				if (old != null) File.WriteAllText(cache, old);
				else File.Delete(cache);
			}
		}

		Assert.Equal("10000", abm.json_Basic["6"].Value);
		Assert.Equal("5000", abm.json_Basic["10"].Value);
		Assert.Equal(1, abm.json_language["En"].Index);
		Assert.Equal("Lucky Table", abm.json_roomname["1"].Name_EN);
		Assert.Equal(1, abm.json_itemkind["3"].LINK);
		Assert.Equal("ac_1002", abm.json_activecon["1002"].BTN);

		// The language is saved and restored in finally, so later tests keep the language they
		// started with.
		string lang = gPTBuffer.stMyInfo.szLANG;
		try
		{
			gPTBuffer.stMyInfo.szLANG = "En";
			Assert.Equal("The connection was lost. Connect again?", abm.LanguageConvert("2210"));
			gPTBuffer.stMyInfo.szLANG = "Id";
			Assert.Equal("Koneksi terputus. Sambungkan lagi?", abm.LanguageConvert("2210"));
		}
		finally
		{
			gPTBuffer.stMyInfo.szLANG = lang;
		}
	}

	// The loading screen's tables (LoadingJson): one that changed on the server since the last loading (its md5
	// differs) is downloaded again, and it is read, and the loading ends, only once it has come.
	[Fact]
	public void ATableChangedOnTheServerIsReadOnlyOnceDownloaded()
	{
		// The "N" format gives 32 hex digits with no hyphens, so each run gets its own folder.
		string web = Path.Combine(Path.GetTempPath(), "tables-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(web);
		try
		{
			using Loopback server = TestKit.MainHome();   // the start's scenes, the last loading's tables saved
			AssetBundleManager abm = AssetBundleManager.Instance;
			foreach (string name in abm.LoadJsonFile)
			{
				string file = Path.Combine(DataDir(), "json", name);
				File.Copy(file, Path.Combine(web, name));
				File.Copy(file + ".md5", Path.Combine(web, name + ".md5"));
				// Each saved .md5 matches the shipped table's, so only a table whose server md5
				// differs should be fetched again.
				abm.writeStringToFile(File.ReadAllText(file + ".md5"), name + ".md5");
			}
			// Every quoted "10000" becomes "12000". The md5 is taken from the UTF-8 bytes, which
			// match what WriteAllText writes (UTF-8, no BOM).
			string basic = File.ReadAllText(Path.Combine(web, "BasicDATA.json")).Replace("\"10000\"", "\"12000\"");
			File.WriteAllText(Path.Combine(web, "BasicDATA.json"), basic);
			File.WriteAllText(Path.Combine(web, "BasicDATA.json.md5"), Convert.ToHexString(MD5.HashData(System.Text.Encoding.UTF8.GetBytes(basic))).ToLowerInvariant());
			// The url file's content is the folder URL with a trailing slash, so table names can
			// be appended to it.
			File.WriteAllText(Path.Combine(web, "url"), "file://" + web + "/");   // the json url's answer: the tables' folder
			foreach (string url in new[] { "download_json_url_live", "download_json_url_test" })
				typeof(AssetBundleManager).GetField(url, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(abm, "file://" + Path.Combine(web, "url"));
			LoginManager.Instance = Start.Scene["Login_Scene"].GetComponentInChildren<LoginManager>(true);
			gPTBuffer.bAssetLoading = false;

			abm.LoadingJson();
			// Polls at most 500 times, each with 5 ms of sleep and a 0.02 s step: about 2.5 s of
			// real time and 10 s of game time before the assert fails.
			for (int n = 0; n < 500 && !gPTBuffer.bAssetLoading; n++) { System.Threading.Thread.Sleep(5); TestKit.Step(0.02f); }
			Assert.True(gPTBuffer.bAssetLoading);
			Assert.Equal("12000", abm.json_Basic["6"].Value);
			Assert.Equal(basic, File.ReadAllText(abm.pathForDocumentsFile("BasicDATA.json")));

			// A table that the server lacks is asked for again only after a wait, not at once in a loop.
			IEnumerator md5 = abm.CheckJsonMD5("file://" + Path.Combine(web, "missing") + "/");
			// The first step yields the WWW request for the missing table. The loop below waits
			// until it has finished, so the next step sees its result.
			Assert.True(md5.MoveNext());
			WWW asked = Assert.IsType<WWW>(md5.Current);
			while (!asked.isDone) System.Threading.Thread.Sleep(1);
			Assert.True(md5.MoveNext());
			// The retry yields a WaitForSeconds rather than a new request.
			Assert.IsType<WaitForSeconds>(md5.Current);
		}
		finally
		{
			// Runs even when an assert fails, so the changed tables and fields do not carry into
			// the next test.
			Engine.Reset();                                 // the next test's tables start afresh
			Directory.Delete(web, true);
		}
	}

	[Fact]
	public void TextAssetsLoadInEnumOrder()
	{
		// Clearing bInit makes the next get reload the text asset. The count check then proves it
		// has one entry for each enum value up to T_MAX.
		GTEXT.bInit = false;
		Assert.Equal("Notice", GTEXT.get(GTEXTIDX.T_NOTICE));
		Assert.Equal((int)GTEXTIDX.T_MAX, GTEXT.ltext.Count);

		LTEXTUI.bInit = false;
		Assert.Equal("OK", LTEXTUI.get(LTEXTUIIDX.B_T_OK));
		Assert.Equal((int)LTEXTUIIDX.T_MAX, LTEXTUI.ltext.Count);

		LTEXTMSG.bInit = false;
		Assert.Equal("The store is not ready yet.", LTEXTMSG.get(LTEXTMSGIDX.IAP_NOT_READY_IAP));
		Assert.Equal((int)LTEXTMSGIDX.T_MAX, LTEXTMSG.ltext.Count);

		CSlangFilter filter = new GameObject("SlangFilter").AddComponent<CSlangFilter>();
		Assert.True(filter.addSlangFile("Slang"));
		// "idiot" has five letters, so it becomes five O's, while the space and "!" around it are
		// kept.
		Assert.Equal("you OOOOO!", filter.filterSlang("you idiot!"));
	}
}
