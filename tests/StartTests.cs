// The start (example/) builds the boot and "Logo" scenes; the logo's Spine "time" events lead to the server-set screen.
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void LogoRootGivesWayToServerRoot()
	{
		Host.PointAtThisMachine();
		Start.RegisterScenes();
		Start.BuildBoot();

		bool logoShown = false;
		GameObject server = null;
		for (int i = 0; i < 30 * 30 && !(server && server.activeSelf); i++)   // at most 30 s of frames
		{
			Engine.Step(1f / 30f);
			if (Start.Scene.TryGetValue("Logo_Scene", out var logo) && logo.activeSelf) logoShown = true;
			Start.Scene.TryGetValue("Server_Scene", out server);
		}

		Assert.True(logoShown);
		Assert.True(server && server.activeSelf);
		Assert.False(Start.Scene["Logo_Scene"].activeSelf);
	}
}
