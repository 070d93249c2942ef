/*
 * Shows three hint elements while the player-tagged collider stays inside this trigger and hides
 * them when it leaves; objectOne and objectThree use their GUITexture, objectTwo its GUIText, and
 * Start and Update do nothing.
 */
using UnityEngine;

public class HintZone : MonoBehaviour {

public GameObject objectOne;
public GameObject objectTwo;
public GameObject objectThree;

void Start () {
	
		
		
	}

void Update(){	

		
		}//end update
	
void OnTriggerStay (Collider other) {
		
		
		if(other.gameObject.tag=="Player"){
		
		//show object
		objectOne.guiTexture.enabled = true;
		objectTwo.guiText.enabled = true;
		objectThree.guiTexture.enabled = true;
		
		
		}
		
}//end ontrigger
	
	void OnTriggerExit (Collider other) {
		
		if(other.gameObject.tag=="Player"){
		
	//hide object
		objectOne.guiTexture.enabled = false;
		objectTwo.guiText.enabled = false;
		objectThree.guiTexture.enabled = false;
		
		}
	
	}//end OnTriggerExit


}//end class
