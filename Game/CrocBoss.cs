using UnityEngine;
using System.Collections;
[System.Serializable]
public class CrocBoss : MonoBehaviour
{
	public bool idleState;
	public float idleTimer;
	public float idleTime=5;
	public bool crawlState;
	public bool crawlRunState;
	public bool swimState;
	public bool runState;
	public bool diveState;
	public bool diving;
	public bool jumpState;
	public bool jumping;
	public bool attackState;
	public bool attacking;
	public bool cheerState;
	public bool hitState;
	public bool beingHit;
   	public float crawlSpeed = 2;
	public float crawlRunSpeed =3;
	public float crawlRunAnimationNormal=6; 
	public float runSpeed=6;
	public float swimSpeed=6;
	public float swimSpeedStart;
	public float swimSpeedNormal=6;
	public float swimDepth=-3;
	public float diveSpeed=1.5f;
	public float distanceToDive=3;
	public float attackSpeed=6;
	public bool posRight = true;
	private bool startPosRight;
	public float turnSpeed = 3;
	private float rotationY = -80;
	private float ratio;
	private Vector2 rotationRange = new Vector2(-90,90); 
	private bool directionCheck;
	public float jumpHeight = 12;
	public bool grounded;
	private Vector3 startPos;
	private CharacterController controller;
   	public Vector3 moveDirection;
    	public float gravity = 20;
	private GameObject player;
	private controllerScript playerController;
	private bool playerPos = true;
	private float playPosNeg;
	private float platformPosNeg;
	private bool platformPos;
	private bool hitPlayer;
	public int lives = 3;
	private int startLives;
	public float speed;
	public bool inWater;
	private int layerMask=1 << 2;
	private int layerMaskB=1 << 4;
	private float timer;
	public float playTime=5;
	public float playTimeNo=4;
	public float playTimeNoOffset=4;
	private float startPlayTimeNo;
	private float startPlayTimeNoOffset;
	public bool canSeeWall;
	public bool bossAlive;

	//Boss Audio
	public AudioClip attackAudio; //Boss attacking
	public AudioClip runAudio; //running
	public AudioClip walkAudio; //walking
	public AudioClip hitAudio; //Getting hit
	public AudioClip waterAudio; //swimming
	public AudioClip tiredAudio; //getting tired
	public AudioClip deathAudio; //dying
	public AudioClip cheerAudio; //cheering
	
	//Level limits
	public float leftLimit = -49; //level limit (left)
	public float rightLimit = 30; //level limit (right)

	public void  Start ()
	{

	//Hold the start values in startPlayTimeNoOffset, startPlayTimeNo and startLives
	
	startPlayTimeNoOffset = playTimeNoOffset;
	startPlayTimeNo = playTimeNo;
	startLives = lives;
	swimSpeedStart = swimSpeed;
	
	//Player, controller, position and direction defined
	controller = GetComponent<CharacterController>();
	player = GameObject.FindWithTag("Player");
	playerController = player.GetComponent<controllerScript>();
	startPos = transform.position;
	startPosRight = posRight;
	// Must run after GetComponent calls because animation states are looked up by name; a missing
	// "attack" clip throws here.
	animation["attack"].speed = 0.7f;
	
	layerMask = 1 << 2;
	layerMaskB = 1 << 4
	;
	
	// Inverted so the raycasts ignore only these layers rather than hit only them.
	layerMask = ~layerMask;
	layerMaskB = ~layerMaskB;

	StartCoroutine(StartSequence());
	
	}
	
	/// <summary>
	/// The player is only activated and the HUD and camera toggled after the 1 s idle and 4 s
	/// crawl-run intro, 5 s in all.
	/// </summary>
	public IEnumerator StartSequence()
	{
	
	//Start attacking phase after 5 sec, focus camera on him (camera), activate attack hud (Hud controls), activate the player.
	bossAlive = true;
	idleState = true;
    yield return new WaitForSeconds(1);
    idleState = false;
    idleTimer = 0;
    crawlRunState = true;
    yield return new WaitForSeconds(4);
    ActivatePlayer();
    GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
    GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
	}
	
