/*
 * Runs a boss fight as a set of boolean state flags. FixedUpdate checks them in a fixed priority
 * order and plays the matching animation, while coroutines (Shoot, SmashOrb, lightningBolt, Burst,
 * JumpHigh, JumpLow) time each attack and set the next state flag when they finish. Movement goes
 * through a CharacterController with hand-applied gravity. Facing comes from a single yaw angle
 * steered by posRight. Other objects drive the fight through public methods and SendMessage calls,
 * and the shared hitPlayer flag makes every running coroutine stop at its next check so ResetBoss
 * can restart the fight. Touching the player while drained costs the boss lives, and after the
 * last one a death sequence floats, spins and explodes the boss, then loads the next level.
 */
using UnityEngine;
using System.Collections;
 
[System.Serializable]
public class bossman : MonoBehaviour {
	
	/// <summary>
	/// Compared against livesLost in OnTriggerEnter. With 4, the first four drained contacts each
	/// play BossHit and raise livesLost to 4, and the fifth contact starts BossDeath.
	/// </summary>
	public int numberOfBossLives = 4;
	public int livesLost;
	
	//boss Animation States
	public bool idleState;
	public bool runningState;
	public float runningSpeed = 6;
	public float runningSpeedAnimationNormal = 6;
	public bool lightningState;
	/// <summary>
	/// True while the lightningBolt coroutine runs. It stops FixedUpdate from starting the
	/// coroutine again each step, and it enables the background flashing.
	/// </summary>
	private bool lightning;
	public GameObject lightningSprite;
	public float lightningTime = 5;
	
	//background
	public GameObject background;
	public Material backgroundMaterialDay;
	public Material backgroundMaterialNight;
	public bool daylight;
	public Color brightColor;
	public Color normalColor;
	/// <summary>
	/// Timer for the background flash cycle, shared by the lightning flash and the death spin
	/// flash.
	/// </summary>
	private float lightTime;
	
	//beam attack
	public bool shootBeam;
	/// <summary>
	/// shootingBeam stops Shoot from being restarted while it runs. beamActive marks the short
	/// window in which the beam raycast can hit the player.
	/// </summary>
	private bool shootingBeam;
	public GameObject particleBeam;
	public GameObject particleBeamSparkles;
	private bool beamActive;
	
	//orb Attack
	public bool orbBash;
	private bool bashingOrb;
	public GameObject orb;
	public GameObject orbLight;
	public GameObject orbExplosion;
	/// <summary>
	/// Counts reappearances through ShowPlayer. With orbEnergyLimit 2, the first reappearance gives
	/// 1 and the boss runs, and the second gives 2, which drains the boss and resets the count to
	/// 0.
	/// </summary>
	public float orbEnergy;
	private float startOrbEnergyLimit;
	public float orbEnergyLimit = 2;
	
	//bosman Turning
	private bool faceFront;
	private bool turning;
	public bool posRight = true;
	public bool startPosRight;
	public float turnSpeed = 3;
	/// <summary>
	/// Yaw in degrees, applied every step in FixedUpdate. rotationRange is the clamp used while the
	/// boss is not turning to face front.
	/// </summary>
	private float rotationY;
	private Vector2 rotationRange =  new Vector2( -90, 90 );
	
	
	//Movement
    private CharacterController controller;
	
	private Vector3 moveDirection;
    /// <summary>
    /// Subtracted from the vertical velocity every physics step, so the boss falls faster the
    /// longer it is airborne.
    /// </summary>
    private float gravity = 20;
	
	private Vector3 startPos;
	private float speed;
	private int layerMask = 4;
	
	//hide Player from source
	private bool hidePlayer;
	/// <summary>
	/// While hidePlayer is true this object has been moved to hidePlayerLocatiion, and FixedUpdate
	/// skips all state and movement logic.
	/// </summary>
	public Transform hidePlayerLocatiion;
	
	//spawn ghosts
	public Transform ghostOne;
	public Transform ghostTwo;
	public Transform ghostThree;
	public Transform ghostFour;
	
	
	//player Objects
	private GameObject player;
	private controllerScript playerController;
	
	//Boss Dazed State
	public bool drainedState;
	public float drainedTimer;
	public float drainedDownTime = 6;
	/// <summary>
	/// The start copies of tuned values are captured in Start so that ResetBoss can restore any
	/// values changed during the fight.
	/// </summary>
	private float startDrainedDownTime;
	/// <summary>
	/// Counts attacks since the last orb bash. Shoot always adds to it, while Burst adds only after
	/// beamsShotLimit has been raised.
	/// </summary>
	public float numberOfBeamsShot;
	public float beamsShotLimit = 1;
	
	private float startBeamsShotLimit;
	
	//jump state
	public bool jumpState;
	public float highJump = 10;
	public float lowJump = 5;
	public float jumpSpeed = 6;
	private bool jumping;
	private bool inJump;
	private bool grounded;
	/// <summary>
	/// Set when the jump raycast sees the player. The next landing then triggers Burst instead of
	/// returning to running.
	/// </summary>
	public bool attackLandState;
	
	/// <summary>
	/// Written only by CanDecide and CantDecide. middlePlace chooses the horizontal speed used by
	/// JumpHigh.
	/// </summary>
	public bool canDecide;
	private bool middlePlace;
	
