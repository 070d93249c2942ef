using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
	// A level whose player starts on a platform at x 0, its top at y 3, with a trigger just over its top.
	private static Level OnPlatform(out GameObject platform)
	{
		Level level = Level.Build("level3");
		level.startPos.transform.position = new Vector3(0, 3, 0);
		platform = level.Box("platform", new Vector3(0, 2.5f, 0), new Vector3(2, 1, 4));
		BoxCollider top = platform.AddComponent<BoxCollider>();
		top.size = new Vector3(2, 1.2f, 4);
		top.isTrigger = true;
		return level;
	}

	// A stepped-on platform falls after its delay, out of sight, and later comes back.
	[Fact]
	public void SteppedOnPlatformFallsAndComesBack()
	{
		Level level = OnPlatform(out GameObject platform);
		MovingPlatform falling = platform.AddComponent<MovingPlatform>();
		falling.timeBefore = 1;
		level.Activate();

		Engine.Run(1);
		Assert.True(falling.platformHit);
		Assert.Equal(2.5f, platform.transform.position.y);
		Assert.True(Engine.RunUntil(() => falling.dispeared, 5));
		Assert.InRange(platform.transform.position.y, -1.6f, -1.5f);
		Assert.Equal(0, level.player.transform.position.y, 3);
		// The player stepping onto it on its way back does not stop its return.
		Assert.True(Engine.RunUntil(() => platform.transform.position.y > -1, 8));
		level.player.transform.position = platform.transform.position + new Vector3(0, 0.5f, 0);
		Input.SetAxis("Horizontal", 0.3f);
		Assert.True(Engine.RunUntil(() => !falling.dispeared, 11));
		Assert.Equal(2.5f, platform.transform.position.y);
		Assert.InRange(Time.time, 14.5f, 15.5f);
	}

	// A moving platform carries the player to its distance and turns back; a jump leaves it.
	[Fact]
	public void MovingPlatformCarriesThePlayerUntilItJumps()
	{
		Level level = OnPlatform(out GameObject platform);
		PlatformMover mover = platform.AddComponent<PlatformMover>();
		mover.speed = new Vector3(2, 0, 0);
		mover.distToChangeDir = 3;
		level.Activate();
		Transform wilson = level.player.transform;

		Assert.True(Engine.RunUntil(() => mover.negative, 2));
		Assert.InRange(platform.transform.position.x, 3, 3.05f);
		Assert.Equal(platform.transform, wilson.parent);
		Assert.Equal(platform.transform.position.x, wilson.position.x, 3);
		Engine.Run(0.5f);
		Assert.InRange(platform.transform.position.x, 2, 2.05f);
		Assert.Equal(platform.transform.position.x, wilson.position.x, 3);

		level.jumpTouch.SendMessage("OnPress", true);
		Engine.Step(3);
		Assert.Null(wilson.parent);
		Assert.False(level.controller.onPlatform);
		Assert.True(wilson.position.y > 3.2f);
		Assert.Empty(Debug.errors);
	}

	// In a boss level the camera centres on the near boss, follows with a lead toward the input
	// once the player is away, obeys its three messages; a caption faces the camera.
	[Fact]
	public void CameraSwitchesBetweenBossAndPlayer()
	{
		Level level = Level.Build("level3");
		Transform boss = level.Add("boss", "bossman", new Vector3(8, 0, 0)).transform;
		GameObject cam = level.Add("camera", "MainCamera");
		camreaFollow follow = cam.AddComponent<camreaFollow>();
		Transform caption = level.Add("caption", "Untagged", new Vector3(8, 3, 0)).transform;
		caption.gameObject.AddComponent<captionfacecamera>();
		level.Activate();
		Transform wilson = level.player.transform;
		System.Action<Vector3> seen = at =>
		{
			Engine.Run(3);
			Assert.Equal(at.x, cam.transform.position.x, 2);
			Assert.Equal(at.y, cam.transform.position.y, 2);
			Assert.Equal(at.z, cam.transform.position.z, 2);
		};

		seen(boss.position + new Vector3(0, 2.5f, -7));
		Input.SetAxis("Horizontal", -1);
		Assert.True(Engine.RunUntil(() => follow.follow, 2));
		Assert.InRange(wilson.position.x, -2.2f, -2);
		Engine.Step();
		Input.SetAxis("Horizontal", 0);
		seen(wilson.position + new Vector3(-4, 2.5f, -10));
		cam.SendMessage("AttackingBossToggle");
		seen(boss.position + new Vector3(0, 2.5f, -7));
		cam.SendMessage("AttackingBossOff", new Vector3(3, 1, -6));
		seen(wilson.position + new Vector3(3, 2.5f, -6));
		cam.SendMessage("FinalBossToggle", new Vector3(0, 4, -12));
		seen(boss.position + new Vector3(0, 4, -12));
		Assert.Equal(1, Vector3.Dot(caption.rotation * Vector3.forward, (cam.transform.position - caption.position).normalized), 3);
		Assert.Empty(Debug.errors);
	}

	// Water and waterfalls scroll their textures, sprite sheets step through their frames (one
	// looping, one held on its last), a clip gets its speed, a hint shows only while the player is in it.
	[Fact]
	public void SceneryScrollsAnimatesAndShowsHints()
	{
		Level level = Level.Build("level3");
		GameObject scenery = level.Add("scenery");
		water sea = scenery.AddComponent<water>();
		sea.waterTop = new Material();
		waterfall fall = scenery.AddComponent<waterfall>();
		fall.water = new Material();
		waterfallIsland island = scenery.AddComponent<waterfallIsland>();
		island.water = new Material();
		island.waterSea = new Material();
		island.seaSpeed = 0.1f;
		GameObject fire = level.Add("fire");
		fire.AddComponent<Renderer>();
		fire.AddComponent<sprite>();
		GameObject sign = level.Add("signature");
		sign.AddComponent<Renderer>();
		sign.AddComponent<signature>().loop = false;
		Level.Clips(scenery, 1, "flow");
		animationspeed clip = scenery.AddComponent<animationspeed>();
		clip.animationName = "flow";
		clip.speed = 2;
		HintZone hint = level.Box("hint", new Vector3(4, 1, 0), new Vector3(2, 2, 4), true).AddComponent<HintZone>();
		hint.objectOne = level.Add("arrow");
		hint.objectOne.AddComponent<GUITexture>().enabled = false;
		hint.objectTwo = level.Add("text");
		hint.objectTwo.AddComponent<GUIText>().enabled = false;
		hint.objectThree = level.Add("button");
		hint.objectThree.AddComponent<GUITexture>().enabled = false;
		level.Activate();

		Input.SetAxis("Horizontal", 0.3f);
		Assert.True(Engine.RunUntil(() => hint.objectTwo.guiText.enabled, 4));
		Assert.InRange(level.player.transform.position.x, 2.4f, 2.6f);
		Assert.True(hint.objectOne.guiTexture.enabled && hint.objectThree.guiTexture.enabled);
		Assert.True(Engine.RunUntil(() => !hint.objectOne.guiTexture.enabled, 4));
		Assert.InRange(level.player.transform.position.x, 5.4f, 5.6f);
		Assert.False(hint.objectTwo.guiText.enabled || hint.objectThree.guiTexture.enabled);
		Engine.Step(303 - Engine.Frame);

		Assert.Equal(2, scenery.animation["flow"].speed);
		Offset(-6.06f, 6.06f, sea.waterTop);
		Offset(0, 3.03f, fall.water);
		Offset(0, 3.03f, island.water);
		Offset(0.606f, 0.606f, island.waterSea);
		Offset(12 / 24f, 0, fire.renderer.material);
		Offset(23 / 24f, 0, sign.renderer.material);
		Assert.Equal(1 / 24f, fire.renderer.material.GetTextureScale("_MainTex").x);
		Assert.Empty(Debug.errors);
	}

	private static void Offset(float x, float y, Material material)
	{
		Assert.Equal(x, material.mainTextureOffset.x, 3);
		Assert.Equal(y, material.mainTextureOffset.y, 3);
	}
}
