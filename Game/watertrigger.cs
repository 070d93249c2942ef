using UnityEngine;

public class watertrigger : MonoBehaviour {

GameObject player;
controllerScript playerController;
public GameObject splash;
public AudioClip splashAudio;
public float splashVolume=2;

	
	void Awake(){
		// Added here so the splash sound has a source to play from.
		gameObject.AddComponent(typeof(AudioSource));
		
	}
	
	void Start(){
		player = GameObject.FindWithTag("Player"); 
		playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
	}
	

	void OnTriggerEnter (Collider other) {
		
		//instantiate
		var position = other.transform.position; // your position
		// The splash appears where the object crossed, at the water surface height.
		position.y = transform.position.y;
		
		var rotation = Quaternion.Euler(-90, 0, 0); // the rotation
		
		Instantiate(splash, position, rotation);
		
		//play audio (once)
		audio.PlayOneShot(splashAudio,splashVolume);
		
		//change player
		if(other.gameObject.tag == "Player") {
			
			//let player die first, so he cant control movement
			playerController.playerAlive=false;
			//remove player display
			GameObject.FindWithTag("PlayerMesh").renderer.enabled=false;
			//do water death
			playerController.hitWater=true;
			
		}//end gamover

	
	}//end ontriggerenter
	

}//end class
