/*
 * Marks the player as in a tunnel when the player-tagged collider enters this trigger; this script
 * sets the flag but never clears it.
 */
using UnityEngine;

public class tunneltrigger : MonoBehaviour {
	
public GameObject player;
public controllerScript playerController;

void Awake(){	
	
	player = GameObject.FindWithTag("Player"); 
	playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
	

}//end awake

void OnTriggerEnter (Collider other) {
		
	if(other.gameObject.tag=="Player"){
		playerController.inTunnel=true;
	}
}//end ontrigger


}//end class
