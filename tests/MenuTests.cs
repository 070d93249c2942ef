using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	// Job 1: the splash holds 3 s, then the start screen; loading goes on to controls at once.
	[Fact]
	public void SplashLoadsStartScreenAfterThreeSeconds()
	{
		GameObject splash = new GameObject("splash");
		splash.AddComponent<justextrascene>();
		Engine.Run(2.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("startScreen", Application.loadedLevelName);

		new GameObject("loading").AddComponent<loading>();
		Engine.Step();
		Assert.Equal("controls", Application.loadedLevelName);
	}
}
