using System.Linq;
using UnityEngine;
using Xunit;

public class FinalBossTests : Scene
{
	Level level;
	bossman boss;
	camreaFollow cam;

	// The final boss's level: the boss at x 34 on the floor, the player at 20 on a ledge 0.8 high that ends
	// at 23 and stops the ghosts; the level is activated by each test.
	void Build()
	{
		PlayerPrefs.SetInt("lifes", 3);
		level = Level.Build("level20", 80);
		level.controller.isControllable = false;
		level.startPos.transform.position = new Vector3(20, 0.8f, 0);
		level.Box("ledge", new Vector3(1.5f, 0.4f, 0), new Vector3(43, 0.8f, 4));
		cam = level.Add("camera", "MainCamera").AddComponent<camreaFollow>();
		level.Add("death point", "deathpoint", new Vector3(34, 6, 0));
		Part("staff", "bossStaff");
		GameObject o = Body("bossman", new Vector3(34, 0, 0), "bossman");
		o.AddComponent<AudioSource>();
		Level.Clips(o, 3, "idle", "run", "lightning", "shoot", "orbbash", "drained", "jump", "jumpAttack", "hit", "death", "deathPop");
		boss = o.AddComponent<bossman>();
		foreach (var f in typeof(bossman).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(boss, Level.Clip(f.Name.Replace("Audio", "")));
		boss.orb = Part("orb");
		boss.orbLight = level.Add("orb light");
		boss.orbLight.AddComponent<Light>();
		boss.lightningSprite = Part("lightning");
		boss.background = Part("background");
		boss.backgroundMaterialDay = new Material();
		boss.bossmanMesh = Part("boss mesh");
		boss.particleBeam = level.Add("beam");
		boss.particleBeam.AddComponent<ParticleSystem>();
		boss.particleBeamSparkles = level.Add("sparkles");
		boss.particleBeamSparkles.AddComponent<ParticleSystem>();
		boss.burstExplosion = Engine.MakePrefab(level.Add("burst"));
		boss.orbExplosion = Engine.MakePrefab(level.Add("orb explosion"));
		boss.staffExpolosion = Engine.MakePrefab(level.Add("staff explosion"));
		boss.bossExplosion = Engine.MakePrefab(level.Add("boss explosion"));
		boss.bossLight = Engine.MakePrefab(level.Add("boss light"));
		boss.bossLight.AddComponent<Light>();
		boss.hidePlayerLocatiion = level.Add("hide", "Untagged", new Vector3(34, 30, 0)).transform;
		GameObject ghost = Body("ghost", Vector3.zero);
		Level.Clips(ghost, 1, "run");
		ghost.AddComponent<ghostSpawn>();
		boss.ghostOne = boss.ghostTwo = boss.ghostThree = boss.ghostFour = Engine.MakePrefab(ghost).transform;
	}

	// A large body: a character controller inside a trigger box a little wider, which meets the player.
	GameObject Body(string name, Vector3 position, string tag = "Untagged")
	{
		GameObject o = level.Box(name, position, new Vector3(2.4f, 4, 2.4f), true, tag);
		o.GetComponent<BoxCollider>().center = new Vector3(0, 2, 0);
		CharacterController body = o.AddComponent<CharacterController>();
		body.center = new Vector3(0, 2, 0);
		body.height = 4;
		body.radius = 1;
		return o;
	}

	GameObject Part(string name, string tag = "Untagged")
	{
		GameObject o = level.Add(name, tag);
		o.AddComponent<Renderer>();
		return o;
	}

	// The player keeps 13 away while the boss shoots or is hit, runs into it while it is drained or,
	// with intoOrb, while it bashes its orb, walks up to it while it runs, and otherwise waits.
	bool Play(System.Func<bool> until, float seconds, bool intoOrb = false)
	{
		return Engine.RunUntil(() =>
		{
			bool near = boss.transform.position.x - level.player.transform.position.x < 13;
			Input.SetAxis("Horizontal", intoOrb && boss.orbBash ? 1 : (boss.shootBeam || boss.bossHit) && near ? -1 : boss.drainedState && !boss.bossHit ? 1 : boss.runningState ? 0.4f : 0);
			return until();
		}, seconds);
	}

	string Played()
	{
		return string.Join(",", boss.audio.played.Select(c => c.name));
	}

	// The lightning intro hands over the player, boss text and camera; the boss runs, its beam kills
	// the player in its ray, it cheers and, once the player is back, resets to its start and intro.
	[Fact]
	public void LightningIntroRunBeamKillsPlayerThenReset()
	{
		Build();
		level.Activate();
		Engine.Run(1);
		Assert.True(boss.lightningState && boss.lightningSprite.renderer.enabled);
		Assert.False(level.controller.isControllable);
		Engine.Run(3.1f);
		Assert.True(level.controller.isControllable && level.hud.BossText.activeSelf && cam.AttackingBoss);
		Assert.True(Engine.RunUntil(() => boss.runningState, 2));
		Assert.False(boss.lightningSprite.renderer.enabled);
		Assert.True(Engine.RunUntil(() => !level.controller.playerAlive, 5));
		Assert.True(boss.shootBeam);
		Assert.Contains(Engine.Objects, o => o.name == "burst(Clone)" && o.transform.position == level.player.transform.position);
		Assert.True(Engine.RunUntil(() => boss.lightningState, 5));
		Assert.Equal(new Vector3(34, 0, 0), boss.transform.position);
		Assert.Equal(0, boss.numberOfBeamsShot);
		Assert.False(level.controller.isControllable || level.hud.BossText.activeSelf || cam.AttackingBoss);
		Engine.Run(4);
		Assert.True(level.controller.isControllable && level.hud.BossText.activeSelf && cam.AttackingBoss);
		Assert.Equal("thunder,beam,cheer,cheer,thunder", Played());
		Assert.Empty(Debug.errors);
	}

	// Beams, then an orb bash hides the boss and sends a ghost; the ghost's return brings it back,
	// the second leaves it drained; touched then it is hit; touched drained after its one life it dies,
	// floats to the death point, spins, blows up, the level is won and finalhugAnimation loads.
	[Fact]
	public void OrbGhostsDrainHitThenDeathLoadsTheHug()
	{
		Build();
		boss.numberOfBossLives = 1;
		level.Activate();
		Assert.True(Play(() => !boss.bossAlive, 120));
		Assert.Equal(1, boss.livesLost);
		Assert.StartsWith("thunder,beam,boiling,boilingExplode,explodeBack,beam,beam,boiling,boilingExplode,explodeBack,tired,hit,", Played());
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "finalhugAnimation", 30));
		Assert.EndsWith(",tired,hitRise,spin,finalBoom", Played());
		Assert.True(Vector3.Distance(boss.transform.position, new Vector3(34, 6, 0)) <= 0.1f);
		Assert.False(boss.bossmanMesh.renderer.enabled || GameObject.FindWithTag("bossStaff").renderer.enabled);
		Assert.Same(boss.backgroundMaterialDay, boss.background.renderer.material);
		Assert.True(level.controller.isCelebrating && level.completed.audio.clip == level.end.completeMusic);
		// The death pose holds.
		Assert.Equal(3, boss.animation["death"].time);
		Assert.Empty(Debug.errors);
	}

	// A decidejump trigger makes the running boss jump at a higher player; seeing the player in the
	// jump it lands in a jump attack whose burst kills the player.
	[Fact]
	public void DecideJumpAttacksAHigherPlayer()
	{
		Build();
		level.Box("platform", new Vector3(28, 2.25f, 0), new Vector3(2, 0.5f, 4));
		level.startPos.transform.position = new Vector3(28, 2.5f, 0);
		GameObject sight = level.Box("sight", Vector3.zero, new Vector3(1, 3.2f, 1), true, "enemyDetection");
		sight.transform.parent = level.player.transform;
		sight.transform.localPosition = new Vector3(0, 0.4f, 0);
		level.Box("decide", new Vector3(32, 0.4f, 0), new Vector3(1, 0.8f, 4), true).AddComponent<decidejump>();
		level.Activate();
		Assert.True(Engine.RunUntil(() => boss.jumpState, 7));
		Assert.True(Engine.RunUntil(() => boss.attackLandState, 1));
		Assert.True(Engine.RunUntil(() => !level.controller.playerAlive, 1));
		Assert.Contains(Engine.Objects, o => o.name == "burst(Clone)");
		Assert.Equal("thunder,jump,jumpBoom", Played());
		Assert.Empty(Debug.errors);
	}

	// BossStartTrigger's click toggles the boss text and the camera.
	[Fact]
	public void BossStartTriggerClickTogglesTextAndCamera()
	{
		Build();
		GameObject start = level.Box("boss start", new Vector3(25, 1, 0), Vector3.one);
		start.AddComponent<BossStartTrigger>();
		level.Activate();
		start.SendMessage("OnMouseDown");
		Assert.True(level.hud.BossText.activeSelf && cam.AttackingBoss);
		start.SendMessage("OnMouseDown");
		Assert.False(level.hud.BossText.activeSelf || cam.AttackingBoss);
	}

	// Lives are counted by hits, and the reset after a player death puts the boss back to its full
	// lives and first cycle whatever it was doing: here the player runs into it while it bashes its orb.
	[Fact]
	public void ResetAfterDeathInOrbBashRestoresLivesAndCycle()
	{
		Build();
		level.Activate();
		Assert.True(Play(() => boss.livesLost == 1, 60));
		Assert.True(Play(() => !level.controller.playerAlive, 60, true));
		Assert.True(boss.orbBash && boss.bossAlive);
		Assert.True(Engine.RunUntil(() => boss.lightningState, 5));
		Assert.Equal(0, boss.livesLost);
		Assert.Equal(1, boss.beamsShotLimit);
		Assert.True(Play(() => boss.transform.position == boss.hidePlayerLocatiion.position, 30));
	}
}
