using UnityEngine;

public class throwingObj : MonoBehaviour {

controllerScript playerController;
GameObject player;
private Vector3 startPos;

public int timeTillDestroy=2;
float timeDestroy;
public bool ObjHit;

public float distanceMax=20;

float timeCreated;
public float hitDelay;

public bool audioToggle;
public AudioClip travelingAudio;
public AudioClip hitAudio;
public bool hitAudioDone;


void Start () {
	
	player = GameObject.FindWithTag("Player"); 
	playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
	startPos=transform.position;
	
}	
	
	

void Update () { 

		//traveling sound
		if(audioToggle==true && travelingAudio!=null && audio.isPlaying==false){
			
			audio.clip=travelingAudio;
			audio.Play();
		}

		// Distance is measured from where the object was spawned.
		float distance= Vector3.Distance(transform.position,startPos);
		
		timeCreated+=Time.deltaTime;
		
		if(ObjHit==true){
			
			timeDestroy+=Time.deltaTime;
			
			//coconut sound
			if(audioToggle==true && hitAudio!=null){
				// Plays the hit clip only once, even though this runs every frame after a hit.
				if(audio.isPlaying==false || audio.clip!=hitAudio){
					if(hitAudioDone==false){
						audio.clip=hitAudio;
						audio.Play();
						hitAudioDone=true;
					}//end hitaudio done
				}//end second condition
			}//end first condition
			
		}//end obj hit
		
		//destroy some time after the hit
		if(timeDestroy>timeTillDestroy) Destroy(this.gameObject);
		
		//get weight down
		if(distance>distanceMax*0.75f) rigidbody.useGravity=true;
		
		//destory after distance reached
		if(distance>distanceMax) Destroy(this.gameObject);

		
}//end update class

void OnCollisionEnter(Collision collision) {

	rigidbody.useGravity=true;
	
	if(playerController.HasMask()==false){
	
		if(collision.gameObject.tag == "Player" ){
			
				playerController.EnemyContact=true;
				ObjHit=true;
				
		}
		
		
		// Hits on anything else only count after hitDelay seconds, so contact at spawn is ignored;
		// with a mask on, no hit is ever recorded.
		if(timeCreated>hitDelay) ObjHit=true;
		
	}
	
}//end oncollision

}//end class
