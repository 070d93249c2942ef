/*
 * Turns each Escape press into one action picked by inspector flags, with LoadLevel checked before
 * pauseButton: load a scene after hiding the ad banner, toggle pause, or quit.
 */
using UnityEngine;

public class windowEscapeButton : MonoBehaviour {
		
	public bool LoadLevel;
	public string levelToLoad = "levelSelect";

	public bool pauseButton;
	public bool resume;
	public GameObject adMob; // holds the admob object
		
	void Awake () {
		// find the admob game object
		adMob = GameObject.FindGameObjectWithTag("admob");
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (LoadLevel) 
			{
				// check if the admob object was found
				if(adMob != null)
					adMob.SendMessage("HideBanner");
				Application.LoadLevel(levelToLoad);
			}
			else if (pauseButton) 
			{
				// resume false means the game is running, so this press pauses it; each press
				// flips the flag.
				if(resume == false){
					// A timeScale of zero freezes scaled time until the next press sets it back to
					// one.
					Time.timeScale = 0;
					GameObject.FindWithTag("completed").SendMessage("PauseAudio");
					GameObject.FindWithTag("guiControls").SendMessage("ShowResumeScreen");
					resume = true;
				}
				else {
					Time.timeScale = 1;
					GameObject.FindWithTag("guiControls").SendMessage("HideResumeScreen");
					GameObject.FindWithTag("completed").SendMessage("ResumeAudio");
					resume = false;
				}
			}
				
			 else Application.Quit();
		}
	}
}
