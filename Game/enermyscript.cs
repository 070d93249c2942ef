/*
 * Drives a CharacterController enemy along x from Update. With stops, it switches between walking
 * and standing on the shared time counter. It throws rigidbodies through the ThrowObj coroutine,
 * turns back at walls or beyond its patrol range, and cheers while the player is dead. It dies
 * once, either when the player enters its trigger or when HitByMask is called, and then
 * EnemyDisappear shrinks its collider and deactivates it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enermyscript : MonoBehaviour {

	public bool enemyActive = true;
	public bool actived = true;
				
	private CharacterController controller;
	private Vector3 startPos;
	private controllerScript playerController;
	private GameObject player;
	
	
	private Vector3 moveDirection; 
	public float speed = 5;
	public float speedAnimationNormal = 5;
	private float orginalSpeed;
	public float gravity = 20;
	
	private float time;
	
	public bool patrol = true;
	public float distanceRange = 10;
	private float distance;
	private bool stopped = false;
	public bool stops = true;
	public float walkingTime = 5;
	public float stoppedTime = 10;
	
	public float turnSpeed = 10;
	
	private Vector2 rotationRange = new Vector2(-90,90);
  	private float rotationY; 
  	private bool turning;
  	
  	
  	public bool facesCamera;
  	public bool direction = true;
  	private bool hitByPlayer;
  	
  	
  	public bool throwSomething = true;
  	public Rigidbody throwingObject;
  	public GameObject weaponObj;
  	public bool characterWeapon;
  	public bool weaponGrab;
  	public bool throwsWhenStopped = true;
  	public float throwTimer;
  	public float throwInterval = 2;
  	public float animationFireFrame = 18;
  	public Vector3 throwingVelocity = new Vector3(1,0,1);
  	public Vector3 throwingTorque = new Vector3(0,0,0);
  	public Vector3 projectileOffset = new Vector3(0,1,0);
  	
  	
  	private bool enermyAlive = true;
  	private float colliderHeightStart;
  	private Vector3 colliderCenterStart;
  	public AudioClip soundDieing;
	public AudioClip soundThrow;
	public AudioClip soundCheer;
	public AudioClip soundGeneral;
	private bool dieing;
	public Vector3 inFront;
  				
	public void Awake ()
	{
		hitByPlayer = false;
		
		controller = GetComponent<CharacterController>();
		startPos = transform.position;
		orginalSpeed = speed;
		player = GameObject.FindWithTag("Player");
		playerController = player.GetComponent<controllerScript>();
		
		// Starting half a second short of throwInterval makes the first throw come just over 0.5 s
		// after throwing is allowed, for example 1.5 rising past 2.
		throwTimer = throwInterval-0.5f;
	  	if(throwSomething)
			animation["shoot"].wrapMode = WrapMode.Once;
			
		// A grabbed weapon stays hidden until thrown.
		if (characterWeapon){
			if(weaponGrab)
				weaponObj.renderer.enabled = false;
			else
				weaponObj.renderer.enabled = true;	
		}
		
		colliderHeightStart = controller.height;
		colliderCenterStart = controller.center;	
		
		// The walk clip is scaled to movement speed: speed 10 with speedAnimationNormal 5 plays it
		// at 2x.
		animation["walk"].speed = speed/speedAnimationNormal;
		Main();
	
	}
	public IEnumerator EnemyDisappear ()
	{
		// Each frame removes 5% of the remaining height, so a height of 2 drops below 0.2 after
		// about 45 frames. The rate depends on frame rate.
		while(controller.height > 0.2f){
			controller.height = Mathf.Lerp(controller.height,0,0.05f);
			controller.center = Vector3.Lerp(controller.center,new Vector3(0,0.5f,0),0.05f);
			yield return null;
		}
		gameObject.active = false;
	}
	
	public IEnumerator ThrowObj ()
	{
		if(characterWeapon && weaponGrab)
			weaponObj.renderer.enabled = true;
				
		animation.CrossFade("shoot",0.2f);
		// The wait reduces to animationFireFrame/30, the fire frame at 30 fps: 18 gives 0.6 s.
		yield return new WaitForSeconds(animation["shoot"].length - (animation["shoot"].length - animationFireFrame/30));
		
		// The spawn point is 1.2 units toward -x when direction is true, toward +x otherwise, or
		// toward -z for camera-facing enemies, with projectileOffset added after.
		if(facesCamera == false){
			if(direction)
				inFront = new Vector3(transform.position.x - 1.2f,transform.position.y,transform.position.z);
			else if(!direction)
				inFront = new Vector3(transform.position.x + 1.2f,transform.position.y,transform.position.z);
				
				 	
		}else
			inFront = new Vector3(transform.position.x,transform.position.y,transform.position.z-1.2f);	
		
		inFront += projectileOffset;	
					
		if(characterWeapon && !weaponGrab)
			weaponObj.renderer.enabled = false;
			
		Rigidbody objectThrown = (Rigidbody)Instantiate(throwingObject,inFront,transform.localRotation);
		// throwingVelocity is multiplied by 10 and rotated into world space by the enemy's facing,
		// so the default (1,0,1) becomes 10 units per second on local x and z.
		objectThrown.velocity = transform.TransformDirection(throwingVelocity*10);
		objectThrown.AddTorque(transform.TransformDirection(throwingTorque));
		
		
		if(!audio.isPlaying){
			audio.clip = soundThrow;
			audio.Play();
		}
		
		if(characterWeapon)
			if(weaponGrab)
				weaponObj.renderer.enabled = false;
			else{
				// A weapon that is not grabbed reappears one second after the throw.
				yield return new WaitForSeconds(1);
				weaponObj.renderer.enabled = true;	
			}
	  }
	
	public void Update () {
		// Jumped on or hit with the mask: it dies once, then shrinks away.
		if(!enermyAlive || hitByPlayer){
			if(!dieing){
				dieing = true;
				animation.CrossFade("die",0.2f);
				audio.PlayOneShot(soundDieing);
				StartCoroutine(EnemyDisappear());
			}
			return;
		}
		
		//gravity, which the ground stops
		if((controller.collisionFlags & CollisionFlags.Below) != 0) moveDirection.y = 0;
		moveDirection.y -= gravity * Time.deltaTime;
		// x is cleared every frame, so the enemy only moves horizontally when the walking step
		// below sets it.
		moveDirection.x = 0;
		
		//cheer while the player is dead
		if(!playerController.IsAlive()){
			animation.CrossFade("cheer",0.2f);
			if(!audio.isPlaying){
				audio.clip = soundCheer;
				audio.Play();
			}
		}else{
			// With stops it walks walkingTime seconds, then stands stoppedTime seconds.
			time += Time.deltaTime;
			// && binds tighter than ||. The first part ends a walk only when stops is set, and the
			// second ends a stop. With stops off, time grows but never flips.
			if(stops && !stopped && time > walkingTime || stopped && time > stoppedTime){
				stopped = !stopped;
				time = 0;
			}
			
			// Throws every throwInterval seconds; only while standing when throwsWhenStopped.
			if(throwSomething && (stopped || !throwsWhenStopped)){
				throwTimer += Time.deltaTime;
				if(throwTimer > throwInterval){
					StartCoroutine(ThrowObj());
					throwTimer = 0;
				}
			}
			
			// idle or walk is only chosen while shoot is not playing, so a throw is not cut short.
			if(!animation.IsPlaying("shoot")){
				if(stopped) animation.CrossFade("idle",0.2f);
				else animation.CrossFade("walk",0.2f);
			}
			
			// As the shark: back at a wall, or with patrol back toward the start once farther than
			// distanceRange, but only once the last turn has finished.
			distance = Mathf.Abs(transform.position.x - startPos.x);
			// A wall hit wins over patrol. Patrol sets direction true when right of the start,
			// which walks it back toward -x.
			if(!turning && (controller.collisionFlags & CollisionFlags.Sides) != 0) direction = !direction;
			else if(!turning && patrol && distance > distanceRange) direction = transform.position.x > startPos.x;
			
			//turning the enemy
			if(direction) rotationY += -90 * turnSpeed * Time.deltaTime;
			else rotationY += 90 * turnSpeed * Time.deltaTime;
			// rotationY swings at 90*turnSpeed degrees per second within -90..90, so with
			// turnSpeed 10 a full turn takes 0.2 s. turning stays true until a limit is reached,
			// and that blocks further flips.
			rotationY = Mathf.Clamp(rotationY,rotationRange.x,rotationRange.y);
			turning = rotationY != rotationRange.x && rotationY != rotationRange.y;
			
			// Camera-facing ones keep facing the camera; the others face their way.
			if(facesCamera) transform.rotation = Quaternion.Euler(0,180,0);
			else transform.rotation = Quaternion.Euler(0,rotationY,0);
			
			// true walks toward -x.
			if(!stopped) moveDirection.x = direction ? -speed : speed;
		}
		// Move also runs while cheering, so gravity still acts.
		controller.Move(moveDirection * Time.deltaTime);
	}
	
	public void OnTriggerEnter (Collider other){
		if(other.gameObject.tag == "Player"){
			// Touching the player kills this enemy and tells the player's controller it hit one.
			playerController.HitEnemy = true;
			enermyAlive = false;
		}	
	}
	
	public void HitByMask(){
		hitByPlayer = true;
	}
	
	public void Main () {
		animation["idle"].wrapMode = WrapMode.Loop;
		animation["walk"].wrapMode = WrapMode.Loop;
		animation["cheer"].wrapMode = WrapMode.Loop;
		// ClampForever holds the last die pose while the collider shrinks.
		animation["die"].wrapMode  = WrapMode.ClampForever;
		
	}
}
