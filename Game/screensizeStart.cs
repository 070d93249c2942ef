/*
 * Builds the start menu: it picks a background texture by screen aspect ratio, stretches it over
 * the whole screen, and shows either a single start button or a continue and new-game pair
 * depending on whether a saved level exists. Button sizes and positions are fractions of the
 * screen, turned into pixel insets in Awake; Start then plays the menu music.
 */
using UnityEngine;

public class screensizeStart : MonoBehaviour {

public int levelReached;
public bool alreadySavedGame;
public float resolutionWidth;
public float resolutionHeight;
public float ratio;

public Texture2D startScreenA;
public Texture2D startScreenB;

//play button
public GameObject startButton;
public float startButtonSizeW=0.3f;
public float startButtonSizeH=0.25f;
public float startButtonPosX=0.55f;
public float startButtonPosY=0.55f;

//continue button
public GameObject continueButton;
public float continueButtonSizeW=0.4f;
public float continueButtonSizeH=0.20f;
public float continueButtonPosX=0.5f;
public float continueButtonPosY=0.48f;

//new game button
public GameObject newGameButton;
public float newGameButtonSizeW=0.4f;
public float newGameButtonSizeH=0.20f;
public float newGameButtonPosX=0.5f;
public float newGameButtonPosY=0.7f;

//music
public AudioClip menuMusic;


void Start () {
	
	audio.clip = menuMusic;
	audio.Play();
	
	
}

void Awake() {
	
	
		// PlayerPrefs.GetInt returns 0 for a key never stored, so a first run counts as having no
		// saved game.
		levelReached=PlayerPrefs.GetInt("levelReached");
		
		if(levelReached>=1) alreadySavedGame=true;
		
		//get the resolution
		resolutionWidth=Screen.width;
		resolutionHeight=Screen.height;
		
		//get the ratio
		ratio=resolutionWidth/resolutionHeight;
		
		Rect inset;
		
		//4:3 or 3:2
		if(ratio<1.4f){
			// Example: 1024x768 gives 1.33, below 1.4, so startScreenB is used; 1920x1080 gives
			// 1.78 and takes startScreenA.
			guiTexture.texture=startScreenB;
			
			// Both branches set the same full-screen inset from the origin; only the texture
			// differs.
			inset=guiTexture.pixelInset;
			inset.width=resolutionWidth;
			inset.height=resolutionHeight;
			
			inset.x=0;
			inset.y=0;
			guiTexture.pixelInset=inset;
			
		}
		//16:9+
		else{
			guiTexture.texture=startScreenA;
			
			inset=guiTexture.pixelInset;
			inset.width=resolutionWidth;
			inset.height=resolutionHeight;
				
			inset.x=0;
			inset.y=0;
			guiTexture.pixelInset=inset;
			
		}
		
		//check if a game has been saved already or not
		if(alreadySavedGame==false){
			
			startButton.guiTexture.enabled=true;
			continueButton.guiTexture.enabled=false;
			newGameButton.guiTexture.enabled=false;
			
			//start button pos/size
			inset=startButton.guiTexture.pixelInset;
			// Sizes are fractions of the screen, so 0.3 of a 1024-pixel width gives 307.2 pixels.
			inset.width=resolutionWidth*startButtonSizeW;
			inset.height=resolutionHeight*startButtonSizeH;
			
			//start button pos/size
			inset.x=resolutionWidth*startButtonPosX;
			// Insets count y from the bottom, so this turns a top-based fraction into a bottom
			// edge: at 768 high, PosY 0.55 and height 192 give 768-422.4-192=153.6.
			inset.y=resolutionHeight-resolutionHeight*startButtonPosY-inset.height;
			startButton.guiTexture.pixelInset=inset;
		
		
		}
		else if(alreadySavedGame==true){
			
			startButton.guiTexture.enabled=false;
			continueButton.guiTexture.enabled=true;
			newGameButton.guiTexture.enabled=true;
			
			//continue button pos/size
			inset=continueButton.guiTexture.pixelInset;
			inset.width=resolutionWidth*continueButtonSizeW;
			inset.height=resolutionHeight*continueButtonSizeH;
			
			//continue button pos/size
			inset.x=resolutionWidth*continueButtonPosX;
			inset.y=resolutionHeight-resolutionHeight*continueButtonPosY-inset.height;
			continueButton.guiTexture.pixelInset=inset;
			
			//new game button pos/size
			inset=newGameButton.guiTexture.pixelInset;
			inset.width=resolutionWidth*newGameButtonSizeW;
			inset.height=resolutionHeight*newGameButtonSizeH;
			
			//new game button pos/size
			inset.x=resolutionWidth*newGameButtonPosX;
			inset.y=resolutionHeight-resolutionHeight*newGameButtonPosY-inset.height;
			newGameButton.guiTexture.pixelInset=inset;
		
		}
		
}//end Awake

}//end class
