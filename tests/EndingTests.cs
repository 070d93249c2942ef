/*
 * Runs the closing scene once end to end: wilson and jane, facing each other, are set playing,
 * with the picture and credits as fully transparent GUITextures, then the engine is stepped
 * through the hug, the picture's fade and scroll, the credits' fade and the load of startScreen.
 */
using UnityEngine;
using Xunit;

public class EndingTests : Scene
{
	// Wilson and jane run to a hug, jane 0.8 left of him; 4.5 s on the picture fades in and scrolls
	// to its limit, then the credits fade in and startScreen loads.
	[Fact]
	public void HugThenPictureCreditsAndStartScreen()
	{
		// Loaded first so the last checks can see the scene name change from this one to
		// startScreen.
		Application.LoadLevel("finalhugAnimation");
		Level level = new Level();
		GameObject wilson = level.Add("wilson", "Player", new Vector3(10, 0, 0));
		wilson.transform.rotation = Quaternion.Euler(0, -90, 0);
		Level.Clips(wilson, 1, "runhug", "hug", "final");
		wilsonanimation hero = wilson.AddComponent<wilsonanimation>();
		GameObject jane = level.Add("jane");
		jane.transform.rotation = Quaternion.Euler(0, 90, 0);
		Level.Clips(jane, 1, "runhug", "hug");
		HugApproach heroine = jane.AddComponent<HugApproach>();
		heroine.wilson = wilson;
		hero.jane = jane;
		hero.finalImage = level.Add("picture");
		GUITexture picture = hero.finalImage.AddComponent<GUITexture>();
		// Alpha 0 lets the test tell when the fade starts: still 0 at 4.4 s after the hug, above 0
		// by 4.6 s.
		picture.color = new Color(1, 1, 1, 0);
		hero.credits = level.Add("credits");
		GUITexture credits = hero.credits.AddComponent<GUITexture>();
		credits.color = new Color(1, 1, 1, 0);
		// A fast scroll, so the picture has reached moveLimit by the time the credits begin to
		// show.
		hero.speedScroll = 200;
		level.Activate();
		Engine.Step();
		Assert.True(wilson.animation.IsPlaying("runhug") && jane.animation.IsPlaying("runhug"));
		Assert.True(Engine.RunUntil(() => !hero.running, 2));
		// When wilson's hug began; the fade timing is measured from here.
		float hug = Time.time;
		Assert.True(wilson.animation.IsPlaying("hug"));
		Assert.True(Vector3.Distance(wilson.transform.position, jane.transform.position) < 3);
		Assert.True(Engine.RunUntil(() => !heroine.running, 1));
		Assert.True(jane.animation.IsPlaying("hug"));
		Engine.Run(1);
		Assert.Equal(wilson.transform.position.x - 0.8f, jane.transform.position.x, 4);
		// Both hold the last frame of the hug.
		Assert.True(wilson.animation["hug"].time == 1 && jane.animation["hug"].time == 1);
		Engine.RunUntil(() => Time.time - hug > 4.4f, 4);
		Assert.Equal(0, picture.color.a);
		Engine.Run(0.2f);
		Assert.True(picture.color.a > 0);
		Assert.True(Engine.RunUntil(() => credits.color.a > 0, 10));
		Assert.True(picture.pixelInset.y <= hero.moveLimit);
		Assert.Equal("finalhugAnimation", Application.loadedLevelName);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "startScreen", 12));
		// The credits are fully faded in by the time startScreen loads.
		Assert.True(credits.color.a >= 1);
		Assert.Empty(Debug.errors);
	}
}
