/*
 * Loops the swing animation with a delay before each play, stops it when the player dies, and
 * flags contact from a player without a mask.
 */
using UnityEngine;
using System.Collections;

public class SwingHazard : MonoBehaviour {

controllerScript playerController;
GameObject player;
public float swingSpeed=1;
public float delay=0;
public bool activeSwing;

void Start () {
	
	player = GameObject.FindWithTag("Player"); 
	playerController = (controllerScript)player.GetComponent(typeof(controllerScript));

	// Set once at start, so later changes to swingSpeed are not applied.
	animation["swing"].speed=swingSpeed;
	
}	
	
	

void Update () {
	
	if(playerController.IsAlive()==false){
		animation.Stop();
		activeSwing=false;
	}
	else if(!animation.IsPlaying("swing") && activeSwing==false) StartCoroutine(swing());
}//end update class

void OnTriggerEnter(Collider other) {

	if(playerController.HasMask()==false && (other.gameObject.tag == "Player" ) ){
		playerController.EnemyContact=true;
	}

}//end oncollision

IEnumerator swing(){
	
	// Set before the wait so Update starts no second coroutine meanwhile; after Play, the
	// IsPlaying check blocks restarts instead.
	activeSwing=true;
	
	//delay
	yield return new WaitForSeconds(delay);
	
	animation.Play();
	activeSwing=false;

}//end coroutine

}//end class
