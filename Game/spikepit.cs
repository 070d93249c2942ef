/*
 * Sets the player's EnemyContact flag when the player enters this trigger without a mask; the
 * controller is cached in Start.
 */
using UnityEngine;

public class spikepit : MonoBehaviour {

controllerScript playerController;
GameObject player;

void Start () {
	
	player = GameObject.FindWithTag("Player"); 
	playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
	
}	

void OnTriggerEnter(Collider other) {

	if(playerController.HasMask()==false && (other.gameObject.tag == "Player" ) ){
		playerController.EnemyContact=true;
	}
	
}//end oncollision

}//end class
