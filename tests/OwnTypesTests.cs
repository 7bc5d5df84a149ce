// The project's own helpers that the first commit missed: AniTickMgr's timed call and animations,
// Config's saved settings under CONFIGIDX, and gPTBuffer's money text read back.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

public class AlarmReceiver : MonoBehaviour
{
	public List<int> calls = new List<int>();
	public void AlramEvent(int nID) { calls.Add(nID); }
}

public class OwnTypesTests
{
	[Fact]
	public void TimeCallBackCallsOnceAfterItsTimeAndNotBefore()
	{
		GameObject go = new GameObject("alarm");
		AlarmReceiver receiver = go.AddComponent<AlarmReceiver>();
		Engine.Step(0.1f);

		AniTickMgr.Instance.UTIL_TimeCallBack(go, "AlramEvent", 9009, 3.0f);
		Engine.Step(1.0f);
		Engine.Step(1.0f);
		Engine.Step(0.9f);
		Assert.Empty(receiver.calls);

		Engine.Step(0.2f);
		Assert.Equal(new[] { 9009 }, receiver.calls);

		Engine.Step(1.0f);
		Engine.Step(5.0f);
		Assert.Equal(new[] { 9009 }, receiver.calls);
		UnityEngine.Object.Destroy(go);
	}

	// A balance above the int range, as GetMoneyString writes it, reads back.
	[Fact]
	public void MoneyTextReadsBackAboveTwoBillion()
	{
		Assert.Equal("3,000,000,000", gPTBuffer.GetMoneyString(3000000000));
		long money = gPTBuffer.GetMoneyInt("3,000,000,000");
		Assert.Equal(3000000000L, money);
	}

	[Fact]
	public void WallScreenFadesUpAndTimedObjectIsHidden()
	{
		// The dialogs' wall: alpha 0 to 0.7 over 60 frames (1 s at 60 frames a second).
		GameObject wall = new GameObject("wall");
		UISprite spr = wall.AddComponent<UISprite>();
		spr.alpha = 0f;
		AniTickMgr.Instance.AddAniObject(wall, false);
		AniTickMgr.Instance.SetAniBlend(wall, spr, 60, 0f, 0.7f);
		AniTickMgr.Instance.EnableActiveMode(wall, true, AniTickMgr.Instance.aniAutoDel);
		Engine.Step(0.5f);
		Assert.InRange(spr.alpha, 0.3f, 0.4f);
		Engine.Step(0.6f);
		Assert.Equal(0.7f, spr.alpha, 3);

		// A money digit: rises 20 in 10 frames, stays, and is hidden after 1.2 s.
		GameObject digit = new GameObject("digit");
		digit.transform.localPosition = new Vector3(5f, 0f, 0f);
		AniTickMgr.Instance.AddAniObject(digit, false);
		AniTickMgr.Instance.SetAniMoveSeek(digit, 10, 0f, 20f, AniTickMgr.Instance.aniEx_OneTurn);
		AniTickMgr.Instance.EnableActiveTimerMode(digit, true, AniTickMgr.Instance.aniAutoDel, 1.2f);
		Engine.Step(0.5f);
		Assert.Equal(20f, digit.transform.localPosition.y, 3);
		Assert.Equal(5f, digit.transform.localPosition.x, 3);
		Engine.Step(0.5f);
		Assert.True(digit.activeSelf);
		Engine.Step(0.3f);
		Assert.False(digit.activeSelf);
		UnityEngine.Object.Destroy(wall);
		UnityEngine.Object.Destroy(digit);
	}

	[Fact]
	public void ConfigValueComesBackAfterRestart()
	{
		string oldNick = Config.getString(CONFIGIDX.NICKNAME);
		int oldBlock = Config.getInt(CONFIGIDX.BLOCK_ALLMSG);
		string nick = "nick" + Guid.NewGuid().ToString("N").Substring(0, 8);
		try
		{
			Config.setString(CONFIGIDX.NICKNAME, nick);
			Config.setInt(CONFIGIDX.BLOCK_ALLMSG, oldBlock + 7);

			// A restart: fresh copies of the engine and the game, with none of this run's memory,
			// reading the same data folder.
			AssemblyLoadContext fresh = new FreshRun();
			try
			{
				Assembly engine = fresh.LoadFromAssemblyName(new AssemblyName("UnityEngine"));
				Assembly game = fresh.LoadFromAssemblyName(new AssemblyName("Game"));
				Assert.NotSame(typeof(Config).Assembly, game);
				Assert.NotSame(typeof(Engine).Assembly, engine);
				engine.GetType("UnityEngine.Engine").GetProperty("DataDir").SetValue(null, Engine.DataDir);

				Type config = game.GetType("Config");
				Type idx = game.GetType("CONFIGIDX");
				Assert.Equal(nick, config.GetMethod("getString").Invoke(null, new[] { Enum.Parse(idx, "NICKNAME") }));
				Assert.Equal(oldBlock + 7, config.GetMethod("getInt").Invoke(null, new[] { Enum.Parse(idx, "BLOCK_ALLMSG") }));
			}
			finally { fresh.Unload(); }
		}
		finally
		{
			Config.setString(CONFIGIDX.NICKNAME, oldNick);
			Config.setInt(CONFIGIDX.BLOCK_ALLMSG, oldBlock);
		}
	}

	class FreshRun : AssemblyLoadContext
	{
		public FreshRun() : base("restart", true) { }
		protected override Assembly Load(AssemblyName name)
		{
			if (name.Name == "Game")
				return LoadFromAssemblyPath(typeof(Config).Assembly.Location);
			if (name.Name == "UnityEngine")
				return LoadFromAssemblyPath(typeof(Engine).Assembly.Location);
			return null;
		}
	}
}