	public void  Update ()
	{
	
	//Boss Movement logic
	if (bossAlive == true) {
		RaycastHit hit;
		
		//above the water level
		if (transform.position.y > 0) {
			
			inWater = false;
			
			if (swimState == true)
			
				swimState = false;
		
		//bottom water check
		} else if (transform.position.y < -1 && transform.position.y >= -3.5f) {
		
			inWater = true;
			diving = false;
			
			if (swimState == false)
					
				swimState = true;
		
		//bottom swim level (still in water, but lost height somehow) ie. from hitting a wall or running up something or jumping on a platform
		} else if (transform.position.y < -3.5f) {
		
			var pos = transform.position;
			pos.y = -3;
			transform.position = pos;
			inWater = true;
			diving = false;
			
			if (swimState == false)
			
				swimState = true;
		
		}
		
		//If Boss is cheering
		if (cheerState == true) {
				
			speed = 0;
			
			//If the boss is out of the water
			if (inWater == false) {
				
				// Restarts the clip only when a different one is playing or it has stopped, so the
				// loop isn't cut short every frame.
				if (!audio.isPlaying || audio.clip != cheerAudio) {
			   
					audio.clip = cheerAudio;
			   		audio.Play();
		    	}
				animation.CrossFade("cheer", 0.2f);
				moveDirection.y -= gravity * Time.deltaTime;
			 
			 //in water
			} else if (inWater == true) {
				
				animation.CrossFade("swim", 0.2f);
				
				//keep him at swim level
				if (inWater == true) {
				
					var pos = transform.position;
					pos.y = swimDepth;
					transform.position = pos;
					moveDirection.y = 0;
				
				}
				
			
			}
			
			//lose movement forward
			moveDirection.x = 0;
			moveDirection = transform.TransformDirection(moveDirection);
			controller.Move(moveDirection * Time.deltaTime);
			if (grounded && moveDirection.y < 0) moveDirection.y = 0;
			
			//If the player is alive, reset the boss
			if (playerController.playerAlive == true)
			
				ResetBoss();
		} else {
		
			//If the player is dead, cheer by switching this state on
			if (playerController.IsAlive() == false)
			
				cheerState = true;
		
			//Build up timer to tell the boss when to start using his full stamina like jumps and dives
			timer += Time.deltaTime;
			
			//If boss is hit, be restrained for a few moments
			if (hitState == true) {
				
				//Loose movement forward
				speed = 0;
				
				//Start the hit coroutine
				if (beingHit == false)
				
					StartCoroutine(HitBoss());
			
			}
			
			//Start running phase - charge head on at the player
			if (attackState == true) {
			
				StatesOff();
				speed = attackSpeed;
				
				//Execute the attack state animation
				if (attacking == false) {
				
					if (!audio.isPlaying || audio.clip != attackAudio) {
				   
						audio.clip = attackAudio;
				   		audio.Play();
			    	}
					animation.CrossFade("attack", 0.2f);
					// The attack charge is also a leap: it sets the same upward speed as a jump
					// before gravity pulls it back.
					moveDirection.y = jumpHeight;
					
					attacking = true;
				
				}
				
				//Wait to see whether the animation is grounded or has finished playing its animation
				if (animation.IsPlaying("attack") == false || grounded == true) {
					
					attackState = false;
					attacking = false;
					crawlRunState = true;

				}
			
			}
			
			//Start jump phase
			if (jumpState == true) {
			
				StatesOff();
				
				//Start jump animation
				if (jumping == false) {
					
					animation.CrossFade("jump", 0.2f);
					moveDirection.y = jumpHeight; //Move boss upwards
					jumping = true;
				
				}
			
			}
				
			//Wait to see whether the animation is grounded or has finished playing its animation
			if (jumping == true) {
			
				if (animation.IsPlaying("jump") == false || grounded == true) {
				
					attackState = false;
					
					//If the number of times boss down make his lower stamina jumps less than neccessary.
					if (playTimeNo > playTimeNoOffset) {
					
						runState = true;
						playTimeNo = 0;
					
					} else//Rest up
					
						idleState = true;
					
					//Turn off all jump neccessary conditions
					jumpState = false;
					jumping = false;
				
				}
			
			}
		
			//Start idle phase
			if (idleState == true) {
				
				//Loose speed - remain stationary
				speed = 0;
				animation.CrossFade("idle", 0.2f);
				idleTimer += Time.deltaTime;
				
				if (!audio.isPlaying || audio.clip != tiredAudio) {
		   
					audio.clip = tiredAudio;
			   		audio.Play();
		    	}
		    	
				if(idleTimer > idleTime) {
				
					idleState = false;
					crawlState = true;
					idleTimer = 0;
					
				}
			} else {
			 if (diveState == true) {
				animation.CrossFade("dive", 0.2f);
				if (diving == false && inWater == false) {
					
					//Going from lower stamina to high, change speed and jump height accordingly
					if (crawlState || crawlRunState) {
				
						// Worked number: from crawling, speed is 1.5 * 0.8 = 1.2 and the upward
						// speed 12 * 0.6 = 7.2.
						speed = diveSpeed * 0.8f;
						moveDirection.y = jumpHeight * 0.6f;
						
					} else {
					
						speed = diveSpeed;
						moveDirection.y = jumpHeight;
					
					}
					
					// Clears the state the dive began from; the dive stays on until its exit below.
					StatesOff();
					diveState = true;
					diving = true;
					
				}
				if (animation.IsPlaying("dive") == false || inWater == true) {
					
					diveState = false;
					runState = true;
					diving = false;
					
				}
			 } else { //Low stamina
			  if (crawlState == true) {
				
				// Checks only isPlaying, so walkAudio waits for any other clip to finish before it
				// starts.
				if (!audio.isPlaying) {
	   				
	   			audio.clip = walkAudio;
				audio.Play();
				
	    			}
				
				//Keep the stamina low while crawling
				timer = 0;
				//Change speed
				speed = crawlSpeed;

	  			animation.CrossFade("crawl", 0.8f);
	  			
	 		 } else if (crawlRunState == true) {
			  	
			  	if (!audio.isPlaying || audio.clip != runAudio) {
				   
						audio.clip = runAudio;
				   		audio.Play();
			    	}
			  	
			  	//Change speed
				speed = crawlRunSpeed;
				// Animation plays faster as crawlRunSpeed drops: 6 / 3 gives 2x speed; a
				// crawlRunSpeed of 0 would divide by zero.
				animation["crawlrun"].speed = crawlRunAnimationNormal / crawlRunSpeed;
				animation.CrossFade("crawlrun", 0.2f);

				
			  } else if (swimState == true && !jumpState) {
			  	
			  	if (!audio.isPlaying || audio.clip != waterAudio) {
				   
						audio.clip = waterAudio;
				   		audio.Play();
			    }
			  	
			  	speed = swimSpeed;
				animation.CrossFade("swim", 0.8f);
				
			  } else if (runState == true) {
			  	
				speed = runSpeed;
				animation.CrossFade("run", 0.8f);
				
				if (!audio.isPlaying || audio.clip != runAudio) {
				   
						audio.clip = runAudio;
				   		audio.Play();
			    	}
				
			  }
		    }
		    }
		    
		    //Rotating boss direction (right and left)
		    if (posRight == false)
			
				rotationY += 90 * turnSpeed * Time.deltaTime;
		
		    if (posRight == true)
		
				rotationY += -90 * turnSpeed * Time.deltaTime;
		    
		    //Check rotation of direction
		    if (rotationY <= -90 || rotationY >= 90) {
				
				animation.Blend("turnleft", 0.00f, 0.1f);
				animation.Blend("turnRight", 0.00f, 0.1f);
				
		    } else if (posRight == true) {
			
				if (rotationY < 0 && rotationY > -90) {
					
					// Worked number: rotationY -45 gives 1*(1-(-45/-90)) = 0.5 blend weight; -90
					// gives 0 and 0 gives 1.
					ratio = 1*(1-rotationY/-90);
					animation.Blend("turnleft", ratio, 0.1f);
				
				} else if (rotationY > 0 && rotationY < 90) {
					
					// Worked number: rotationY 45 gives 1-(45/90) = 0.5, so the weight peaks at 1
					// mid-turn and fades at either end.
					ratio = 1*(1-rotationY/90);
					animation.Blend("turnleft", ratio, 0.1f);
				
				}
		    
		    } else if (posRight == false) {
			
				if (rotationY < 0 && rotationY > -90) {
					
					ratio = 1*(1-rotationY/-90);
					animation.Blend("turnRight", ratio, 0.1f);
				
				} else if (rotationY > 0 && rotationY < 90) {
					
					ratio = 1*(1-rotationY/90);
					animation.Blend("turnRight", ratio, 0.1f);
				
				}
		    }
		    
		    //Set the rotation level limits, start animating the rotation animation
			rotationY = Mathf.Clamp(rotationY, rotationRange.x, rotationRange.y);
		    
		    transform.rotation = Quaternion.Euler (0, rotationY, 0);
		    
		    //Make the boss move forward
		    moveDirection.z = speed;
		    
		    //Keep the boss at zero on the z-axis
			var localPos = transform.localPosition;
			localPos.z = 0;
			transform.localPosition = localPos;
			
			//Loose sideways speed
		    moveDirection.x = 0;
		    
		    //Modify motion direction
		    if (inWater == false && grounded == false) {
			
		        moveDirection.y -= gravity * Time.deltaTime;

		    } else if (inWater == true && transform.position.y > swimDepth) {
			
				moveDirection.y -= gravity * Time.deltaTime;
				
			//swimming
		    } else if (inWater == true) {
			
				// Upward speed from a jump or charge is kept in water so the boss can leave it.
				if (jumping == false && attacking == false) {
				
					moveDirection.y = 0;
					
				}
		    
		    }
		    
		    
		    
		    //Make the boss transform direction
		    moveDirection = transform.TransformDirection(moveDirection);
		    
		    // z is cleared after TransformDirection because the boss turns through ±90 on Y, so
		    // forward speed must end up only on world x.
		    moveDirection.z = 0;
		    
		    //Make the boss move towards his direction.
		    controller.Move(moveDirection * Time.deltaTime);
			
			//Check collision flag
		    grounded = (controller.collisionFlags & CollisionFlags.Below) != 0;
		    
		    //Check if grounded and reset y axis
		    if (grounded && moveDirection.y < 0) moveDirection.y = 0;
		    
		    
		    //Raycast to check for obstructions, whether its safe to dive.  
			var fwd = transform.TransformDirection (Vector3.forward + new Vector3(0 ,-4 ,4));
			
			//Dive when raycast hits a water tag
			if (inWater == false && diveState == false && diving == false)

				if (Physics.Raycast(transform.position + new Vector3(0, 2, 0), fwd, out hit, 100, layerMask)) {
										
					// While crawling the dive triggers 30% earlier: within 3 * 1.3 = 3.9 units
					// instead of 3.
					if (hit.transform.gameObject.tag == "water" && hit.distance < distanceToDive * 1.3f && crawlState == true) {
				
						diveState = true;
						Debug.DrawLine (transform.position + new Vector3(0, 2, 0), hit.point);
			
					} else if (hit.transform.gameObject.tag == "water" && hit.distance < distanceToDive) {
					
						diveState = true;
						Debug.DrawLine (transform.position + new Vector3(0, 2, 0), hit.point);
					
					}
					
				}
				
			//Collision checks with the level limit
		    if (transform.position.x < leftLimit && posRight == true)
			
				posRight = false;
			
			if (transform.position.x > rightLimit && posRight == false)
			
				posRight = true;
			
			//Check the positioning of the player to see whether they are in front or behind of the boss relative to the level limit
		    playPosNeg = transform.position.x - player.transform.position.x;
			
			if (playPosNeg > 0)
			
				playerPos = true;
			
			else
			
				playerPos = false;
		
		}
	} else { //boss death animation
	
		animation.CrossFade("death", 0.2f);
	
	}
	
	
	}
		
