using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
	// The keyboard axis walks, then runs; a touch jump, a second press in the air double-jumps;
	// the gamepad stick wins over the keyboard; a tunnel keeps the rolling player crouched.
	[Fact]
	public void PlayerWalksRunsJumpsAndRollsThroughATunnel()
	{
		Level level = Level.Build("level3", 60);
		level.Box("tunnel roof", new Vector3(-6, 2, 0), new Vector3(4, 1, 4));
		level.Box("tunnel", new Vector3(-5, 0.5f, 0), new Vector3(1, 1, 4), true).AddComponent<tunneltrigger>();
		level.Activate();
		Transform wilson = level.player.transform;
		CharacterController body = level.player.GetComponent<CharacterController>();

		Input.SetAxis("Horizontal", 0.3f);
		Engine.Run(0.5f);
		Assert.InRange(wilson.position.x, 0.5f, 0.6f);
		Assert.False(level.controller.IsRunning());
		Input.SetAxis("Horizontal", 1);
		Engine.Run(0.5f);
		Assert.InRange(wilson.position.x, 5.5f, 5.6f);
		Assert.True(level.controller.IsRunning());

		level.jumpTouch.SendMessage("OnPress", true);
		Engine.Step(5);
		level.jumpTouch.SendMessage("OnPress", false);
		Engine.Step();
		Assert.True(level.controller.IsJumping());
		Assert.False(level.controller.IsDoubleJumping());
		level.jumpTouch.SendMessage("OnPress", true);
		Engine.Step();
		level.jumpTouch.SendMessage("OnPress", false);
		Assert.True(level.controller.IsDoubleJumping());
		Assert.Equal(new[] { "jump", "double jump" }, level.player.audio.played.ConvertAll(c => c.name));
		Assert.True(Engine.RunUntil(() => level.controller.IsGrounded(), 3));

		OuyaExampleCommon.SetAxis("LX", -1);
		level.crouchTouch.SendMessage("OnPress", true);
		Assert.True(Engine.RunUntil(() => level.controller.inTunnel, 5));
		level.crouchTouch.SendMessage("OnPress", false);
		Engine.Run(0.2f);
		Assert.True(level.controller.IsCrouching());
		Assert.Equal(1, body.height);
		Assert.True(Engine.RunUntil(() => !level.controller.inTunnel, 2));
		Assert.InRange(wilson.position.x, -8.2f, -8);
		Engine.Step();
		Assert.False(level.controller.IsCrouching());
		Assert.Equal(2, body.height);
		Assert.Empty(Debug.errors);
	}

	// Lives and gems are read at Awake and shown; a death costs a life and respawns at the
	// checkpoint passed; falling too long kills, once; a death on the last life saves 0 and loads levelselect.
	[Fact]
	public void DeathsCostLivesUntilGameOver()
	{
		PlayerPrefs.SetInt("lifes", 3);
		PlayerPrefs.SetInt("gems", 7);
		Level level = Level.Build("level3");
		level.Checkpoint(2);
		level.Box("spikes", new Vector3(5, 0.5f, 0), new Vector3(1, 1, 4), true).AddComponent<spikepit>();
		level.Activate();
		Assert.Equal("3", level.ui.lifesText.text);
		Assert.Equal("7", level.ui.gemsText.text);
		Transform wilson = level.player.transform;

		Input.SetAxis("Horizontal", 1);
		Assert.True(Engine.RunUntil(() => !level.controller.IsAlive(), 2));
		Engine.Step();
		Assert.Equal("2", level.ui.lifesText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("lifes"));
		Input.SetAxis("Horizontal", -1);
		Assert.True(Engine.RunUntil(() => level.controller.IsAlive(), 3));
		Assert.Equal(2, wilson.position.x);

		Assert.True(Engine.RunUntil(() => !level.controller.IsGrounded() && wilson.position.x < -20, 5));
		float fell = Time.time;
		Input.SetAxis("Horizontal", 0);
		Assert.True(Engine.RunUntil(() => !level.controller.IsAlive(), 6));
		Assert.InRange(Time.time - fell, 5, 5.1f);
		Assert.True(Engine.RunUntil(() => level.controller.IsAlive(), 3));
		Engine.Run(0.5f);
		Assert.True(level.controller.IsAlive());
		Assert.Equal(1, PlayerPrefs.GetInt("lifes"));

		Input.SetAxis("Horizontal", 1);
		Assert.True(Engine.RunUntil(() => !level.controller.IsAlive(), 2));
		Engine.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("lifes"));
		Assert.Equal("level3", Application.loadedLevelName);
		Engine.Run(2.1f);
		Assert.Equal("levelselect", Application.loadedLevelName);
		Assert.Empty(Debug.errors);
	}

	// The 100th gem gives a life and is gone, a life pickup adds one, the mask guards against
	// spikes for 30 s, and its pickup comes back after the next death.
	[Fact]
	public void PickupsGiveGemsLivesAndTheMask()
	{
		PlayerPrefs.SetInt("lifes", 3);
		PlayerPrefs.SetInt("gems", 99);
		Level level = Level.Build("level3");
		GameObject gem = level.Gem(2);
		GameObject life = level.Box("life", new Vector3(3, 1, 0), new Vector3(0.5f, 0.5f, 0.5f), true);
		life.AddComponent<lifespickup>();
		GameObject mask = level.Box("mask pickup", new Vector3(4, 1, 0), new Vector3(0.5f, 0.5f, 0.5f), true);
		mask.AddComponent<Renderer>();
		mask.AddComponent<maskpickup>();
		level.Box("spikes", new Vector3(6, 0.5f, 0), new Vector3(1, 1, 4), true).AddComponent<spikepit>();
		level.Activate();

		Input.SetAxis("Horizontal", 1);
		Assert.True(Engine.RunUntil(() => level.player.transform.position.x > 8, 2));
		Input.SetAxis("Horizontal", 0);
		Assert.True(gem == null && life == null);
		Assert.Equal("0", level.ui.gemsText.text);
		Assert.Equal("5", level.ui.lifesText.text);
		Assert.True(level.controller.IsAlive() && level.controller.HasMask());
		Assert.False(mask.renderer.enabled);

		Engine.Run(30);
		Assert.False(level.controller.HasMask());
		Input.SetAxis("Horizontal", -1);
		Assert.True(Engine.RunUntil(() => !level.controller.IsAlive(), 1));
		Input.SetAxis("Horizontal", 0);
		Engine.Run(2.5f);
		Assert.True(mask.renderer.enabled);
		Assert.Empty(Debug.errors);
	}

	// The player registers for the console's callbacks at Awake, logs them, and unregisters
	// when destroyed.
	[Fact]
	public void PlayerListensToTheConsoleWhileItLives()
	{
		Level level = Level.Build("level3");
		OuyaSDK.RaisePause();
		Assert.Empty(Debug.log);
		level.Activate();
		OuyaSDK.RaiseMenuButtonUp();
		OuyaSDK.RaiseMenuAppearing();
		OuyaSDK.RaisePause();
		OuyaSDK.RaiseResume();
		Assert.Equal(new[] { "Void OuyaMenuButtonUp()", "Void OuyaMenuAppearing()", "Void OuyaOnPause()", "Void OuyaOnResume()" }, Debug.log);

		Object.Destroy(level.player);
		Engine.Step();
		Debug.log.Clear();
		OuyaSDK.RaisePause();
		OuyaSDK.RaiseResume();
		Assert.Empty(Debug.log);
	}

	// Every gem is counted and saved; the 100th turns into a life and the count starts again.
	[Theory]
	[InlineData(0, 1, 3)]
	[InlineData(98, 99, 3)]
	[InlineData(99, 0, 4)]
	public void GemsRollOverIntoALife(int before, int gems, int lifes)
	{
		PlayerPrefs.SetInt("lifes", 3);
		PlayerPrefs.SetInt("gems", before);
		Level level = Level.Build("level3");
		level.Activate();
		level.player.SendMessage("AddGems");
		Assert.Equal(gems + "", level.ui.gemsText.text);
		Assert.Equal(lifes + "", level.ui.lifesText.text);
		Assert.Equal(gems, PlayerPrefs.GetInt("gems"));
		Assert.Equal(lifes, PlayerPrefs.GetInt("lifes"));
	}

	// The mask lasts 30 s of play with a pulsing colour, then the player is grey again.
	[Theory]
	[InlineData(29.9f, true)]
	[InlineData(30.1f, false)]
	public void MaskWearsOffAfterThirtySeconds(float seconds, bool worn)
	{
		Level level = Level.Build("level3");
		level.Activate();
		level.controller.mask = true;
		Engine.Run(seconds);
		Assert.Equal(worn, level.controller.HasMask());
		Assert.Equal(worn, level.controller.maskObj.renderer.enabled);
		Assert.Equal(worn ? 0 : 0.3f, level.controller.wilsonMaterial.GetColor("_Emission").g);
	}

	// A death respawns at the checkpoint only once the player has passed it, else at the start.
	[Theory]
	[InlineData(3, 3)]
	[InlineData(8, 0)]
	public void DeathRespawnsAtThePassedCheckpointElseAtTheStart(float checkpointX, float respawnX)
	{
		PlayerPrefs.SetInt("lifes", 3);
		Level level = Level.Build("level3");
		level.Checkpoint(checkpointX);
		level.Box("spikes", new Vector3(6, 0.5f, 0), new Vector3(1, 1, 4), true).AddComponent<spikepit>();
		level.Activate();
		Input.SetAxis("Horizontal", 1);
		Assert.True(Engine.RunUntil(() => !level.controller.IsAlive(), 2));
		Assert.True(Engine.RunUntil(() => level.controller.IsAlive(), 3));
		Assert.Equal(respawnX, level.player.transform.position.x);
	}
}
