using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a level in code as its scene would hold it: objects are made inactive, then Activate wakes
/// them together, as a scene load does. The example and the tests build their levels with it.
/// </summary>
public class Level
{
	public readonly List<GameObject> objects = new List<GameObject>();
	public readonly List<GameObject> hidden = new List<GameObject>();
	public GameObject player;
	public controllerScript controller;
	public ButtonOnPress leftTouch, rightTouch, jumpTouch, sneakTouch, crouchTouch;
	public GameObject startPos;
	public GameObject guiControls;
	public screensize hud;
	public UIcall ui;
	public GameObject completed;
	public levelcompletedtrigger end;
	public GameObject playerMesh;

	// An inactive object of the scene, tagged and placed.
	public GameObject Add(string name, string tag = "Untagged", Vector3 position = default(Vector3))
	{
		GameObject o = new GameObject(name);
		o.SetActive(false);
		o.tag = tag;
		o.transform.position = position;
		objects.Add(o);
		return o;
	}

	// An object the scene holds inactive.
	public GameObject Hidden(string name, string tag = "Untagged")
	{
		GameObject o = Add(name, tag);
		hidden.Add(o);
		return o;
	}

	// An object with a box collider, solid or a trigger.
	public GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, string tag = "Untagged")
	{
		GameObject o = Add(name, tag, position);
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return o;
	}

	public static AudioClip Clip(string name, float length = 1)
	{
		return new AudioClip(name, length);
	}

	// An animation player holding each named clip, of the given length.
	public static Animation Clips(GameObject o, float length, params string[] names)
	{
		Animation animation = o.AddComponent<Animation>();
		foreach (string name in names)
			animation.AddClip(new AnimationClip(name, length), name);
		return animation;
	}

	public void Activate()
	{
		Engine.Activate(objects.FindAll(o => !hidden.Contains(o)).ToArray());
	}

	/// <summary>
	/// The parts every level holds: a floor, the player at the start, the HUD and its panels, the UI
	/// texts and the end trigger, tagged "completed", at endX. The scene's name is the loaded level's.
	/// </summary>
	public static Level Build(string sceneName, float endX = 30)
	{
		Level level = new Level();
		Application.LoadLevel(sceneName);
		level.Box("floor", new Vector3(endX / 2, -0.5f, 0), new Vector3(endX + 40, 1, 4));
		level.startPos = level.Add("start", "StartPosTag", new Vector3(0, 0, 0));
		level.playerMesh = level.Add("wilson mesh", "PlayerMesh");
		level.playerMesh.AddComponent<Renderer>();

		level.guiControls = level.Add("guiControls", "guiControls");
		level.hud = level.guiControls.AddComponent<screensize>();
		level.hud.BossText = level.Hidden("boss text");
		level.hud.levelCompletePanel = level.Hidden("level complete panel");
		level.hud.continueButton = level.Add("continue button");
		level.hud.continueButton.transform.parent = level.hud.levelCompletePanel.transform;
		level.hud.continueButton.AddComponent<GUITexture>();
		level.hud.continueButton.AddComponent<continuecompleteButton>();
		level.hud.pausePanel = level.Hidden("pause panel");
		level.hud.starOne = level.Hidden("star one");
		level.hud.starTwo = level.Hidden("star two");
		level.hud.starThree = level.Hidden("star three");
		level.hud.touchControls = level.Add("touch controls");
		level.hud.UIPanel = level.Add("UI panel");

		GameObject uiCall = level.Add("UI texts", "UIcall");
		level.ui = uiCall.AddComponent<UIcall>();
		level.ui.lifesText = level.Add("lifes text").AddComponent<GUIText>();
		level.ui.gemsText = level.Add("gems text").AddComponent<GUIText>();
		level.ui.levelCompletedText = level.Add("level completed text").AddComponent<GUIText>();

		level.player = level.Add("wilson", "Player");
		CharacterController body = level.player.AddComponent<CharacterController>();
		body.center = new Vector3(0, 1, 0);
		level.player.AddComponent<AudioSource>();
		level.controller = level.player.AddComponent<controllerScript>();
		level.controller.isControllable = true;
		level.controller.maskObj = level.Add("mask");
		level.controller.maskObj.AddComponent<Renderer>();
		level.controller.maskObj.transform.parent = level.player.transform;
		level.controller.wilsonMaterial = new Material();
		level.leftTouch = level.Touch("left");
		level.rightTouch = level.Touch("right");
		level.jumpTouch = level.Touch("jump");
		level.sneakTouch = level.Touch("sneak");
		level.crouchTouch = level.Touch("crouch");
		level.controller.leftTouch = level.leftTouch;
		level.controller.rightTouch = level.rightTouch;
		level.controller.JumpTouch = level.jumpTouch;
		level.controller.SneakTouch = level.sneakTouch;
		level.controller.CrouchTouch = level.crouchTouch;
		level.controller.chime = Clip("chime", 0.5f);
		level.controller.lifeAudio = Clip("life", 0.5f);
		level.controller.jumpAudio = Clip("jump", 0.5f);
		level.controller.jumpDoubleAudio = Clip("double jump", 0.5f);
		level.controller.deathAudio = Clip("death", 0.5f);

		level.completed = level.Box("end", new Vector3(endX, 1, 0), new Vector3(1, 4, 4), true, "completed");
		level.completed.AddComponent<AudioSource>();
		level.end = level.completed.AddComponent<levelcompletedtrigger>();
		level.end.backgroundMusic = Clip("level music", 120);
		level.end.completeMusic = Clip("complete music", 5);
		return level;
	}

	private ButtonOnPress Touch(string name)
	{
		GameObject button = Add(name + " button");
		button.transform.parent = hud.touchControls.transform;
		return button.AddComponent<ButtonOnPress>();
	}

	// A checkpoint flag the player can pass through.
	public checkpoint Checkpoint(float x)
	{
		GameObject flag = Box("checkpoint", new Vector3(x, 1, 0), new Vector3(1, 2, 4), true, "Checkpoint");
		flag.AddComponent<AudioSource>();
		Clips(flag, 1, "activated", "wind");
		checkpoint script = flag.AddComponent<checkpoint>();
		script.flag = new Material();
		script.texture = new Texture2D("flag");
		script.continueAudio = Clip("continue");
		return script;
	}

	// A gem, tagged "diamonds", that the player picks up.
	public GameObject Gem(float x, float y = 1)
	{
		GameObject gem = Box("gem", new Vector3(x, y, 0), new Vector3(0.5f, 0.5f, 0.5f), true, "diamonds");
		gem.AddComponent<diamondpickup>();
		return gem;
	}
}
