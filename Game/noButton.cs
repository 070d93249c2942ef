/*
 * Once a mouse-up, a click or a LoadLevelAction call sets loadLevel, draws a full-screen loading
 * texture, clears all saved PlayerPrefs and loads the startScreen scene.
 */
using System;
using UnityEngine;

[Serializable]
public class noButton : MonoBehaviour
{

	public GameObject player;
	public levelsScreen playerController;
	
	public Texture2D loadingTexture;
	public bool loadLevel;

	public virtual void Awake(){
		
		// This needs the "MainCamera" tag on the main camera
		
		player = GameObject.FindWithTag("MainCamera");
		playerController = (levelsScreen)player.GetComponent("levelsScreen");
		
	}
	
	public virtual void OnMouseUp()	{
		
		loadLevel = true;
		
	}

	public virtual void OnMouseDown()	{
	
	}
	
	public virtual void OnGUI()	{
		
		// Nothing is drawn or loaded until loadLevel is set; PlayerPrefs.DeleteAll then removes
		// every stored key.
		if (!loadLevel) return;
				
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingTexture, ScaleMode.StretchToFill);
		
		PlayerPrefs.DeleteAll();
    		
    	Application.LoadLevel("startScreen");
		
	}
	
	public virtual void LoadLevelAction()	{
		
		loadLevel = true;
		
	}
	
	public virtual void OnClick()	{
		loadLevel = true;
	}

	public virtual void Main()
	{
	}
}
