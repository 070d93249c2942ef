/*
 * Each LateUpdate the plant bites a nearby, level, visible player, turns its neck toward one
 * within looksAtDistance, or eases the neck back. When the player touches its trigger, it bounces
 * or hurts the player and becomes dazed. While dazed it crouches and snores with particles for
 * dazedTime seconds. eatPlayer kills the player, but dazes the plant instead when the player has
 * the mask.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class flytrap : MonoBehaviour {

	private controllerScript playerController;
	private GameObject player;
	
	public float looksAtDistance = 5;
	public float dampSpeed = 2;
	public float lookSpeed = 10;
	public float deathDistance = 1.8f;
	
	private Quaternion startRotation;
	public GameObject neck;
	
	
	

	public bool enemyDazed;
	private float dazedTimer;
	public float dazedTime = 5;
	public bool jumpPad = true;
	public float jumpPadHieght = 15;
	
	public AudioClip biteAudio;
	public AudioClip hitAudio;
	public AudioClip snoreAudio;
	
	
	public void Start () {
		player = GameObject.FindWithTag("Player");	
		playerController = player.GetComponent<controllerScript>();	
		startRotation = neck.transform.rotation;	
		particleSystem.enableEmission = false;
	}


	public void LateUpdate () {
	
		float distance = Vector3.Distance(transform.position, player.transform.position);	
		if(enemyDazed == false){
		
			// The height test passes when the player is anywhere below, or less than 1.8 units
			// above, the plant's origin. A new eatPlayer starts every frame while the test holds.
			if((player.transform.position.y - transform.position.y) < 1.8f && distance < deathDistance && 		playerController.IsAlive() && !playerController.IsSneaking())
				StartCoroutine(eatPlayer());
			else if((player.transform.position.y - transform.position.y) < 1.8f && distance < looksAtDistance)
				neck.transform.LookAt(player.transform.position);
			else{
				// A factor of deltaTime times dampSpeed eases the neck back more slowly as it
				// nears startRotation.
				neck.transform.rotation = Quaternion.Lerp(neck.transform.rotation, startRotation, 				Time.deltaTime*(dampSpeed));
			}
		}else{
			if(!audio.isPlaying || audio.clip == snoreAudio && particleSystem.enableEmission == true){
				audio.clip = snoreAudio;
				audio.Play();
			}
			particleSystem.enableEmission = true;
			animation.CrossFade("crouch",0.6f);
			dazedTimer+=Time.deltaTime;
			// Particles stop 2 s before the daze ends: with dazedTime 5 they show for the first 3
			// s.
			if(dazedTimer > dazedTime-2)
				particleSystem.enableEmission = false;
				
			if(dazedTimer > dazedTime){
				enemyDazed = false;
				animation.Blend("crouch",0,0.6f);
				animation.CrossFade("idle",0.2f);
				particleSystem.Clear();
			}
		}
	}
	
	public IEnumerator eatPlayer ()
	{
	   if(!playerController.HasMask()){
			animation.CrossFade("bite",0.2f);
				
			playerController.playerAlive = false;
			if(!audio.isPlaying || audio.clip == biteAudio){
				audio.clip = biteAudio;
				audio.Play();
			}
			yield return new WaitForSeconds(0.2f);
		    // The object tagged PlayerMesh is hidden 0.2 s after the bite.
		    GameObject.FindWithTag("PlayerMesh").renderer.enabled = false;
		}else{
			enemyDazed = true;
			dazedTimer = 0;
		}
			
	}
	
	public void OnTriggerStay (Collider other) {
		if(other.gameObject.tag == "Player"){ 
			// This restarts the timer on every frame the player stays, so the daze ends dazedTime
			// after the player leaves.
			enemyDazed = true;
			dazedTimer = 0;
		}
	}
	
	public void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			
			if(playerController.IsAlive()){
				if(!audio.isPlaying || audio.clip == hitAudio){
					audio.clip = hitAudio;
					audio.Play();
				}
				if(jumpPad)
					playerController.BounceEnemy(jumpPadHieght);
				else
					playerController.HitEnemy = true;
			}
			
			if(enemyDazed == false){
				enemyDazed = true;
				dazedTimer = 0;
			}
		}	
	}
	
	
	public void Awake () {
		animation["idle"].wrapMode = WrapMode.Once;
		animation["bite"].wrapMode = WrapMode.Once;
		animation["crouch"].wrapMode = WrapMode.ClampForever;
		animation["look"].wrapMode = WrapMode.Loop;	
		
		// bite and crouch on layer 2 override idle and look on layer 1.
		animation["idle"].layer = 1;
		animation["bite"].layer = 2;
		animation["crouch"].layer = 2;
		animation["look"].layer = 1;
	
		animation["crouch"].speed = 2;
	}
}
