using System;
using UnityEngine;

/// <summary>
/// The start: builds level1 as its scene holds it, holds right on the keyboard, steps the engine's
/// stand-in until the level is completed or 60 s pass, and prints what the scripts did.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.Reset();
		PlayerPrefs.SetInt("lifes", 3);
		Level level = Level.Build("level1");
		level.Checkpoint(10);
		level.Gem(5);
		level.Gem(15);
		level.Gem(20);
		level.Activate();

		Input.SetAxis("Horizontal", 1);
		bool completed = Engine.RunUntil(() => level.hud.levelCompletePanel.activeSelf, 60);

		Console.WriteLine("level1 " + (completed ? "completed" : "not completed") + " after " + Time.time.ToString("0.00") + " s");
		Console.WriteLine("HUD: lifes " + level.ui.lifesText.text + ", gems " + level.ui.gemsText.text);
		Console.WriteLine("saved: lifes " + PlayerPrefs.GetInt("lifes") + ", gems " + PlayerPrefs.GetInt("gems")
			+ ", levelReached " + PlayerPrefs.GetInt("levelReached") + ", stars " + PlayerPrefs.GetInt("levelStars1"));
		AudioSource music = level.completed.audio;
		Console.WriteLine("music: " + (music.clip == null ? "none" : music.clip.name + (music.isPlaying ? " playing" : " stopped")));
		Console.WriteLine("scene loaded: " + Application.loadedLevelName);
		foreach (string error in Debug.errors)
			Console.WriteLine("error: " + error);
	}
}