	public GameObject burstExplosion;
	public float blastRange = 8;
	
	public bool bossAlive = true;
	
	
	
	
	/// <summary>
	/// The point the dead boss drifts toward before exploding. It is found by tag in Start.
	/// </summary>
	private Transform deathPoint;
	public bool floatUpToDeath;
	public float smoothTime = 2;
	public GameObject staffPos;
	
	public GameObject staffExpolosion;
	
	public float spinSpeed = 2;
	public bool deathRotate;
	public GameObject bossExplosion;
	public GameObject bossmanMesh;
	public GameObject bossLight;
	public GameObject bossLightSpawn;
	
	public Color bossGlowColour; 
	
	public Vector3 bossFinalCam;
	public Vector3 playerFinalCam;
 
	
	public bool bossHit;
	
	
	private bool hitPlayer; //player got hit
	
	public Texture2D loadingTexture;
	
	
	public AudioClip jumpBoomAudio;
	
	public AudioClip boilingAudio;
	public AudioClip boilingExplodeAudio;
	public AudioClip explodeBackAudio;
	
	public AudioClip beamAudio;
	public AudioClip thunderAudio;
	public AudioClip jumpAudio;
	
	public AudioClip tiredAudio;
	public AudioClip hitAudio;
	
	public AudioClip hitRiseAudio;
	public AudioClip spinAudio;
	
	public AudioClip finalBoomAudio;
	public AudioClip cheerAudio;
	
	
	/// <summary>
	/// Caches components, hides the orb, orb light and lightning sprite, records the start values
	/// that ResetBoss restores, and begins the opening sequence.
	/// </summary>
	public void Start (){
		
		
		
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		

		orb.renderer.enabled = false;
		orbLight.light.enabled = false;

		layerMask = 8;
		layerMask = ~layerMask;
		
		lightningSprite.renderer.enabled = false;

		
		// The starting emission colour, written back whenever a flash ends.
		normalColor = background.renderer.material.GetColor("_Emission");
		
		player = GameObject.FindWithTag("Player");
		playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
		
		
		
		startDrainedDownTime = drainedDownTime;
		
		startPosRight = posRight;
		
		
		startOrbEnergyLimit = orbEnergyLimit;
		
		startPos = transform.position;
		
		startBeamsShotLimit = beamsShotLimit;
		
		// StartSequence runs synchronously only up to its first wait and touches just flags there,
		// so the lookups below are finished before anything uses them.
		StartCoroutine(StartSequence());
		
		deathPoint = GameObject.FindWithTag("deathpoint").transform;
		
		
		staffPos = GameObject.FindWithTag("bossStaff");
		
		backgroundMaterialNight = background.renderer.material;
		
	}
	
	
	/// <summary>
	/// Opens each round in the lightning state. After 4 seconds it activates the player and sends
	/// the same GUI and camera toggles that ResetBoss sends before it restarts this sequence.
	/// </summary>
	public IEnumerator StartSequence(){
		hitPlayer = false;
		lightningState = true;
		
		yield return new WaitForSeconds(4);
		
		
		ActivatePlayer();
		
		GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
		GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
		
	}
	
	
	

