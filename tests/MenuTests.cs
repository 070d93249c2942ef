using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Scene
{
	// A menu picture: a button or a background the scene shows or hides.
	private static GameObject Picture(Level level, string name)
	{
		GameObject o = level.Add(name);
		o.AddComponent<GUITexture>();
		return o;
	}

	// The start screen as loaded with that save and screen: its background and three buttons.
	private static screensizeStart StartScreen(int levelReached, int width, int height)
	{
		PlayerPrefs.SetInt("levelReached", levelReached);
		Screen.SetResolution(width, height, true);
		Level level = new Level();
		GameObject background = Picture(level, "background");
		background.AddComponent<AudioSource>();
		screensizeStart layout = background.AddComponent<screensizeStart>();
		layout.startScreenA = new Texture2D("wide");
		layout.startScreenB = new Texture2D("narrow");
		layout.menuMusic = Level.Clip("menu music", 60);
		start menu = background.AddComponent<start>();
		menu.startButton = layout.startButton = Picture(level, "start");
		menu.continueButton = layout.continueButton = Picture(level, "continue");
		menu.newGameButton = layout.newGameButton = Picture(level, "new game");
		level.Activate();
		Engine.Step();
		return layout;
	}

	// The level select screen: its camera, and guiControls with the stars and the two panels.
	private static screensizeIsland LevelSelect(Level level)
	{
		level.Add("camera", "MainCamera").AddComponent<levelsScreen>();
		screensizeIsland island = level.Add("guiControls", "guiControls").AddComponent<screensizeIsland>();
		island.starOne = level.Add("star one");
		island.starTwo = level.Add("star two");
		island.starThree = level.Add("star three");
		island.continuePanel = level.Hidden("continue panel");
		island.normalGuiPanel = level.Add("normal panel");
		return island;
	}

	// The splash holds 3 s, then the start screen; loading goes on to controls at once.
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

	// With no saved progress the start button alone shows, sized and placed from the screen, and the menu music plays.
	[Fact]
	public void StartMenuShowsStartButtonWithoutSave()
	{
		screensizeStart layout = StartScreen(0, 1280, 720);
		Assert.True(layout.startButton.activeSelf && layout.startButton.guiTexture.enabled);
		Assert.False(layout.continueButton.activeSelf || layout.continueButton.guiTexture.enabled);
		Assert.False(layout.newGameButton.activeSelf || layout.newGameButton.guiTexture.enabled);
		Assert.Equal(new Rect(0, 0, 1280, 720), layout.guiTexture.pixelInset);
		Assert.Equal(new Rect(704, 144, 384, 180), layout.startButton.guiTexture.pixelInset);
		Assert.Equal(layout.menuMusic, layout.audio.clip);
		Assert.True(layout.audio.isPlaying);
		Assert.Empty(Debug.errors);
	}

	// Debug save, the controls panel, continue, and new game (pressed colour while held, keys wiped, 3 lives, story).
	[Fact]
	public void StartContinueAndNewGame()
	{
		PlayerPrefs.SetInt("levelStars3", 2);
		Level level = new Level();
		GameObject debugSave = level.Add("debug save");
		debugSave.AddComponent<DebugSaveButton>();
		controlsImageOnOff controls = level.Add("controls").AddComponent<controlsImageOnOff>();
		controls.controlPannel = level.Hidden("controls panel");
		Level.Clips(controls.controlPannel, 1, "slide in");
		startButton resume = Picture(level, "continue").AddComponent<startButton>();
		startButton newGame = Picture(level, "new game").AddComponent<startButton>();
		newGame.newGameButton = true;
		newGame.pressedColor = Color.red;
		newGame.normalColor = Color.white;
		newGame.loadingTexture = new Texture2D("loading");
		level.Activate();
		Engine.Step();

		debugSave.SendMessage("OnMouseUp");
		Assert.Equal(20, PlayerPrefs.GetInt("levelReached"));
		controls.SendMessage("OnClick");
		Assert.True(controls.controlPannel.activeSelf && controls.controlPannel.animation.isPlaying);
		controls.SendMessage("OnClick");
		Assert.False(controls.controlPannel.activeSelf);

		resume.SendMessage("OnMouseUp");
		Engine.Step();
		Assert.Equal("levelselect", Application.loadedLevelName);
		Assert.Equal(20, PlayerPrefs.GetInt("levelReached"));
		// The player came back to the start screen.
		resume.gameObject.SetActive(false);

		newGame.SendMessage("OnMouseDown");
		Assert.Equal(Color.red, newGame.guiTexture.color);
		newGame.SendMessage("OnMouseUp");
		Assert.Equal(Color.white, newGame.guiTexture.color);
		Engine.Step();
		Assert.Equal("story", Application.loadedLevelName);
		Assert.Contains(newGame.loadingTexture, GUI.drawn);
		Assert.Equal(0, PlayerPrefs.GetInt("levelReached") + PlayerPrefs.GetInt("levelStars3"));
		Assert.Equal(3, PlayerPrefs.GetInt("lifes"));
		Assert.Empty(Debug.errors);
	}

	// Skip goes straight to level select; else nine pictures fade, scroll and shake in turn, then level select.
	[Fact]
	public void StoryShowsNinePicturesThenLevelSelect()
	{
		GameObject skip = new GameObject("skip");
		skip.AddComponent<skipintro>().loadingTexture = new Texture2D("loading");
		skip.SendMessage("OnClick");
		Engine.Step();
		Assert.Equal("levelselect", Application.loadedLevelName);
		Assert.Contains(skip.GetComponent<skipintro>().loadingTexture, GUI.drawn);

		// The intro again, watched to the end.
		skip.SetActive(false);
		Application.LoadLevel("story");
		Screen.SetResolution(300, 200, true);
		GameObject screen = new GameObject("story");
		GUITexture picture = screen.AddComponent<GUITexture>();
		story intro = screen.AddComponent<story>();
		Texture2D[] images = new Texture2D[9];
		for (int i = 0; i < 9; i++)
			images[i] = new Texture2D("image" + (i + 1));
		picture.texture = intro.image1 = images[0];
		intro.image2 = images[1];
		intro.image3 = images[2];
		intro.image4 = images[3];
		intro.image5 = images[4];
		intro.image6 = images[5];
		intro.image7 = images[6];
		intro.image8 = images[7];
		intro.image9 = images[8];
		Engine.Step();

		// Per picture shown: lowest and highest x, y and alpha.
		List<Texture> shown = new List<Texture>();
		List<float[]> spans = new List<float[]>();
		int eighthHeld = 0, lastHeld = 0;
		Assert.True(Engine.RunUntil(() =>
		{
			if (picture.texture == images[7] && picture.pixelInset.y >= -100 && picture.color.a >= 1)
				eighthHeld++;
			if (picture.texture == images[8] && intro.pictureOn)
				lastHeld++;
			float[] now = { picture.pixelInset.x, picture.pixelInset.y, picture.color.a };
			if (shown.Count == 0 || shown[shown.Count - 1] != picture.texture)
			{
				shown.Add(picture.texture);
				spans.Add(new float[] { now[0], now[0], now[1], now[1], now[2], now[2] });
			}
			float[] span = spans[spans.Count - 1];
			for (int k = 0; k < 3; k++)
			{
				span[2 * k] = System.Math.Min(span[2 * k], now[k]);
				span[2 * k + 1] = System.Math.Max(span[2 * k + 1], now[k]);
			}
			return Application.loadedLevelName == "levelselect";
		}, 400));
		Assert.Equal(images, shown);
		// Reaches to the nearest 50 px: the shake's samples miss its peak by a little.
		static double R(float v) => System.Math.Round(v / 50) * 50;
		string still = "0..0 0..0";
		Assert.Equal(new[] { "-300..0 0..0", still, still, still, still, "-500..0 0..0", "-150..0 0..0", "0..0 -200..-100", still },
			spans.ConvertAll(s => $"{R(s[0])}..{R(s[1])} {R(s[2])}..{R(s[3])}"));
		// Each fades in to full and out.
		Assert.All(spans, s => Assert.True(s[4] < 0.01f && s[5] > 0.99f));
		// The eighth holds frame8Delay once scrolled up; the last holds finalFrame from coming up.
		Assert.InRange(eighthHeld * Engine.FrameTime, intro.frame8Delay, intro.frame8Delay + 0.1f);
		Assert.InRange(lastHeld * Engine.FrameTime, intro.finalFrame, intro.finalFrame + 0.1f);
		Assert.Empty(Debug.errors);
	}

	// Continue panel after a game over (yes: 3 lives, no: wipe, start screen), saved stars, scene buttons.
	[Fact]
	public void LevelSelectOffersContinueAfterGameOver()
	{
		PlayerPrefs.SetInt("levelReached", 4);
		PlayerPrefs.SetInt("levelStars3", 2);
		PlayerPrefs.SetInt("lifes", 0);
		Level level = new Level();
		screensizeIsland island = LevelSelect(level);
		GameObject yes = Picture(level, "yes");
		yes.AddComponent<yesButton>();
		GameObject no = level.Add("no");
		no.AddComponent<noButton>();
		yes.transform.parent = no.transform.parent = island.continuePanel.transform;
		gotoScene play = level.Add("play").AddComponent<gotoScene>();
		play.loadLevelName = "level3";
		continuecompleteButton next = level.Add("next").AddComponent<continuecompleteButton>();
		level.Activate();
		Engine.Step();

		Assert.True(island.continuePanel.activeSelf);
		Assert.False(island.normalGuiPanel.activeSelf);
		yes.SendMessage("OnClick");
		Assert.Equal(3, PlayerPrefs.GetInt("lifes"));
		Assert.False(island.continuePanel.activeSelf);
		Assert.True(island.normalGuiPanel.activeSelf);

		island.SendMessage("DisplayStars", 3);
		Assert.True(island.starTwo.activeSelf && !island.starThree.activeSelf);
		Time.timeScale = 0;
		play.SendMessage("OnClick");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("level3", Application.loadedLevelName);
		next.SendMessage("OnClick");
		Engine.Step();
		Assert.Equal("levelSelect", Application.loadedLevelName);
		// Back on level select after another game over.
		next.gameObject.SetActive(false);
		island.SendMessage("ShowContinue");
		no.SendMessage("OnClick");
		Engine.Step();
		Assert.Equal("startScreen", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("levelReached") + PlayerPrefs.GetInt("levelStars3"));
		Assert.Empty(Debug.errors);
	}

	// An advert shows when one is ready, and nothing happens when none is.
	[Fact]
	public void AdvertShownOnlyWhenReady()
	{
		GameObject ads = new GameObject("ads");
		ads.AddComponent<UnityAds>();
		ads.SendMessage("ShowAdvert");
		Assert.Equal(0, Advertisement.Shown);
		Advertisement.MakeReady();
		ads.SendMessage("ShowAdvert");
		ads.SendMessage("ShowAdvert");
		Assert.Equal(1, Advertisement.Shown);
		Assert.Empty(Debug.errors);
	}

	// A level reached of 1 or more shows continue and new game, and Button continues; a ratio below 1.4 is narrow.
	[Theory]
	[InlineData(0, 1024, 768, "narrow", "story")]
	[InlineData(1, 1500, 1000, "wide", "levelselect")]
	public void StartScreenSavedGameBranch(int levelReached, int width, int height, string background, string scene)
	{
		screensizeStart layout = StartScreen(levelReached, width, height);
		bool saved = levelReached >= 1;
		Assert.Equal(background, layout.guiTexture.texture.name);
		Assert.Equal(!saved, layout.startButton.activeSelf && layout.startButton.guiTexture.enabled);
		Assert.Equal(saved, layout.continueButton.activeSelf && layout.continueButton.guiTexture.enabled);
		Assert.Equal(saved, layout.newGameButton.activeSelf && layout.newGameButton.guiTexture.enabled);
		if (saved)
		{
			Assert.Equal(new Rect(750, 320, 600, 200), layout.continueButton.guiTexture.pixelInset);
			Assert.Equal(new Rect(750, 100, 600, 200), layout.newGameButton.guiTexture.pixelInset);
		}
		GameObject resume = new GameObject("continue");
		resume.AddComponent<Button>();
		resume.SendMessage("OnClick");
		Engine.Step();
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(levelReached, PlayerPrefs.GetInt("levelReached"));
	}

	// The saved star rating of a level shows that many stars, none for a level without one.
	[Theory]
	[InlineData(0, false, false, false)]
	[InlineData(1, true, false, false)]
	[InlineData(3, true, true, true)]
	public void LevelSelectShowsSavedStars(int stars, bool one, bool two, bool three)
	{
		PlayerPrefs.SetInt("levelStars5", stars);
		Level level = new Level();
		screensizeIsland island = LevelSelect(level);
		level.Activate();
		island.SendMessage("DisplayStars", 5);
		Assert.Equal(new[] { one, two, three }, new[] { island.starOne.activeSelf, island.starTwo.activeSelf, island.starThree.activeSelf });
	}
}
