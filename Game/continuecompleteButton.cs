/*
 * Draws a full-screen loading texture and loads the level select scene once the button is clicked,
 * or Jump is held while its texture is enabled.
 */
using UnityEngine;

public class continuecompleteButton : MonoBehaviour 
{
	
	public void LateUpdate()
	{
		if(Input.GetButton("Jump") && gameObject.guiTexture.enabled == true)
		{
			loadLevel = true;
		}
	}
	
	
	public void OnClick() 
	{
		loadLevel = true;
	}
	
	public Texture2D loadingTexture;
	public bool loadLevel = false;
	
	public void OnGUI () 
	{
		if(loadLevel == false)
			return;
			
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), loadingTexture, ScaleMode.StretchToFill);
		Application.LoadLevel("levelSelect");
	}
}
