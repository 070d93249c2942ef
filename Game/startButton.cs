/*
 * Menu button that tints while pressed, then on release draws a full-screen loading texture and
 * loads the next scene from OnGUI; the new-game variant first clears all saved preferences.
 */
using UnityEngine;

public class startButton : MonoBehaviour {
	
	public  Texture2D loadingTexture;
	public bool loadLevel=false;
	private GUITexture gui;
	
	public Color pressedColor;
	
	public Color normalColor;

	public bool newGameButton;
	
	
	void Awake() {
		gui = (GUITexture)GetComponent(typeof(GUITexture));
	}
	
	
	
	void OnMouseUp() {
	
		if(newGameButton==true){
			PlayerPrefs.DeleteAll();
		}
	
		gui.color = normalColor;
		loadLevel=true;
	 
	}
	
 void OnMouseDown() {
		gui.color = pressedColor;
	}
	
	
	
		void OnGUI(){
			
				//hide guistuff outside level
				if(loadLevel==false) return;
					
				//draw the loading texture
				GUI.DrawTexture(new Rect(0, 0,Screen.width,Screen.height), loadingTexture, ScaleMode.StretchToFill);
					
				//load level
				if(newGameButton==true){
					// Sets three lives, since the DeleteAll in OnMouseUp cleared every saved key.
					PlayerPrefs.SetInt("lifes",3);
					Application.LoadLevel("story");
				}
				else Application.LoadLevel("levelselect");
			
			}//end gui
			
			
}//end class
