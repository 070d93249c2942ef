using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests : Scene
{
	// Spikes, a swing, a warthog's butt and an enemy trigger kill a player without the mask; spikes and the swing spare one with it.
	[Theory]
	[InlineData(typeof(spikepit), false, false)]
	[InlineData(typeof(spikepit), true, true)]
	[InlineData(typeof(SwingHazard), false, false)]
	[InlineData(typeof(SwingHazard), true, true)]
	[InlineData(typeof(warthogbutt), false, false)]
	[InlineData(typeof(enemyTrigger), false, false)]
	public void ContactKillsUnlessMasked(Type hazard, bool mask, bool alive)
	{
		Level level = Level.Build("level3");
		level.controller.mask = mask;
		GameObject o = level.Box("hazard", new Vector3(0, 1, 0), Vector3.one, true);
		Level.Clips(o, 1, "swing");
		o.AddComponent(hazard);
		// The enemy trigger is the player's own sensor; what it senses is tagged "enemy".
		if (hazard == typeof(enemyTrigger))
		{
			o.transform.parent = level.player.transform;
			level.Add("boar", "enemy").AddComponent<CharacterController>();
		}
		level.Activate();
		Engine.Step(3);
		Assert.Equal(alive, level.controller.IsAlive());
		Assert.Empty(Debug.errors);
	}

	// Water drowns the player with a splash at its surface that is gone after its delay.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WaterDrownsWithSplash(bool croc)
	{
		Level level = Level.Build("level3");
		GameObject pool = level.Box("water", new Vector3(0, 0.5f, 0), new Vector3(2, 1, 4), true);
		GameObject splash = Engine.MakePrefab(new GameObject("splash"));
		splash.AddComponent<splashDestroy>().destroyDelay = 1;
		if (croc)
			pool.AddComponent<crocwater>().splash = splash;
		else
			pool.AddComponent<watertrigger>().splash = splash;
		pool.AddComponent<AudioSource>();
		level.Activate();
		Engine.Step(2);
		Assert.False(level.controller.IsAlive());
		Assert.True(level.controller.hitWater);
		Assert.False(level.playerMesh.renderer.enabled);
		GameObject copy = Engine.Objects.Single(o => o.name == "splash(Clone)");
		Assert.Equal(0.5f, copy.transform.position.y);
		Engine.Run(1);
		Assert.False(copy);
	}

	// A tunnel trigger makes the player crouch, and it stays crouched while a ceiling is over it.
	[Fact]
	public void TunnelKeepsPlayerCrouchedUnderItsCeiling()
	{
		Level level = Level.Build("level3");
		level.Box("tunnel", new Vector3(0, 1, 0), new Vector3(4, 2, 4), true).AddComponent<tunneltrigger>();
		level.Box("ceiling", new Vector3(0, 1.7f, 0), new Vector3(4, 1, 4));
		level.Activate();
		Engine.Run(0.5f);
		Assert.True(level.controller.IsCrouching());
		Input.SetAxis("Horizontal", 1);
		Assert.True(Engine.RunUntil(() => !level.controller.IsCrouching(), 1));
		Assert.True(level.player.transform.position.x > 2);
	}

	// A thrown object that hits the player kills it and goes 2 s after the hit; one that misses goes past its distance; a masked player is never hit.
	[Theory]
	[InlineData(-5, 100, false, false, 2.5f)]
	[InlineData(5, 20, false, true, 4)]
	[InlineData(-5, 20, true, true, 2.2f)]
	public void ThrownObjectHitsAndIsDestroyed(float speed, float distanceMax, bool mask, bool alive, float gone)
	{
		Level level = Level.Build("level3");
		level.controller.mask = mask;
		GameObject nut = level.Box("coconut", new Vector3(3, 1, 0), new Vector3(0.5f, 0.5f, 0.5f));
		Rigidbody body = nut.AddComponent<Rigidbody>();
		body.velocity = new Vector3(speed, 0, 0);
		body.useGravity = false;
		throwingObj script = nut.AddComponent<throwingObj>();
		script.distanceMax = distanceMax;
		level.Activate();
		Engine.Run(gone - 0.2f);
		Assert.True(nut);
		Assert.Equal(!mask, script.ObjHit);
		Engine.Run(0.3f);
		Assert.False(nut);
		Assert.Equal(alive, level.controller.IsAlive());
	}

	// The swing stops while the player is dead and swings again, after its delay, once the player is back;
	// each swing that ends comes again after its delay.
	[Fact]
	public void SwingStopsWhilePlayerIsDead()
	{
		PlayerPrefs.SetInt("lifes", 3);
		Level level = Level.Build("level3");
		GameObject o = level.Box("swing", new Vector3(5, 1, 0), Vector3.one, true);
		Level.Clips(o, 1, "swing");
		o.AddComponent<SwingHazard>().delay = 0.5f;
		level.Activate();
		Assert.True(Engine.RunUntil(() => o.animation.isPlaying, 0.6f));
		level.controller.EnemyContact = true;
		Engine.Step(2);
		Assert.False(o.animation.isPlaying);
		Assert.True(Engine.RunUntil(() => level.controller.IsAlive(), 2.5f));
		Engine.Run(0.4f);
		Assert.False(o.animation.isPlaying);
		Engine.Run(0.2f);
		Assert.True(o.animation.isPlaying);
		Assert.True(Engine.RunUntil(() => !o.animation.isPlaying, 1));
		Assert.True(Engine.RunUntil(() => o.animation.isPlaying, 0.6f));
	}
}