	/// <summary>
	/// Clears every movement state first, then only arms the dive if one isn't already in progress.
	/// </summary>
	public void Dive() {
	//First call to show whether or not to dive
	
	StatesOff();
	
	if (!diving)

	diveState = true;
	
	}
	
	/// <summary>
	/// Leaves jumpState, attackState, hitState and cheerState untouched; callers clear those
	/// separately.
	/// </summary>
	public void StatesOff() {
	
	//Turn off conditions and animation to show they are not playing
	idleState = false;
	crawlState = false;
	crawlRunState = false;
	swimState = false;
	runState = false;
	diveState = false;
	
	}
	
	/// <summary>
	/// The attack only happens when the boss is swimming in water within 12 units, the player and
	/// actionPos are on the same side, and the boss faces that side.
	/// </summary>
	public void MakeDecision (Vector3 actionPos) { //boss reaction to behaviour - finds out what present actionPos is, the distance between itself and the player, both their directions, then checks his condition to see whether to attack or jump.
	//First call to find out what the player did, activating the boss to do something accordingly
	
	var distanceToPlay = Vector3.Distance (player.transform.position, actionPos); //The player is the position the player is at - the actionPos is one or two behind the player - this is used to easily calculate the distance between the player and the boss.
	
	platformPosNeg = actionPos.x - player.transform.position.x; //Check positioning of boss relative to level limit
		
	playPosNeg = transform.position.x - player.transform.position.x; //as above for the player position
	
	//Check positings
	if (platformPosNeg > 0)
		
	platformPos = true;
		
	else if (platformPosNeg < 0)
		
	platformPos = false;
		
	if (playPosNeg > 0)
		
	playerPos = true;
		
	else if (playPosNeg < 0)
		
	playerPos = false;

	
	if (distanceToPlay < 12 && playerPos == platformPos && posRight == platformPos && swimState == true && inWater == true) {
		
	if (inWater == true) {
	
	attackState = true; //Swimming? to player charge!
	timer = 0;
	}
	
	} else if (timer > playTime && inWater == true) {
		
	//In water for long enough? Then it's time to jump.
	
	playTimeNo += 1; //Keep track of how many times the player makes the boss jump.
	jumpState = true;
	timer = 0;
	
	}
}

/// <summary>
/// Same attack test as MakeDecision but never picks a jump.
/// </summary>
public void MakeDecisionEnd (Vector3 actionPos) {
	//The last call, making a last decision based on the react script

	var distanceToPlay = Vector3.Distance (player.transform.position, actionPos);
	
	platformPosNeg = actionPos.x - player.transform.position.x;
		
	playPosNeg = this.transform.position.x - player.transform.position.x;
	
	//Check positings
	if (platformPosNeg > 0)
		
	platformPos = true;
		
	else if (platformPosNeg < 0)
		
	platformPos = false;
		
	if (playPosNeg > 0)
		
	playerPos = true;
		
	else if (playPosNeg < 0)
		
	playerPos = false;
	
	//Attack!

	
	if (distanceToPlay < 12 && playerPos == platformPos && posRight == platformPos && swimState == true && inWater == true && inWater == true) {
		
		attackState = true;
		timer = 0;
	
	}

}

public void ActivatePlayer () {
//boss acquired target, player is able to move - react to the boss' plans!
player.SendMessage("Activate");
}

public IEnumerator HitBoss () {
	
	//Boss is hit, switch off all states, decrease playTimeNoOffset and lives
	
	StatesOff();
	
	beingHit = true; //Invincibility on
	lives--; //hit points down
	// Each hit lowers the threshold in the jump branch of Update, so fewer jumps are needed before
	// runState replaces idleState.
	playTimeNoOffset-=1; //Tired faster
	timer = 0; //zero out the timer
	
	// Only exactly zero counts as death; with lives starting at 0 or below, the decrement never
	// reaches 0 and death never runs.
	if (lives != 0) { //Has the boss got any lives? Then let it roll! else Death bed.
		
	//Set the swim animation speed
	
	animation["swim"].speed = swimSpeedNormal / swimSpeed;
	
	animation.CrossFade("hit", 0.2f);
	
	audio.clip = hitAudio;
	audio.Play();
	
	//Wait till he's finished flinching
	yield return new WaitForSeconds (animation["hit"].length - 0.7f);

	animation.CrossFade("crawlrun", 0.2f);
	//Finished flinching, Let's run man!
	hitState = false;
	crawlRunState = true;
	beingHit = false; //Invincibility off
	
	} else {
		
	//Hacked enough
	
	animation.CrossFade("death", 0.2f);
	
	audio.clip = deathAudio;
	audio.Play();
	
	bossAlive = false; //Stop the boss controller from the game
	
	//Show completed screen
	yield return new WaitForSeconds (animation["death"].length + 0.5f);
	
	GameObject.FindWithTag("completed").SendMessage("levelCompleted");
	
	}
}

public bool IsBeingHit () { return beingHit;}

/// <summary>
/// Crawling or idle, contact hurts the boss instead; fast states on land kill the player, and in
/// water contact does nothing.
/// </summary>
public void HitPlayer () { //call from when boss hits player - check the conditions to determine whether its safe to hit the player
	
	//play safe when crawling or when idle
	if ((crawlState == true || idleState == true) && beingHit == false) {
	
	playerController.HitEnemy = true;
	
	hitState = true;
	
	} else if (cheerState == false && hitState == false && beingHit == false && swimState == false && idleState == false && inWater == false) {
	
		if (runState == true || jumpState == true || crawlRunState == true || attackState == true) {
	
			playerController.playerAlive = false;
			cheerState = true;
			hitPlayer = true;
			
		}
	
	}
	
}

/// <summary>
/// hitState, jumping and diving are not cleared here; StartSequence then sets idle and crawl-run
/// again.
/// </summary>
public void ResetBoss () {

	//Boss Reset function to call on when the player wants to replay the level

	//Swimming settings
	playTimeNoOffset = startPlayTimeNoOffset;

	swimSpeed = swimSpeedStart;
	
	// Same ratio as in HitBoss; restores 1x playback once swimSpeed is back at its start value.
	animation["swim"].speed = swimSpeedNormal / swimSpeed;
	
	timer = 0;
	
	//Game play setting back to the game's original start stage.
	playTimeNo = startPlayTimeNo;

	lives = startLives;

	transform.position = startPos;

	posRight = startPosRight;

	idleState = false;
	crawlState = false;
	crawlRunState = false;
	swimState = false;
	runState = false;
	jumpState = false;
	diveState = false;
	attackState = false;
	attacking = false;
	inWater = false;
	cheerState = false;
	
	//Start initial game timers
	StartCoroutine(StartSequence());
	
	//Toggle controls on
	GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
	
	GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");

	beingHit = false;

}

/// <summary>
/// Sets the animation layers and wrap modes when the boss loads.
/// </summary>
public void Awake () {

	//Main animation settings
	animation["idle"].layer = 1;
	animation["crawl"].layer = 1;
	animation["crawlrun"].layer = 1;
	animation["swim"].layer = 1;
	animation["run"].layer = 1;
	
	animation["dive"].layer = 2;
	animation["attack"].layer = 2;
	animation["jump"].layer = 1;
	animation["death"].layer = 1;
	
	animation["cheer"].layer = 1;

	animation["hit"].layer = 1;
	
	animation["turnRight"].layer = 2;
	animation["turnleft"].layer = 2;
	
	animation["turnRight"].blendMode = AnimationBlendMode.Blend;
	animation["turnleft"].blendMode = AnimationBlendMode.Blend;
	
	animation["idle"].wrapMode = WrapMode.Loop;
	animation["crawl"].wrapMode = WrapMode.Loop;
	animation["crawlrun"].wrapMode = WrapMode.Loop;
	animation["swim"].wrapMode = WrapMode.Loop;
	animation["run"].wrapMode = WrapMode.Loop;

	animation["dive"].wrapMode = WrapMode.Once;
	animation["attack"].wrapMode = WrapMode.Once;
	animation["jump"].wrapMode = WrapMode.Once;
	animation["hit"].wrapMode = WrapMode.Once;

	animation["cheer"].wrapMode = WrapMode.Loop;
	// ClampForever holds the last death frame, matching Update which replays "death" every frame
	// once bossAlive is false.
	animation["death"].wrapMode = WrapMode.ClampForever;
	
}
}
