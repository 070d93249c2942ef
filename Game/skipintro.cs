using UnityEngine;

public class skipintro : MonoBehaviour {
	
	//applying a loading texture
	public  Texture2D loadingTexture;
	public bool loadLevel=false;
	
	
		void OnGUI(){
			
			//hide guistuff outside level
				if(loadLevel==false) return;
					
				//draw the loading texture
				GUI.DrawTexture(new Rect(0, 0,Screen.width,Screen.height), loadingTexture, ScaleMode.StretchToFill);
					
				//load level
				Application.LoadLevel("levelselect");
			
			}//end gui
			
		/// <summary>
		/// Only flags the load; OnGUI draws the loading texture and then loads level select.
		/// </summary>
		void OnClick(){
			loadLevel=true;		
		}//end onclick

}//end class