    public void FixedUpdate() {

		if (bossAlive == true){
		
		
			// Once the player is hit, the boss stands in the lightning animation with its beam
			// stopped and plays the cheer when audio is idle. It waits until the player code sets
			// playerAlive back to true, then resets. The return skips movement, so the boss stays
			// frozen.
			if (hitPlayer == true){
					
			animation.CrossFade("lightning",0.5f);
			particleBeam.particleSystem.Stop();
			particleBeamSparkles.particleSystem.Stop();
				
				
				
				
				if (audio.isPlaying == false){
					audio.clip = cheerAudio;
					audio.Play();
				}
				
				if (playerController.playerAlive == true){
					ResetBoss();
				}
				return;
			}
			
			
		// Holds the boss still in the hit animation until the BossHit coroutine clears the flag.
		if (bossHit == true){
				animation.CrossFade("hit", 0.5f);
				return;
		}
		
		
		// The states below form an else-if chain, so when several flags are set only the first one
		// listed runs this step.
		if (hidePlayer == false) {

			
			
			
			if (orbBash == true){
				speed = 0;
				if (bashingOrb == false)
					StartCoroutine(SmashOrb());
					
					
			}
			
			
			

				
			else if (shootBeam == true){
				
				speed = 0;
				
				if (shootingBeam == false){
					StartCoroutine(Shoot());
					animation.CrossFade("shoot", 0.2f);
				}
			
				// Checked every step while the beam is live. After a hit, hitPlayer makes the next
				// step return early, so only one burst is spawned per hit.
				if (beamActive == true){
					
				
					RaycastHit hit = new RaycastHit();
					
					// Local (0,0,2) converted to world space points along the boss's forward axis.
					// The ray starts 1 unit up and reaches 12 units.
					var forward = transform.TransformDirection(Vector3.forward + new Vector3(0, 0, 1));
					
					if (Physics.Raycast(transform.position + new Vector3(0, 1, 0), forward, out hit, 12)){
						
						if (hit.transform.gameObject.tag == "Player"|| hit.transform.gameObject.tag == "enemyDetection"){
							HitPlayer(Vector3.zero);	
							
							
							GameObject burstHit = (GameObject)Instantiate(burstExplosion, hit.transform.position, Quaternion.Euler(new Vector3(-90, 0, 0)));
							
						}
						
						Debug.DrawLine(transform.position + new Vector3(0, 1, 0), hit.point);
					}
				
				
				}
				
				
				
				
				
			}
			
			else if(lightningState == true){
				speed = 0;
				
				if(lightning == false){
				
					// Guarded by the lightning flag, so the coroutine starts once and then keeps
					// ownership until it clears the flag.
					StartCoroutine(lightningBolt());

				}
				
						animation.CrossFade("lightning", 0.5f);
			}
			
			else if (idleState == true){
				speed = 0;
				animation.CrossFade("idle", 0.5f);
				
			}
			
			else if (jumpState == true){
			animation.CrossFade("jump", 0.2f);
				
				// Reads the collision flags left by the previous step's Move call.
				grounded = (controller.collisionFlags & CollisionFlags.Below)!=0;
				

				RaycastHit hit = new RaycastHit();
				
				var forward = transform.TransformDirection(Vector3.forward + new Vector3(0, 0, 1));
				
				// Restarts the jump sound whenever another clip is loaded, so it does not replay
				// every step.
				if (audio.isPlaying == false && audio.clip != jumpAudio || audio.clip != jumpAudio){
					audio.clip = jumpAudio;
					audio.Play();
				}
				
				

				// Seeing the player ahead mid-jump switches to the landing attack, which bursts on
				// touchdown.
				if (Physics.Raycast(transform.position + new Vector3(0, 1, 0), forward, out hit, 12)){
					
					if (hit.transform.gameObject.tag == "Player"|| hit.transform.gameObject.tag == "enemyDetection"){
						attackLandState = true;
						jumpState = false;
						
						jumping = false;
						inJump = false;
					}
				}
				
				// inJump becomes true only once upward velocity above 0.1 is seen. During the 0.5
				// second wait in JumpHigh or JumpLow the boss is still grounded, and this keeps it
				// from dropping straight back to running.
				if (grounded == true && inJump == true && attackLandState != true){
					
					
					jumpState = false;
					runningState = true;
					
					jumping = false;
					inJump = false;
					
				}
				
				
				
				
					if (moveDirection.y > 0.1f){ 
						inJump = true;
					
						// Hitting a ceiling cancels the remaining upward velocity.
						if ((controller.collisionFlags & CollisionFlags.Above) != 0)
						
							if (moveDirection.y > 0)
								moveDirection.y = 0;
					
						
					}
					
					
			}
			else if (attackLandState == true){
					animation.CrossFade("jumpAttack", 0.2f);
					
					grounded = (controller.collisionFlags & CollisionFlags.Below)!=0;
						
					// The first grounded step of the landing attack clears the state and starts
					// the area blast.
					if (grounded == true){
						attackLandState = false;
						
						StartCoroutine(Burst());
					}
					
					
			}
			
		
			else if (runningState == true){
				// The running ray reaches 8 units, shorter than the beam's 12, so the boss stops
				// to shoot only once the player is well inside beam range.
				speed =runningSpeed;
				
				animation.CrossFade("run", 0.2f);
				
				RaycastHit hit = new RaycastHit();
				
				var forward = transform.TransformDirection(Vector3.forward + new Vector3(0, 0, 1));


				
				if (Physics.Raycast(transform.position + new Vector3(0, 1, 0), forward, out hit, 8)){
					
					if (hit.transform.gameObject.tag == "Player"|| hit.transform.gameObject.tag == "enemyDetection"){
						runningState = false;

						
						shootBeam = true;
					}
				}
				
				// Running into a wall turns the boss to face the player's side again.
				if ((controller.collisionFlags & CollisionFlags.Sides) != 0) {
					CheckDirection();
				}
			}
			
			else if (drainedState == true){
				
				if (audio.isPlaying == false){
					audio.clip = tiredAudio;
					audio.Play();
				}
				
				
				
				// faceFront turns the boss toward the camera while it is drained. BossHit sets
				// drainedTimer to drainedDownTime, so one more step of deltaTime pushes the timer
				// past the limit and a hit ends the drained state at once.
				faceFront = true;
				animation.CrossFade("drained", 1);
				
				drainedTimer +=Time.deltaTime;
			
				if (drainedTimer > drainedDownTime) {
					
					drainedState = false;
					drainedTimer = 0;
					lightningState = true;
					faceFront = false;
					
				}
				
			}
			
		

				
			// Turns toward ±180 at 90*turnSpeed degrees per second. The loop stops only once a
			// clamp assignment sets the exact value.
			if(faceFront == true){
			turning = true;
			
			if (Mathf.Abs(rotationY) != 180){
			if (posRight == false){
			
				rotationY += 90*turnSpeed*Time.deltaTime;
				

				if(rotationY > 180)
					rotationY = 180;
					
			}	
			else if (posRight == true){
				
			
				rotationY += -90*turnSpeed*Time.deltaTime;
				
				
				if (rotationY < -180)
					rotationY = 180;
		
			}
			
			}
			
			
			}
			
			else if (faceFront == false && turning == true){
				// After facing front, the boss turns back until it passes its side angle. Past 280
				// the angle is wrapped to -90, which is the same heading as 270, so the clamp
				// range below applies again.
				if (posRight == false){
					rotationY += -90* turnSpeed * Time.deltaTime;
					
					if (rotationY < 90)
						turning = false;
				}
				else if (posRight == true){
					rotationY += 90* turnSpeed * Time.deltaTime;
					
					if (rotationY > 280){
						
						rotationY = -90;
						turning = false;
					}
				}
				
			}
			else {
				// Normal facing turns toward +90 when the player is to the right (posRight false)
				// and toward -90 otherwise. With turnSpeed 3 that is 270 degrees per second, so a
				// full flip takes about 0.67 seconds.
				if (posRight == false)
					rotationY += 90*turnSpeed*Time.deltaTime;
				else if (posRight == true)
					rotationY += -90*turnSpeed*Time.deltaTime;
				
				
				rotationY = Mathf.Clamp (rotationY, rotationRange.x, rotationRange.y);
				
			
				
			}
			
			// Only yaw is ever set, so converting moveDirection to world space below leaves its y
			// component unchanged from frame to frame.
			transform.rotation = Quaternion.Euler (0, rotationY, 0);
			
			
			//when decision to jump
			if (canDecide == true && runningState == true){
				
				speed = 0; //running speed becomes 0 to stop while the boss computes his next move
				
			
			
					//if x Distance between boss and player is more than a certain value, dont jump
					if (Mathf.Abs(player.transform.position.x - transform.position.x) > 10){
						
					
						canDecide = false;
					
					return;
					}
						
					
					
				 // Worked example: with the boss at y=0, a player at y=8 triggers the high jump,
				 // y=5 the low jump, and y=1 cancels the decision.
				 if (player.transform.position.y > transform.position.y+7) { //if boss y is too far away, jump in the air
								
								
								
								speed = 0;
								
								runningState = false;
								
								jumpState = true;
								
								StartCoroutine(JumpHigh());
								
								
								canDecide = false;
								
							}
					else if (player.transform.position.y > transform.position.y+2) {
								
								speed = 0; //stop boss dead in his postion
								
								
								
								runningState = false;
								
								jumpState = true;
								
								
								
								StartCoroutine(JumpLow());
								
								
								canDecide = false;
								
							}
						
							else{
								
								
								canDecide = false;
								
								return;
							}  
					
			}
			
			
			// Clears any particles left over once Shoot has finished but the sparkle system still
			// reports playing.
			if (shootingBeam == false && particleBeamSparkles.particleSystem.isPlaying == true){
				
				
				particleBeam.particleSystem.Clear();
				particleBeamSparkles.particleSystem.Clear();
			}
		
			// Forward speed goes into local z and gravity builds up in y. The local z position is
			// then forced to 0 to keep the boss on its plane. TransformDirection turns the vector
			// into world space before Move scales it by the time step.
			moveDirection.z = speed;
			Vector3 localPos = transform.localPosition;
			localPos.z = 0;
			transform.localPosition = localPos;
			moveDirection.x = 0;
		 
			
			
			moveDirection.y -= gravity * Time.deltaTime;
			moveDirection = transform.TransformDirection(moveDirection);
			controller.Move(moveDirection * Time.deltaTime);
			grounded = (controller.collisionFlags & CollisionFlags.Below)!=0;
			
			// Zeroing vertical velocity on the ground stops gravity from piling up while standing.
			if (grounded == true)
				moveDirection.y = 0;
				
			
					// With lightning active, lightTime cycles: normal colour below 1 second,
					// bright from 1 to 1.2 seconds, then a reset. That gives a 0.2 second flash
					// every 1.2 seconds.
					if (lightning == true){
						
						lightTime += Time.deltaTime;
						
						
						if (lightTime > 1){
							
							background.renderer.material.SetColor ("_Emission", brightColor);
							
							if (lightTime > 1.2f){
							lightTime = 0;
								
								
							}
						
						
						}
						else background.renderer.material.SetColor ("_Emission", normalColor);
					}
							
							else background.renderer.material.SetColor ("_Emission", normalColor);	
		}
	}
	else {
		
		
		// Death branch. The death clip plays until the spin starts.
		if (deathRotate == false)
				animation.CrossFade("death",0.2f);
			
			float dist = Vector3.Distance(transform.position, deathPoint.position); 
		
			if (floatUpToDeath == true && dist > 0.1f){

		
				
				
				if (audio.isPlaying == false && audio.clip != hitRiseAudio || audio.clip != hitRiseAudio){
					audio.clip = hitRiseAudio;
					audio.Play();
				}
				
					
				// Each step moves smoothTime*deltaTime of the remaining distance, for example
				// 2*0.02 = 4%, so the approach slows as the boss nears deathPoint. BossBlowUp
				// starts once the gap is 0.1 or less.
				transform.position = Vector3.Lerp (transform.position, deathPoint.position, smoothTime * Time.deltaTime);
			}
			
			else if (floatUpToDeath == true){
				
	
				StartCoroutine(BossBlowUp());
				// Clearing the flag in the same step makes BossBlowUp start only once.
				floatUpToDeath = false;
			
				
			}
			
			
			
				if(deathRotate == true){
					
					if (audio.isPlaying == false && audio.clip != spinAudio ){
						audio.clip = spinAudio;
						audio.Play();
						
					}
					
					transform.Rotate(Vector3.up * Time.deltaTime * spinSpeed);
					
					// The spin speed grows by half of itself per second, which is exponential.
					// Over the 8 second spin it rises to about e^4, roughly 55 times its starting
					// value.
					spinSpeed += Time.deltaTime * (spinSpeed/2);
					
					bossLightSpawn.light.intensity += Time.deltaTime * 0.3f;
					
					// Eases the mesh emission toward bossGlowColour by 7*deltaTime of the
					// remaining difference each step.
					bossmanMesh.renderer.material.SetColor ("_Emission", Color.Lerp(bossmanMesh.renderer.material.GetColor ("_Emission"), bossGlowColour, Time.deltaTime *7));
					
					lightTime += Time.deltaTime;
					
						// During the spin the flash cycle is 0.2 seconds normal, then bright until
						// 0.8 seconds.
						if (lightTime > 0.2f){
							
							background.renderer.material.SetColor ("_Emission", brightColor);
							
							if (lightTime > 0.8f){
							lightTime = 0;
								
							}
						}
						else background.renderer.material.SetColor ("_Emission", normalColor);
				
				}
		

		}
		
		
		
		
		// Set near the end of BossBlowUp. From then on the day material is assigned every step.
		if (daylight == true){
			
			background.renderer.material = backgroundMaterialDay;
			
			
		}
		
		
    }
	
	
	/// <summary>
	/// Setting bossAlive first switches FixedUpdate to the death branch immediately. The float
	/// toward deathPoint starts after 80% of the death clip.
	/// </summary>
	public IEnumerator BossDeath (){
		bossAlive = false;
		
		yield return new WaitForSeconds(animation["death"].length * 0.8f);
		
		
		GameObject.FindWithTag("MainCamera").SendMessage("FinalBossToggle", bossFinalCam);
		GameObject.FindWithTag("guiControls").SendMessage("disableOnScreenControls");
		
		floatUpToDeath = true;
		
	}
	
