using UnityEngine;

public class warthogbutt : MonoBehaviour {

public GameObject player;
public controllerScript playerController;

void Awake(){	
	
	player = GameObject.FindWithTag("Player"); 
	playerController = (controllerScript)player.GetComponent(typeof(controllerScript));

}//end awake

void OnTriggerEnter (Collider other) {
		
		
	   if(other.gameObject.tag=="Player"){
			
			//if no shield -> game over
			if(playerController.HasMask()==false) playerController.EnemyContact=true;
			
			//or change mask to hit
			else SendMessageUpwards("HitByMask");
			
		}
}//end ontrigger

void OnTriggerExit (Collider other) {
		
	if(other.gameObject.tag=="Player"){
		
		//player left the trigger => no more enemy contact
		playerController.EnemyContact=false;
	}
}//end ontrigger

}//end class
