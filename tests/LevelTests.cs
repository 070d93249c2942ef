using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	// Escape pauses the level; the back button pauses and resumes, loads its scene or quits.
	[Fact]
	public void EscapePausesAndBackButtonResumesLoadsOrQuits()
	{
		Level level = Level.Build("level3");
		windowEscapeButton back = level.Add("back").AddComponent<windowEscapeButton>();
		back.pauseButton = true;
		level.Activate();
		// First the back button alone: the player checks Escape only while controllable.
		level.controller.isControllable = false;
		Engine.Step(5);
		Press();
		AssertPaused(level, true);
		Press();
		AssertPaused(level, false);
		// Then with the player controllable and the key held a few frames, as a real press is: the
		// resume is not undone while the key is still down.
		level.controller.isControllable = true;
		Press(5);
		AssertPaused(level, true);
		Press(5);
		AssertPaused(level, false);
		// The player's own Escape pauses, while the back button loads its scene.
		back.LoadLevel = true;
		Press();
		AssertPaused(level, true);
		Assert.Equal("levelSelect", Application.loadedLevelName);
		Assert.False(Application.quit);
		back.LoadLevel = back.pauseButton = false;
		Press();
		Assert.True(Application.quit);
		Assert.Empty(Debug.errors);
	}

	// The level music plays; the end trigger unlocks the next level (never lowering a higher
	// one), takes control away, celebrates, shows the complete panel and plays the complete music.
	[Theory]
	[InlineData(0, 4)]
	[InlineData(5, 5)]
	public void EndTriggerCompletesLevel(int reached, int saved)
	{
		PlayerPrefs.SetInt("levelReached", reached);
		Level level = Level.Build("level3", 4);
		level.end.backgroundMusicVolume = 0.5f;
		level.Activate();
		Engine.Step();
		AudioSource music = level.completed.audio;
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(level.end.backgroundMusic, music.clip);
		Assert.Equal(0.5f, music.volume);
		// Another body in the end trigger is not the player reaching it.
		GameObject warthog = level.Add("warthog", "enemy", level.completed.transform.position + new Vector3(0, 0, 1.5f));
		warthog.AddComponent<CharacterController>();
		warthog.SetActive(true);
		Engine.Step(2);
		Assert.False(level.controller.isCelebrating);
		Complete(level);
		Assert.Equal(saved, PlayerPrefs.GetInt("levelReached"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelToPlay"));
		Assert.True(level.controller.isCelebrating);
		Assert.False(level.hud.touchControls.activeSelf);
		Assert.True(level.hud.levelCompletePanel.activeSelf);
		Assert.True(music.isPlaying && !music.loop);
		Assert.Equal(level.end.completeMusic, music.clip);
		Assert.Empty(Debug.errors);
	}

	// Stars: one, one more for every gem, one more for no death; saved for the level only when better.
	[Theory]
	[InlineData(true, false, 0, 3, 3)]
	[InlineData(false, false, 0, 2, 2)]
	[InlineData(true, true, 0, 2, 2)]
	[InlineData(false, true, 0, 1, 1)]
	[InlineData(false, true, 2, 1, 2)]
	[InlineData(true, false, 2, 3, 3)]
	public void StarsRateAndSaveOnlyBetter(bool allGems, bool died, int saved, int stars, int kept)
	{
		PlayerPrefs.SetInt("levelStars3", saved);
		Level level = Level.Build("level3", 4);
		level.Gem(2);
		if (!allGems)
			level.Gem(2, 6);
		level.Activate();
		if (died)
			level.guiControls.SendMessage("DiedOnLevelTrue");
		Complete(level);
		Assert.Equal(stars, Stars(level));
		Assert.Equal(kept, PlayerPrefs.GetInt("levelStars3"));
		Assert.Empty(Debug.errors);
	}

	// A boss level shows no rating, saves none and titles the panel BOSS DEFEATED!
	[Fact]
	public void BossLevelShowsNoRating()
	{
		Level level = Level.Build("level3", 4);
		level.hud.boss = true;
		level.Activate();
		Complete(level);
		Assert.True(level.hud.levelCompletePanel.activeSelf);
		Assert.Equal(0, Stars(level));
		Assert.Equal(0, PlayerPrefs.GetInt("levelStars3"));
		Assert.Equal("BOSS DEFEATED!", level.ui.levelCompletedText.text);
		Assert.True(level.hud.continueButton.activeInHierarchy);
		Assert.Empty(Debug.errors);
	}

	private static void Press(int frames = 1)
	{
		Input.SetKey(KeyCode.Escape, true);
		Engine.Step(frames);
		Input.SetKey(KeyCode.Escape, false);
	}

	private static void AssertPaused(Level level, bool paused)
	{
		Assert.Equal(paused ? 0 : 1, Time.timeScale);
		Assert.Equal(!paused, level.completed.audio.isPlaying);
		Assert.Equal(paused, level.hud.pausePanel.activeSelf);
	}

	// Walks the player right into the end trigger.
	private static void Complete(Level level)
	{
		Input.SetAxis("Horizontal", 1);
		Assert.True(Engine.RunUntil(() => !level.controller.isControllable, 10));
	}

	private static int Stars(Level level)
	{
		return new[] { level.hud.starOne, level.hud.starTwo, level.hud.starThree }.Count(s => s.activeSelf);
	}
}
