/*
 * Mirrors contact with colliders tagged "enemy" into the player's EnemyContact flag: set on entry,
 * cleared on exit.
 */
using UnityEngine;

[System.Serializable]
public class enemyTrigger : MonoBehaviour {

	public GameObject player;
	public controllerScript playerController;

	public void Awake (){
		// An object tagged Player with a controllerScript must exist by Awake.
		player = GameObject.FindWithTag("Player");
		playerController = player.GetComponent<controllerScript>();
		
	}
	
	public void OnTriggerEnter (Collider other){
	
		
		if(other.gameObject.tag == "enemy"){
			print("en");
			playerController.EnemyContact = true;
		}
	}
	
	public void OnTriggerExit (Collider other){
	
		if(other.gameObject.tag == "enemy"){
			playerController.EnemyContact = false;
		}
	}
	
	
}
