/*
 * A menu button whose click makes its next GUI pass cover the screen with a loading texture and
 * load a scene. A fresh game goes to the story scene, and a saved game goes to level select. Awake
 * reads the saved progress, OnClick arms loadLevel, and OnGUI does the loading.
 */
using UnityEngine;

[System.Serializable] 
public class Button : MonoBehaviour {
		
	public Texture2D loadingTexture;
	public bool loadLevel;
	private GUITexture gui;
	public bool newGameButton;
	public string levelSelectName = "levelselect";
	public string storySceneName = "story";
	public bool gameStarted;


	
	public void Awake () {
		// A missing key reads as 0, so only a saved levelReached other than 0 counts as a started
		// game.
		if(	PlayerPrefs.GetInt ("levelReached") != 0)
				gameStarted = true;
		
		Debug.Log ( PlayerPrefs.GetInt ("levelReached"));

	}
	
	
	
	public void	OnGUI() {
		if(loadLevel == false)
			return;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), loadingTexture, ScaleMode.StretchToFill);
		
		// Lives are reset to 3 only on this path, after OnClick has already wiped every saved
		// pref.
		if(newGameButton == true || gameStarted == false) {
			PlayerPrefs.SetInt("lifes", 3);
			Application.LoadLevel(storySceneName);
			}
		else
			Application.LoadLevel(levelSelectName);
	}
	
	
	
	public void	OnClick() {

		if(newGameButton == true || gameStarted == false)
		PlayerPrefs.DeleteAll();

		
		loadLevel	=	true;
	}

}
