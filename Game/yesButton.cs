/*
 * Continue button that tints while pressed; on mouse release, on a click, or on releasing Jump
 * while its texture is shown, it sends MoreLifes to the main camera and HideContinue to the tagged
 * controls object.
 */
using UnityEngine;

public class yesButton : MonoBehaviour {

private GUITexture gui;
public Color pressedColor;
public Color normalColor;
public Texture2D loadingTexture;
public bool loadLevel=false;

	void Awake() {
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		
	}
	
	void LateUpdate(){
		//continue game
		if(Input.GetButtonUp ("Jump") && gameObject.guiTexture.enabled==true){
			
			//other functions
			GameObject.FindWithTag("MainCamera").SendMessage("MoreLifes");
			GameObject.FindWithTag("guiControls").SendMessage("HideContinue");
			
		}//continue game
		
	}//end update
	
	void OnMouseUp() {
	
		gui.color = normalColor;
		GameObject.FindWithTag("MainCamera").SendMessage("MoreLifes");
		GameObject.FindWithTag("guiControls").SendMessage("HideContinue");
		
	}
	
 void OnMouseDown() {
		gui.color = pressedColor;
	}
	
	
void OnClick() {
			
		GameObject.FindWithTag("MainCamera").SendMessage("MoreLifes");
		GameObject.FindWithTag("guiControls").SendMessage("HideContinue");
	}	
			
}//end class
