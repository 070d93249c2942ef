/*
 * Shows the start button alone when no progress is saved, or the continue and new-game buttons
 * when a levelReached of 1 or more is stored.
 */
using UnityEngine;

[System.Serializable] 
public class start : MonoBehaviour {
	
	public int levelReached;
	public bool alreadySavedGame;
	public GameObject startButton;
	public GameObject continueButton;
	public GameObject newGameButton;
	
	
	public void Start () {
		
	// A missing key reads as 0, which leaves only the start button visible.
	levelReached = PlayerPrefs.GetInt ("levelReached");
		
		if( levelReached >= 1)
			alreadySavedGame = true;

		
		if(alreadySavedGame == false){
			
		startButton.SetActive(true);
		continueButton.SetActive(false);
		newGameButton.SetActive(false);
			
			}
		else 
		{
		startButton.SetActive(false);
		continueButton.SetActive(true);
		newGameButton.SetActive(true);
		}
		
	}
}
