using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CrocTests : Scene
{
	private Level level;
	private GameObject water;

	// level8 with a pool left of the floor's end (x -45 to -20, surface 0, its trigger 0.5 above it): the croc
	// starts on the floor at 0 facing it, the player on the far bank (top 0.1: land is y > 0 to the croc); the
	// camera, the croc's clips and the water's splash prefab.
	private GameObject Course(Type boss, float playerX = -50)
	{
		PlayerPrefs.SetInt("lifes", 3);
		level = Level.Build("level8");
		level.controller.isControllable = false;
		level.startPos.transform.position = new Vector3(playerX, 0.1f, 0);
		level.Box("far bank", new Vector3(-55, -3.45f, 0), new Vector3(20, 7.1f, 4));
		level.Box("near bank", new Vector3(-15, -4, 0), new Vector3(10, 6, 4));
		level.Box("pool floor", new Vector3(-32.5f, -7, 0), new Vector3(25, 1, 4));
		water = level.Box("water", new Vector3(-32.5f, 0, 0), new Vector3(25, 6.5f, 4), true, "water");
		water.GetComponent<BoxCollider>().center = new Vector3(0, -2.75f, 0);
		water.AddComponent<AudioSource>();
		crocwater pool = water.AddComponent<crocwater>();
		pool.splash = Engine.MakePrefab(new GameObject("splash"));
		pool.splash.AddComponent<splashDestroy>();
		pool.splashAudio = Level.Clip("splash");
		level.Add("camera", "MainCamera").AddComponent<camreaFollow>();
		GameObject croc = level.Add("croc", "bossman");
		croc.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		croc.AddComponent<AudioSource>();
		Level.Clips(croc, 1, "idle", "crawl", "crawlrun", "swim", "run", "dive", "attack", "jump", "death", "cheer", "hit", "turnleft", "turnRight");
		croc.AddComponent(boss);
		return croc;
	}

	// The intro (idle, crawl-run), then the player is activated; water ahead makes the croc dive with a
	// splash; swimming, a croctriggerAction out of the player's range makes it jump after playTime, a decidejump
	// in range makes it attack; on land its touch kills the player, it cheers, and resets once he is back.
	[Fact]
	public void CrocIntroDivesJumpsAttacksKillsAndResets()
	{
		GameObject croc = Course(typeof(CrocBoss));
		CrocBoss boss = croc.GetComponent<CrocBoss>();
		boss.cheerAudio = Level.Clip("cheer");
		GameObject body = level.Box("croc body", new Vector3(0, 1, 0), new Vector3(3, 2, 2), true);
		body.layer = 2;
		body.transform.parent = croc.transform;
		body.AddComponent<crocToPlayer>();
		level.Box("jump point", new Vector3(-28, -2, 0), new Vector3(1, 4, 4), true).AddComponent<croctriggerAction>();
		level.Box("attack point", new Vector3(-41, -2, 0), new Vector3(1, 4, 4), true).AddComponent<decidejump>();
		level.Activate();

		Engine.Run(0.5f);
		Assert.True(croc.animation.IsPlaying("idle"));
		Engine.Run(4.4f);
		Assert.True(croc.animation.IsPlaying("crawlrun") && !level.controller.isControllable);
		Engine.Run(0.2f);
		Assert.True(level.controller.isControllable && level.hud.BossText.activeSelf);
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<camreaFollow>().AttackingBoss);

		Assert.True(Engine.RunUntil(() => croc.animation.IsPlaying("dive"), 10));
		Assert.True(croc.transform.position.x > -20);
		Assert.True(Engine.RunUntil(() => boss.swimState && croc.transform.position.y < -2, 3));
		Assert.Contains(water.audio.played, c => c.name == "splash");
		Assert.True(Engine.RunUntil(() => croc.animation.IsPlaying("jump"), 3));
		Assert.InRange(croc.transform.position.x, -29, -27);
		Assert.True(Engine.RunUntil(() => croc.animation.IsPlaying("attack"), 5));
		Assert.InRange(croc.transform.position.x, -42, -40);

		Assert.True(Engine.RunUntil(() => !level.controller.playerAlive, 5));
		Assert.True(croc.transform.position.y > 0 && boss.cheerState);
		Engine.Step();
		Assert.True(croc.animation.IsPlaying("cheer") && croc.audio.clip == boss.cheerAudio);
		Assert.True(Engine.RunUntil(() => level.controller.playerAlive, 5));
		Engine.Step();
		Assert.Equal(Vector3.zero, croc.transform.position);
		Assert.True(boss.idleState && !boss.cheerState && !level.hud.BossText.activeSelf);
		Assert.Equal("2", level.ui.lifesText.text);
		Assert.Empty(Debug.errors);
	}

	// CrocBoss and crocold alike: a touch while idle or crawling costs one life, none while it flinches;
	// a touch while it crawl-runs on land kills the player, and once he is back the croc has its lives again;
	// the last life plays its death and completes the level after the clip.
	[Theory]
	[InlineData(typeof(CrocBoss))]
	[InlineData(typeof(crocold))]
	public void LivesCountDownAndComeBackAfterAPlayerDeath(Type type)
	{
		GameObject croc = Course(type);
		dynamic boss = croc.GetComponent(type);
		level.Activate();
		Engine.Step(2);
		croc.SendMessage("HitPlayer");
		Engine.Step();
		croc.SendMessage("HitPlayer");
		Engine.Step();
		Assert.Equal(2, boss.lives);
		Assert.True(level.controller.HitEnemy && level.controller.playerAlive);
		Engine.Run(1);
		croc.SendMessage("HitPlayer");
		Assert.False(level.controller.playerAlive);
		Assert.True(Engine.RunUntil(() => level.controller.playerAlive, 8));
		Engine.Step();
		Assert.Equal(3, boss.lives);
		Assert.Equal(Vector3.zero, croc.transform.position);

		for (int lives = 2; lives >= 0; lives--)
		{
			boss.crawlState = true;
			croc.SendMessage("HitPlayer");
			Engine.Run(0.5f);
			Assert.Equal(lives, boss.lives);
		}
		Assert.True(croc.animation.IsPlaying("death") && !boss.bossAlive);
		Assert.False(level.hud.levelCompletePanel.activeSelf);
		Engine.Run(1.1f);
		Assert.True(level.hud.levelCompletePanel.activeSelf);
		Assert.Equal(1, croc.animation["death"].time);
		Assert.Empty(Debug.errors);
	}

	// Rules of the course points: passing one, the swimming croc attacks a player within 12 of it, else jumps
	// once playTime is up; an end point only ever attacks.
	[Theory]
	[InlineData(false, -50, "attack")]
	[InlineData(false, -60, "jump")]
	[InlineData(true, -50, "attack")]
	[InlineData(true, -60, "swim")]
	public void CoursePointsMakeTheSwimmingCrocAttackOrJump(bool endPoint, float playerX, string clip)
	{
		GameObject croc = Course(typeof(CrocBoss), playerX);
		level.Box("point", new Vector3(-41, -2, 0), new Vector3(1, 4, 4), true).AddComponent<croctriggerAction>().endPoint = endPoint;
		level.Activate();
		Assert.True(Engine.RunUntil(() => croc.transform.position.x < -41, 20));
		Assert.True(croc.animation.IsPlaying(clip));
		Assert.Empty(Debug.errors);
	}

	// Crocwater splashes at its surface under the player who walks in and drowns him, his body hidden;
	// the croc cheers.
	[Fact]
	public void WaterSplashesAndDrownsThePlayer()
	{
		CrocBoss boss = Course(typeof(CrocBoss), -46).GetComponent<CrocBoss>();
		level.Activate();
		Engine.Run(5.2f);
		Input.SetAxis("Horizontal", 0.3f);
		Assert.True(Engine.RunUntil(() => !level.controller.playerAlive, 3));
		GameObject splash = Engine.Objects.First(o => o.name == "splash(Clone)");
		Assert.Equal(new Vector3(level.player.transform.position.x, 0, 0), splash.transform.position);
		Assert.Contains(water.audio.played, c => c.name == "splash");
		Assert.True(level.controller.hitWater && !level.playerMesh.renderer.enabled);
		Engine.Step();
		Assert.True(boss.cheerState);
		Assert.Empty(Debug.errors);
	}
}