	/// <summary>
	/// Timeline: light spawn, staff explosion after 0.1 seconds, an 8 second spin, the pop
	/// animation, the final explosion 0.5 seconds later, the spin stopping 0.4 seconds after that,
	/// then 4 seconds to the camera and music change and 5 more seconds before the level loads.
	/// That is about 18 seconds in all.
	/// </summary>
	public IEnumerator BossBlowUp(){
		
		
		bossLightSpawn = (GameObject)Instantiate(bossLight, transform.position, Quaternion.Euler(new Vector3(90, 0, 0)));
		
		yield return new WaitForSeconds(0.1f);
		
		
		GameObject staffExplode = (GameObject)Instantiate(staffExpolosion, staffPos.transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
		
		staffPos.renderer.enabled = false;
		
		deathRotate = true;
		
		
		yield return new WaitForSeconds(8);
		
		animation.CrossFade("deathPop",0.2f);
		
		
		yield return new WaitForSeconds(0.5f);
		
		audio.clip = finalBoomAudio;
		audio.Play();
		
		GameObject bossExplode = (GameObject)Instantiate(bossExplosion, transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
		
		
		bossmanMesh.renderer.enabled = false;
		
		yield return new WaitForSeconds(0.4f);
		
		
		deathRotate = false;
		
		Destroy(bossLightSpawn);
		
		
		
		
		yield return new WaitForSeconds(4);
		
		GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossOff", playerFinalCam);
		
		GameObject.FindWithTag("completed").SendMessage("PlayCompleteMusic");
		
		playerController.isControllable = false;
		playerController.isCelebrating = true;
		
		daylight = true;
		
		Destroy(staffExplode);
		
		yield return new WaitForSeconds(5);
		
		Application.LoadLevel("finalhugAnimation");
		
	}
	
	
	
	
	/// <summary>
	/// Every wait is followed by a hitPlayer check, so a player hit abandons the attack partway
	/// through. The orb explodes at half the clip length, a ghost spawns, and the boss is sent
	/// away. It stays away until ShowPlayer is invoked.
	/// </summary>
	public IEnumerator SmashOrb(){
		
		if (hitPlayer == true){
			yield break;
		}
		
		
		// Replays the sound only if audio is silent or holds a different clip, so repeated calls
		// do not restart it.
		if (audio.isPlaying == false || audio.clip != boilingAudio){
			audio.clip = boilingAudio;
			audio.Play();
		}
		
		bashingOrb = true;
		
		animation.CrossFade("orbbash", 0.2f);
		orb.renderer.enabled = true;
		orbLight.light.enabled = true;
		
		
		yield return new WaitForSeconds( animation["orbbash"].length *0.5f);
		
		
		if (hitPlayer == true){
			yield break;
		}
		
		
		//explode 
		if (audio.isPlaying == false || audio.clip != boilingExplodeAudio){
			audio.clip = boilingExplodeAudio;
			audio.Play();
		}
		
		
		GameObject orbExplode = (GameObject)Instantiate(orbExplosion, orb.transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
		
		//Disappear Boss
		orb.renderer.enabled = false;
		orbLight.light.enabled = false;
		
		
		GhostBossCreate();
	
		HidePlayer();
		
		
		
		yield return new WaitForSeconds( animation["orbbash"].length *0.3f);
		
		if (hitPlayer == true){
			yield break;
		}
		
		//Switch States
		orbBash = false;
		bashingOrb = false;
		
		yield return new WaitForSeconds( animation["orbbash"].length *1);
		
		Destroy(orbExplode);
		
	}
	
	
	/// <summary>
	/// Moves this object to hidePlayerLocatiion and suspends FixedUpdate's state handling.
	/// </summary>
	public void HidePlayer(){
		
		hidePlayer = true;
		transform.position = hidePlayerLocatiion.position;
		
	}
	
	/// <summary>
	/// Does nothing unless hidePlayer is set, so repeated calls are ignored. The boss reappears at
	/// pos facing the player and gains orb energy. If the player has already been hit, no new state
	/// is chosen.
	/// </summary>
	public IEnumerator ShowPlayer(Vector3 pos){
		
		
		if (hidePlayer == true){

			
			if (audio.isPlaying == false || audio.clip != explodeBackAudio){
				audio.clip = explodeBackAudio;
				audio.Play();
			}
			
			GameObject appear = (GameObject)Instantiate(orbExplosion, pos, transform.rotation);
			
			hidePlayer = false;
	
			transform.position = pos; //player Position
			
			CheckDirection();
			
			
			orbEnergy += 1;
			
			
			
			// Once orbEnergy reaches orbEnergyLimit the boss becomes drained, which is the only
			// state in which touching it causes damage.
			if (orbEnergy >= orbEnergyLimit && bossAlive == true && !hitPlayer){
				drainedState = true;
				orbEnergy = 0;
			}
			else if (bossAlive == true && !hitPlayer){
				runningState = true;	
			}
	
			yield return new WaitForSeconds(2);
			
			Destroy(appear);
			
		}
		
	}
	
	
	/// <summary>
	/// posRight is false when the boss is left of the player and true when it is right. Equal x
	/// leaves the facing unchanged.
	/// </summary>
	public void CheckDirection (){
		
		if (transform.position.x < player.transform.position.x)
			posRight = false;
		
		else if (transform.position.x > player.transform.position.x)
			posRight = true;
		
	}
	
	/// <summary>
	/// The landing blast. The player is hit when within blastRange and no more than 1 unit below
	/// the boss.
	/// </summary>
	public IEnumerator Burst (){
		
		speed = 0;
		
		
		// After the first orb bash raises beamsShotLimit, jump landings also count toward the next
		// orb bash.
		if (beamsShotLimit != startBeamsShotLimit)
			numberOfBeamsShot += 1;
		
		GameObject brust = (GameObject)Instantiate(burstExplosion, transform.position, Quaternion.Euler(new Vector3(-90, 0, 0)));
		
		
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		
		print(playerDistance + "playerDistance");
		
		
		if (audio.isPlaying == false || audio.clip != jumpBoomAudio){
			audio.clip = jumpBoomAudio;
			audio.Play();
		}
		
		
		
		if (playerDistance < blastRange){
			
			if (player.transform.position.y > transform.position.y - 1){
				HitPlayer(Vector3.zero);	
				
			}
		
		}
		
		
		
		
		
		yield return new WaitForSeconds(1.5f);
		
		
		// An orb bash follows only when the count has reached the limit and the player is below
		// the boss. Any other case returns to running.
		if ((numberOfBeamsShot >= beamsShotLimit)){
			
			if (player.transform.position.y < transform.position.y) {
				orbBash = true;
				
				beamsShotLimit += 1; //impossible will stall the game
				
				numberOfBeamsShot = 0;
			}
			
			else 
				runningState = true;
		}
		
		else 
			runningState = true;
			
		
		yield return new WaitForSeconds(1);
		
		
		Destroy(brust);
	}
	
	
	public void GhostBossCreate(){
	
		if (hitPlayer == true)
			return;
	
		// Random.value scaled by four and floored picks which ghost prefab the switch spawns at
		// the boss position.
		float ran = Mathf.Floor(Random.value * 4);
		
		print(ran + "ghost");
		
			 switch((int)ran) 
                {
                    case 0:        // random choice is 0
                    	Instantiate(ghostOne, transform.position, transform.rotation);
                        break;

                    case 1:        // random choice is 1
                    	Instantiate(ghostTwo, transform.position, transform.rotation);
                        break;

                    case 2:        // random choice is 2
                   	 	Instantiate(ghostThree, transform.position, transform.rotation);
                        break;
						
						  case 3:        // random choice is 3
                    	Instantiate(ghostFour, transform.position, transform.rotation);
                        break;
				}
	
	}
	
	
	
	/// <summary>
	/// Timeline in fractions of the shoot clip: 0.2 before the sound and particles, 0.2 seconds
	/// before the beam can hit, 0.3 with the beam live, and 0.2 more before the flags clear. Each
	/// step is abandoned if the player gets hit.
	/// </summary>
	public IEnumerator Shoot (){
		
		if (hitPlayer == true){
			yield break;
		}
		
		shootingBeam = true;
		
		numberOfBeamsShot +=1;
		
			animation.CrossFade("shoot", 0.2f);
			
				yield return new WaitForSeconds(animation["shoot"].length * 0.2f);
				
				
				audio.clip = beamAudio;
				audio.Play();
				
				if (hitPlayer == true){
					yield break;
				}
			
			particleBeam.particleSystem.Play();
			particleBeamSparkles.particleSystem.Play();
			
			yield return new WaitForSeconds(0.2f);
			
			
		if (hitPlayer == true){
			yield break;
		}
		
		beamActive = true;

		
		
		yield return new WaitForSeconds(animation["shoot"].length * 0.3f);
	
	

					if (hitPlayer == true){
					yield break;
				}
				
				particleBeam.particleSystem.Stop();
			particleBeamSparkles.particleSystem.Stop();
					beamActive = false;
		
			yield return new WaitForSeconds(animation["shoot"].length * 0.2f);
				
				if (hitPlayer == true){
					yield break;
				}
			
			shootBeam = false;
			shootingBeam = false;
			
			CheckDirection();
			
			
			
			
			
			
			// Example with beamsShotLimit 1: the first shot makes the count 1, which reaches the
			// limit, so an orb bash follows and the limit becomes 2. If the player is more than 2
			// units above the boss, it runs instead and the count is kept.
			if ((numberOfBeamsShot >= beamsShotLimit)){
			
				
			
			if (player.transform.position.y > transform.position.y+2) {
				runningState = true;
				
				
				yield break;
			}
			
			
			
				orbBash = true;
				
				beamsShotLimit += 1; //impossible will stall the game
				
				numberOfBeamsShot = 0;
			}
			
			else 
				runningState = true;
		
	}
	
	/// <summary>
	/// Shows the lightning sprite for lightningTime seconds while facing front, then turns toward
	/// the player and starts running.
	/// </summary>
	public IEnumerator lightningBolt (){
		
		faceFront = true;
		lightning = true;
		
		lightningSprite.renderer.enabled = true;
		
		if (audio.isPlaying == false || audio.clip != thunderAudio){
			audio.clip = thunderAudio;
			audio.Play();
				
		}
		
		
		yield return new WaitForSeconds(lightningTime);
		
		
		lightningSprite.renderer.enabled = false;
		
		lightningState = false;
		lightning = false;
		
		CheckDirection();
		
		runningState = true;
		
		faceFront = false;
		
	}
	
	/// <summary>
	/// Acts only when no attack or drained state is active and the player is within 10 units
	/// horizontally. It is the same height test as FixedUpdate, but middle comes from pos.x: for
	/// example pos.x = -18 lies between -25 and -10, so a high jump uses the full jumpSpeed.
	/// </summary>
	public IEnumerator MakeDecision (Vector3 pos){
					if (orbBash == false && shootBeam == false && lightningState == false && drainedState == false){
						
						if (Mathf.Abs(player.transform.position.x - transform.position.x) > 10){
						
						yield break;
					}
						
						
						bool middle;
						
						
					if (pos.x <= -25)	{
						middle = false;
					}
					else if (pos.x >= -10){
						middle = false;
					}
					
					else
						middle = true;
						
						
					 if (player.transform.position.y > transform.position.y+7) {
								
								CheckDirection();
								
								runningState = false;
								
								
								
								
								speed = 0; //stop boss dead in his postion
								
								
								moveDirection.x = 0;
								
								
								jumpState = true;
								
								yield return new WaitForSeconds (0.2f);
								CheckDirection();
								
								if (middle == true)
									speed = jumpSpeed;
								
								else
								speed = jumpSpeed * 0.4f;
								
								moveDirection.y = highJump;
								
								jumping = true;
								idleState = false;
								jumpState = true;
								

							}
					else if (player.transform.position.y > transform.position.y+2) {
								
								CheckDirection();
								
								runningState = false;
								
								
								
								
								speed = 0; //stop boss dead in his postion
								
								moveDirection.x = 0;
								
								
								jumpState = true;
								
								yield return new WaitForSeconds (0.2f);
								
								speed = jumpSpeed * 0.4f;
								
								moveDirection.y = lowJump;
								
								jumping = true;
								idleState = false;
							
							}
						
							else{
								
								
								yield break;
							}  
					}
	
	}
	
	/// <summary>
	/// After a 0.5 second crouch, sets the launch velocity. With jumpSpeed 6 the forward speed is 6
	/// in the middle area and 1.2 elsewhere.
	/// </summary>
	public IEnumerator JumpHigh (){
		
		yield return new WaitForSeconds (0.5f);
		
		CheckDirection();
		

		if (!middlePlace)
			speed = jumpSpeed * 0.2f;
		
		else
		speed = jumpSpeed;
		
		moveDirection.y = highJump;
		
		jumping = true;
		idleState = false;
		runningState = false;
		jumpState = true;
		
		
	}
	
	/// <summary>
	/// The low jump always moves forward at 0.4 of jumpSpeed, which is 2.4 with the default of 6.
	/// </summary>
	public IEnumerator JumpLow (){
		
		yield return new WaitForSeconds (0.5f);
		
		CheckDirection();
		
		speed = jumpSpeed * 0.4f;
		
		moveDirection.y = lowJump;
		
		jumping = true;
		idleState = false;
		runningState = false;
		
		
	}
	
	
	/// <summary>
	/// Marks the player dead and sets hitPlayer, which freezes FixedUpdate's state handling and
	/// stops every coroutine at its next check. A hidden boss is brought back at pos.
	/// </summary>
	public void HitPlayer (Vector3 pos){
		playerController.playerAlive = false;
		
		hitPlayer = true;
		
		
		if (hidePlayer == true)
			StartCoroutine(ShowPlayer(pos));
		
	}
	
	
	/// <summary>
	/// The two methods differ only in whether a jump decision is allowed. Both record whether the
	/// boss is in the middle area.
	/// </summary>
	public void CanDecide(bool middle){
		
		canDecide = true;
		middlePlace = middle;
	}
	
	public void CantDecide(bool middle){
		
		canDecide = false;
		middlePlace = middle;
	}	
	
	
	
	public void ActivatePlayer(){
		player.SendMessage("Activate");
	}
	
	
	/// <summary>
	/// Waits for nearly the whole hit clip, then counts the life lost. It also sets drainedTimer to
	/// drainedDownTime so the drained state ends on the next physics step.
	/// </summary>
	public IEnumerator BossHit(){
		bossHit = true;
		
		
		if (audio.isPlaying == false || audio.clip != hitAudio){
			audio.clip = hitAudio;
			audio.Play();
		}
		
		yield return new WaitForSeconds(animation["hit"].length - 0.2f);
		
		livesLost ++;
		
		bossHit = false;
		
		drainedTimer = drainedDownTime;
		
		
	}
	
	
	
	/// <summary>
	/// Contact while drained damages the boss, or starts its death once livesLost has reached
	/// numberOfBossLives. Otherwise, contact outside a jump kills the player.
	/// </summary>
	public void OnTriggerEnter (Collider other){
		
		if (other.gameObject.tag == "Player" && drainedState == true && !hitPlayer){
			playerController.HitEnemy = true;
			
			
			if (livesLost >= numberOfBossLives){
				if (bossAlive == true){
					StartCoroutine(BossDeath());
					
					
					
					drainedState = false;
				}
				
			}
					
			
			
			else		
				StartCoroutine(BossHit());
			
		print("BossHit");
		}
		else if (other.gameObject.tag == "Player" && jumpState == false && bossAlive == true && !hitPlayer)
			HitPlayer(Vector3.zero);
			
	}
	
	/// <summary>
	/// Called from FixedUpdate while the player is hit and alive again. It clears hitPlayer itself,
	/// so it runs once per death, and it restores every tuned value saved in Start before
	/// restarting the opening sequence.
	/// </summary>
	public void ResetBoss(){
			transform.position = startPos;
			
			playerController.isControllable = false;
		
		
		posRight = startPosRight;
		orbEnergy = 0;
		
		
		orbEnergyLimit = startOrbEnergyLimit;
		
		drainedDownTime = startDrainedDownTime;
		
		numberOfBeamsShot = 0;
		drainedTimer = 0;
		
		beamsShotLimit = startBeamsShotLimit;
	
		
		
		drainedState = false;
		
		jumpState = false;
		
		
		runningState = false;
		
		attackLandState = false;
		
		idleState = false;
		
		lightningState = false;
		
		shootBeam = false;
		shootingBeam = false;
		beamActive = false;
		orbBash = false;
		bashingOrb = false;
		
		faceFront = false;
		
		canDecide = false;
		
		hitPlayer = false;
		
		livesLost = 0;
		

		GameObject.FindWithTag("guiControls").SendMessage("disableOnScreenControls");
		GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
		GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
		
		StartCoroutine(StartSequence());
	}


	/// <summary>
	/// Puts every clip on the same layer so CrossFade fades between them. Attack clips play once,
	/// and hit, death and deathPop hold their last frame, so waits measured from clip lengths line
	/// up with what is shown.
	/// </summary>
	public void Awake (){

		animation["idle"].layer = 1;
		animation["run"].layer = 1;
		animation["lightning"].layer = 1;
		animation["shoot"].layer = 1;
		animation["orbbash"].layer = 1;
		animation["drained"].layer = 1;
		
		animation["jump"].layer = 1;
		animation["jumpAttack"].layer = 1;
		
		animation["hit"].layer = 1;
		animation["death"].layer = 1;
		
		animation["deathPop"].layer = 1;
		
		
		animation["shoot"].wrapMode = WrapMode.Once;
		animation["orbbash"].wrapMode = WrapMode.Once;
		animation["idle"].wrapMode = WrapMode.Loop;
		animation["lightning"].wrapMode = WrapMode.Loop;
		animation["run"].wrapMode = WrapMode.Loop;
		animation["drained"].wrapMode = WrapMode.Loop;
		
		animation["death"].wrapMode = WrapMode.ClampForever;
		animation["hit"].wrapMode = WrapMode.ClampForever;
		animation["deathPop"].wrapMode = WrapMode.ClampForever;
		
		
	}
}
