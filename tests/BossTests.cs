using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : Scene
{
	// A boss level: level5 with a camera, the player (seen by its detection box) starting at x 30, and at x 0 the
	// boss, tagged bossman, with a body, a trigger the player touches, a sound source, its clips and what it looks up.
	static MonoBehaviour Boss(string name, out Level level, int lives = 3)
	{
		level = Level.Build("level5", 80);
		level.controller.isControllable = false;
		PlayerPrefs.SetInt("lifes", 3);
		level.startPos.transform.position = new Vector3(30, 0, 0);
		level.Add("camera", "MainCamera").AddComponent<camreaFollow>();
		level.Box("end wall", new Vector3(-19, 2, 0), new Vector3(1, 4, 4));
		level.Box("detection", new Vector3(0, 1, 0), new Vector3(1.2f, 2, 1.2f), true, "enemyDetection").transform.parent = level.player.transform;
		GameObject boss = level.Box(name, Vector3.zero, new Vector3(2.4f, 3, 2.4f), true, "bossman");
		boss.GetComponent<BoxCollider>().center = new Vector3(0, 1.5f, 0);
		boss.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		boss.AddComponent<AudioSource>();
		Level.Clips(boss, 1, "beat", "run", "attack", "jump", "look", "hit", "death", "roar", "idle", "walk", "shoot", "die", "cheer", "tired", "stuck", "revup");
		if (name == "gorilla")
		{
			gorilla g = boss.AddComponent<gorilla>();
			g.gorillaLives = lives;
			g.timeTakesToLoose = 1;
			g.gorillaCaption = level.Add("caption");
			g.gorillaCaption.AddComponent<Renderer>();
			g.gorillaRoarAudio = Level.Clip("roar");
			return g;
		}
		if (name == "rock")
		{
			rockmonster r = boss.AddComponent<rockmonster>();
			r.lives = lives;
			r.energy = 0.5f;
			r.roarTime = 2;
			r.fire = level.Add("fire");
			r.fire.AddComponent<ParticleSystem>();
			r.bossMeshMaterial = new Material();
			r.roarAudio = Level.Clip("roar");
			r.fireBallPrefab = new GameObject("fireball").AddComponent<Rigidbody>();
			r.fireBallPrefab.useGravity = false;
			Engine.MakePrefab(r.fireBallPrefab.gameObject);
			return r;
		}
		level.Box("wall", new Vector3(6, 2, 0), new Vector3(1, 4, 4), false, "wall");
		GameObject head = level.Box("head", new Vector3(0, 0.5f, 0.7f), new Vector3(0.8f, 0.8f, 0.8f));
		head.transform.parent = boss.transform;
		head.AddComponent<Rigidbody>().useGravity = false;
		head.AddComponent<megaPigHead>();
		megaPig p = boss.AddComponent<megaPig>();
		p.lives = lives;
		p.revUpAudio = Level.Clip("rev up");
		p.hitWallAudio = Level.Clip("hit wall");
		return p;
	}

	// The intro is over: the player has control, the camera turns to the boss and the boss text shows.
	static void AssertFightOn(Level level)
	{
		Assert.True(level.controller.IsControllable());
		Assert.True(GameObject.FindWithTag("MainCamera").GetComponent<camreaFollow>().AttackingBoss);
		Assert.True(level.hud.BossText.activeSelf);
	}

	// Steps until the boss can be hurt (searching, tired, stuck), then drops the player onto it.
	static void Touch(MonoBehaviour b, Level level)
	{
		Assert.True(Engine.RunUntil(() => b is gorilla ? b.animation.IsPlaying("look") : b is rockmonster r ? r.tired : ((megaPig)b).IsStuck(), 10));
		level.player.transform.position = b.transform.position + new Vector3(0, 3, 0);
		Engine.Run(0.5f);
	}

	static int Lives(MonoBehaviour b)
	{
		return b is gorilla g ? g.gorillaLives : b is rockmonster r ? r.lives : ((megaPig)b).lives;
	}

	// Two roars start the fight; unseen for timeTakesToLoose it searches, is hurt there, speeds up and chases what it sees; gorilla1 switches every 5 s.
	[Fact]
	public void GorillaRoarsSearchesIsHurtAndChases()
	{
		gorilla g = (gorilla)Boss("gorilla", out Level level);
		level.Activate();
		Engine.Run(2.9f);
		Assert.Equal(2, g.audio.played.Count(c => c == g.gorillaRoarAudio));
		AssertFightOn(level);
		Assert.True(g.hasSeenPlayer);
		Engine.Run(0.3f);
		Assert.False(g.hasSeenPlayer);
		Touch(g, level);
		Assert.Equal(2, g.gorillaLives);
		Assert.Equal(6, g.speed);
		level.player.transform.position = new Vector3(30, 0, 0);
		Assert.True(Engine.RunUntil(() => g.canSeePlayer, 2));
		float x = g.transform.position.x;
		Engine.Run(0.5f);
		Assert.Equal(x + 3, g.transform.position.x, 1);

		GameObject other = new GameObject("gorilla1");
		Level.Clips(other, 1, "run", "beat");
		other.AddComponent<gorilla1>();
		Engine.Run(5.1f);
		Assert.True(other.animation.IsPlaying("run"));
		Engine.Run(5);
		Assert.True(other.animation.IsPlaying("beat"));
		Assert.Empty(Debug.errors);
	}

	// After its roar it runs at the player, jumps at a jump point, shoots a flying fireball at a seen player, tires and is hurt tired.
	[Fact]
	public void RockMonsterRunsJumpsShootsAndTires()
	{
		rockmonster r = (rockmonster)Boss("rock", out Level level);
		r.energy = 3;
		level.startPos.transform.position = new Vector3(30, 0.5f, 0);
		level.Box("step", new Vector3(30, 0.25f, 0), new Vector3(4, 0.5f, 4));
		level.Box("jump point", new Vector3(4, 1, 0), new Vector3(1, 2, 4), true).AddComponent<rockJumpPoint>();
		level.Activate();
		Engine.Run(2.1f);
		Assert.Contains(r.roarAudio, r.audio.played);
		AssertFightOn(level);
		Assert.True(Engine.RunUntil(() => r.jumpState, 2));
		Assert.True(Engine.RunUntil(() => r.shootState, 3));
		Assert.InRange(30 - r.transform.position.x, 0, r.distanceToSee);
		Assert.True(Engine.RunUntil(() => Engine.Objects.Any(o => o.name == "fireball(Clone)"), 1));
		GameObject fireball = Engine.Objects.First(o => o.name == "fireball(Clone)");
		float x = fireball.transform.position.x;
		Engine.Run(0.5f);
		Assert.Equal(x + 5, fireball.transform.position.x, 1);
		level.player.transform.position = Vector3.zero;
		Touch(r, level);
		Assert.Equal(2, r.lives);
		Assert.Empty(Debug.errors);
	}

	// It revs up and charges; a wall in its ray sticks and turns it, hurt stuck it charges faster back until its head hits a wall.
	[Fact]
	public void MegaPigChargesSticksInWallsAndIsHurt()
	{
		megaPig p = (megaPig)Boss("pig", out Level level);
		level.Box("low wall", new Vector3(-6, 0.4f, 0), new Vector3(1, 0.8f, 4), false, "wall");
		level.Activate();
		Engine.Run(2.1f);
		Assert.True(p.animation.IsPlaying("revup"));
		Assert.Contains(p.revUpAudio, p.audio.played);
		AssertFightOn(level);
		Engine.Run(1.5f);
		Assert.True(p.chargeState && p.transform.position.x > 1);
		Touch(p, level);
		Assert.False(p.posRight);
		Assert.Contains(p.hitWallAudio, p.audio.played);
		Assert.Equal(2, p.lives);
		Assert.Equal(6, p.chargeSpeed);
		level.player.transform.position = new Vector3(30, 0, 0);
		Assert.True(Engine.RunUntil(() => p.IsStuck(), 10));
		Assert.True(p.posRight && p.transform.position.x < -4);
		Assert.Empty(Debug.errors);
	}

	// The hit on the last life kills the boss, and the level completes.
	[Theory]
	[InlineData("gorilla")]
	[InlineData("rock")]
	[InlineData("pig")]
	public void LastLifeEndsTheLevel(string name)
	{
		MonoBehaviour b = Boss(name, out Level level, 1);
		level.Activate();
		Touch(b, level);
		Assert.True(Engine.RunUntil(() => level.hud.levelCompletePanel.activeSelf, 3));
		Assert.False(b is gorilla g ? g.Alive : b is rockmonster r ? r.alive : ((megaPig)b).IsAlive());
		// The death pose holds.
		Assert.True(b.animation.IsPlaying(b is rockmonster ? "die" : "death"));
		Assert.Empty(Debug.errors);
	}

	// A hurt boss that kills the player restarts the fight with its lives and place, the intro's toggles paired, and can be hurt again.
	[Theory]
	[InlineData("gorilla")]
	[InlineData("rock")]
	[InlineData("pig")]
	public void PlayerDeathResetsTheBoss(string name)
	{
		MonoBehaviour b = Boss(name, out Level level);
		level.Activate();
		Touch(b, level);
		Assert.Equal(2, Lives(b));
		level.player.transform.position = new Vector3(30, 0, 0);
		Engine.Run(2);
		level.player.transform.position = b.transform.position;
		Assert.True(Engine.RunUntil(() => !level.controller.IsAlive(), 2));
		Assert.True(b.animation.IsPlaying(b is gorilla ? "attack" : "cheer"));
		Assert.True(Engine.RunUntil(() => level.controller.IsAlive(), 3));
		Engine.Step();
		Assert.Equal(3, Lives(b));
		Assert.Equal(0, b.transform.position.x, 1);
		Assert.False(level.hud.BossText.activeSelf);
		Assert.True(Engine.RunUntil(() => level.hud.BossText.activeSelf, 3));
		Touch(b, level);
		Assert.Equal(2, Lives(b));
		Assert.Empty(Debug.errors);
	}
}
