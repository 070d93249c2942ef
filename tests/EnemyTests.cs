using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
	private static readonly AudioClip die = Level.Clip("die"), cheer = Level.Clip("cheer");

	// A walking enemy on the floor at x, heading toward -x, that throws nuts once throwSomething is set.
	private static enermyscript Enemy(Level level, float x)
	{
		GameObject o = level.Add("warthog", "enemy", new Vector3(x, 0, 0));
		o.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		o.AddComponent<AudioSource>();
		Level.Clips(o, 1, "idle", "walk", "cheer", "die", "shoot");
		enermyscript e = o.AddComponent<enermyscript>();
		e.throwingObject = Engine.MakePrefab(new GameObject("nut")).AddComponent<Rigidbody>();
		e.throwingVelocity = new Vector3(0, 0.5f, 1);
		e.stops = false;
		e.throwSomething = false;
		e.soundDieing = die;
		e.soundCheer = cheer;
		return e;
	}

	// The enemy falls to the floor and patrols, turning back at its range and at a wall.
	[Fact]
	public void EnemyPatrolsAndTurnsAtRangeAndWall()
	{
		Level level = Level.Build("level3");
		enermyscript e = Enemy(level, 5);
		e.transform.position = new Vector3(5, 1, 0);
		e.distanceRange = 2;
		level.Box("wall", new Vector3(7, 1, 0), new Vector3(1, 2, 4));
		level.Activate();
		Assert.True(Engine.RunUntil(() => !e.direction, 1));
		Assert.InRange(e.transform.position.x, 2.8f, 3.05f);
		Assert.True(e.animation.IsPlaying("walk"));
		Assert.True(Engine.RunUntil(() => e.direction, 2));
		Assert.InRange(e.transform.position.x, 5.85f, 6);
		Assert.Equal(0, e.transform.position.y, 3);
		Assert.True(Engine.RunUntil(() => !e.direction, 2));
		Assert.Empty(Debug.errors);
	}

	// The enemy stops and throws a nut that flies ahead; only while standing when throwsWhenStopped.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void EnemyStopsAndThrows(bool throwsWhenStopped)
	{
		Level level = Level.Build("level3");
		enermyscript e = Enemy(level, 10);
		e.stops = true;
		e.walkingTime = 1;
		e.throwSomething = true;
		e.throwsWhenStopped = throwsWhenStopped;
		e.throwInterval = 0.8f;
		level.Activate();
		Assert.True(Engine.RunUntil(() => e.animation.IsPlaying("shoot"), 2));
		Assert.Equal(throwsWhenStopped, Time.time > 1);
		float x = e.transform.position.x;
		Engine.Run(0.7f);
		Rigidbody nut = Engine.Objects.Single(o => o.name == "nut(Clone)").rigidbody;
		Assert.True(nut.velocity.x < 0 && nut.transform.position.x < x - 1.2f);
		Assert.Equal(throwsWhenStopped, e.transform.position.x == x);
	}

	// The enemy faces its way, or the camera, and its nut starts 1.2 ahead of it that way.
	[Theory]
	[InlineData(false, true, -1.2f, 0, 270)]
	[InlineData(false, false, 1.2f, 0, 90)]
	[InlineData(true, true, 0, -1.2f, 180)]
	public void EnemyThrowsAheadOfItsFacing(bool facesCamera, bool direction, float dx, float dz, float turn)
	{
		Level level = Level.Build("level3");
		enermyscript e = Enemy(level, 10);
		e.speed = 0;
		e.facesCamera = facesCamera;
		e.direction = direction;
		e.throwSomething = true;
		e.throwsWhenStopped = false;
		level.Activate();
		Assert.True(Engine.RunUntil(() => Engine.Objects.Any(o => o.name == "nut(Clone)"), 2));
		Assert.Equal(turn, e.transform.rotation.eulerAngles.y, 3);
		Vector3 at = Engine.Objects.Single(o => o.name == "nut(Clone)").transform.position;
		Assert.True(at == new Vector3(10 + dx, 1, dz), at.ToString());
	}

	// The enemy dies once, jumped on or hit by a masked player at the warthog's butt, and is gone after shrinking.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EnemyDiesAndShrinksAway(bool butt)
	{
		Level level = Level.Build("level3");
		enermyscript e = Enemy(level, 2);
		e.speed = 0;
		if (butt)
		{
			level.controller.mask = true;
			GameObject rear = level.Box("butt", new Vector3(0.5f, 1, 0), Vector3.one, true);
			rear.transform.parent = e.transform;
			rear.AddComponent<warthogbutt>();
		}
		else
		{
			level.startPos.transform.position = new Vector3(2, 3, 0);
			e.gameObject.AddComponent<BoxCollider>().center = new Vector3(0, 2.2f, 0);
			e.gameObject.GetComponent<BoxCollider>().isTrigger = true;
		}
		e.animation.AddClip(new AnimationClip("die", 0.5f), "die");
		level.Activate();
		Assert.True(Engine.RunUntil(() => e.animation.IsPlaying("die"), 1));
		// The die pose holds while it shrinks.
		Engine.Run(0.6f);
		Assert.True(e.animation.IsPlaying("die"));
		Assert.True(Engine.RunUntil(() => !e.gameObject.activeSelf, 2));
		Assert.Single(e.audio.played, die);
		Assert.True(level.controller.IsAlive());
		Assert.Empty(Debug.errors);
	}

	// An enemy that walks into the player's sensor kills it and cheers while it is dead.
	[Fact]
	public void EnemyKillsThePlayerAndCheers()
	{
		Level level = Level.Build("level3");
		enermyscript e = Enemy(level, 3);
		GameObject sensor = level.Box("sensor", new Vector3(0, 1, 0), new Vector3(1.4f, 1.4f, 1), true);
		sensor.transform.parent = level.player.transform;
		sensor.AddComponent<enemyTrigger>();
		level.Activate();
		Assert.True(Engine.RunUntil(() => !level.controller.IsAlive(), 1));
		Engine.Step();
		float x = e.transform.position.x;
		Engine.Run(0.5f);
		Assert.True(e.animation.IsPlaying("cheer"));
		Assert.Contains(cheer, e.audio.played);
		Assert.Equal(x, e.transform.position.x);
	}

	// The shark swims, turns at a wall, circles after its interval, then leaps and bites, and swims again.
	[Fact]
	public void SharkSwimsTurnsCirclesAndLeaps()
	{
		Level level = Level.Build("level3");
		GameObject o = level.Add("shark", "Untagged", new Vector3(3, 5, 0));
		o.AddComponent<CharacterController>();
		o.AddComponent<AudioSource>();
		Level.Clips(o, 1, "swim", "swimInCircle", "swimUp", "biteUp");
		shark s = o.AddComponent<shark>();
		s.jumpNearMiddle = false;
		s.jumpInterval = 1.5f;
		s.sharkAudio = Level.Clip("bite");
		level.Box("wall", new Vector3(7, 5, 0), new Vector3(1, 4, 4));
		level.Activate();
		Assert.True(Engine.RunUntil(() => !s.direction, 1));
		Assert.Equal(6, o.transform.position.x, 3);
		Assert.True(Engine.RunUntil(() => o.animation.IsPlaying("swimInCircle"), 1));
		Assert.True(Engine.RunUntil(() => o.animation.IsPlaying("biteUp"), 2));
		Assert.True(o.transform.position.y > 9);
		Assert.Equal(new[] { s.sharkAudio }, o.audio.played);
		Assert.True(Engine.RunUntil(() => s.swimming, 2));
		Assert.InRange(o.transform.position.y, 4.5f, 5);
	}

	// A flytrap at x with its trigger on top.
	private static flytrap Flytrap(Level level, float x)
	{
		GameObject o = level.Box("flytrap", new Vector3(x, 0, 0), Vector3.one, true);
		o.GetComponent<BoxCollider>().center = new Vector3(0, 2, 0);
		o.AddComponent<AudioSource>();
		o.AddComponent<ParticleSystem>();
		Level.Clips(o, 1, "idle", "bite", "crouch", "look");
		flytrap plant = o.AddComponent<flytrap>();
		plant.neck = level.Add("neck");
		plant.dazedTime = 3;
		plant.snoreAudio = Level.Clip("snore");
		return plant;
	}

	// The flytrap bites a player in reach, but not one out of reach or sneaking; a masked one dazes it instead.
	[Theory]
	[InlineData(1.5f, false, false, true)]
	[InlineData(1.5f, true, false, false)]
	[InlineData(2.5f, false, false, false)]
	[InlineData(1.5f, false, true, false)]
	public void FlytrapBitesPlayerInReach(float x, bool mask, bool sneak, bool bitten)
	{
		Level level = Level.Build("level3");
		flytrap plant = Flytrap(level, x);
		level.controller.mask = mask;
		Input.SetButton("Sneak", sneak);
		level.Activate();
		Engine.Run(0.3f);
		Assert.Equal(!bitten, level.controller.IsAlive());
		Assert.Equal(!bitten, level.playerMesh.renderer.enabled);
		Assert.Equal(bitten, plant.animation.IsPlaying("bite"));
		Assert.Equal(mask, plant.enemyDazed);
	}

	// A player landing on the flytrap bounces off it as a jump pad; the plant dozes, then wakes once the player is gone.
	[Fact]
	public void FlytrapBouncesPlayerThenDozesAndWakes()
	{
		Level level = Level.Build("level3");
		flytrap plant = Flytrap(level, 2);
		level.startPos.transform.position = new Vector3(2, 3, 0);
		level.Activate();
		Input.SetAxis("Horizontal", 1);
		Assert.True(Engine.RunUntil(() => plant.enemyDazed, 1));
		Assert.True(Engine.RunUntil(() => level.player.transform.position.y > 5, 1));
		Assert.True(level.controller.IsAlive());
		Engine.Run(0.5f);
		Assert.True(plant.particleSystem.enableEmission && plant.animation.IsPlaying("crouch"));
		// The crouch plays at double speed and holds its last frame.
		Assert.Equal(1, plant.animation["crouch"].time);
		Assert.Contains(plant.snoreAudio, plant.audio.played);
		Assert.True(Engine.RunUntil(() => !plant.enemyDazed, 4));
		Assert.True(plant.animation.IsPlaying("idle"));
	}
}
