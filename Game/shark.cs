using UnityEngine;

/// <summary>
/// Swims left and right in water, turns at walls or at the patrol range, and after jumpInterval
/// seconds circles, then leaps up and bites.
/// </summary>
public class shark : MonoBehaviour {

public controllerScript playerController;
public GameObject player;
private CharacterController controller;
private Vector3 startPos;
private float distance;


private Vector3 moveDirection = Vector3.zero;
private Vector2 rotationRange = new Vector2(-90,90);
private float rotationY;
private bool turning;

public bool direction = true;//true= forward; false=back

private bool hitByPlayer;

public bool patrol=false;

public bool bumpSides=true;
public float turnSpeed=10;
public float speed=4;
public float distanceRange=5;

public bool swimming=true;

public bool jumpNearMiddle=true;
public bool jump=false;
public float jumpHeight=14;
public float gravity=20;
public float damping=10;
public bool isJumping=false;
public bool hasJumped=false;
public float time=0;
public float jumpInterval=10;
public bool swimInCircle=false;

public AudioClip sharkAudio;
public float sharkVolume=2;

void Start () {
	
	controller = (CharacterController)GetComponent(typeof(CharacterController));
	startPos=transform.position;
	
	player = GameObject.FindWithTag("Player"); 
	playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
}	
	
	

void Update () { 
	
		if(swimming){
			if( animation["swim"].weight==0) animation.CrossFade("swim",0.2f);
			
			//bump off sides (default)
			if(bumpSides && ((controller.collisionFlags & CollisionFlags.Sides) != 0)){
				
				// Direction only flips once the previous turn has fully finished at plus or minus
				// 90 degrees.
				if(direction==true && rotationY==rotationRange.x && !turning) direction=false;
				else if(direction==false && rotationY==rotationRange.y && !turning) direction=true;
				
			}//end default bump off sides
			
			//or patrol back and forth
			if(patrol && distance > distanceRange && !turning){
				
				// Turns back toward the start point once farther than distanceRange from it.
				if(startPos.x-transform.position.x > 0 && direction==false) direction=true;
				else if(startPos.x-transform.position.x < 0 && direction==true) direction=false;
				
			}//end patrol back and forth
			
			
			//turning the shark
			if(direction==true) rotationY += -90 * turnSpeed * Time.deltaTime;
			if(direction==false) rotationY += 90 * turnSpeed * Time.deltaTime;
			rotationY = Mathf.Clamp(rotationY,rotationRange.x,rotationRange.y);
			
			transform.rotation = Quaternion.Euler(0,rotationY,0);
			
			// Exact equality works because Clamp pins rotationY to the range ends.
			if(rotationY==rotationRange.x || rotationY==rotationRange.y) turning=false;
			else turning=true;
			
			//movement
			moveDirection.z=-speed;
			
			//jumping
			time+=Time.deltaTime;
			if(time>jumpInterval){
			
				if(jumpNearMiddle==true){
					
					// With jumpNearMiddle the circle waits until the shark is within 1 unit of its
					// start.
					if(distance<1) swimInCircle=true;
					
				}//end jump near mid
				
				else if(!jumpNearMiddle){
					swimInCircle=true;
				}//end jump when going forward
				
			}//end delay
			
		
		}//end swimming
			
			
		if(swimInCircle){
			if(swimming==true){
				animation.CrossFade("swimInCircle",0.2f);
				
				swimming=false;
				time=0;
				
			}//end inititial swimming in circle
		
			// The circle clip plays once, so the jump starts when it ends.
			if(!animation.isPlaying){
		
			jump=true;
			swimInCircle=false;
			
			}//end is playing check
		
		
		}//end swimming in circle


		else if(jump==true){
			
			moveDirection.y=jumpHeight;
			
			isJumping=true;
			jump=false;
		}
		
		else if(isJumping==true){
			
			// Switches to the bite once height above the start exceeds gravity - jumpHeight - 2;
			// with 20 and 14 that is 4 units.
			if(Mathf.Abs(transform.position.y-startPos.y)>(gravity-jumpHeight-2)){
				
				if( animation["biteUp"].weight==0){
					animation.CrossFade("biteUp",0.2f);
					
					//play audio (once)
					audio.PlayOneShot(sharkAudio,sharkVolume);
					
				}//end biteup check
				
			}//end height check
			else if( animation["swimUp"].weight==0) animation.CrossFade("swimUp",0.2f);
		}
		
		
		// Gravity only acts above the start height; dropping back below it ends the jump and
		// resumes swimming.
		if(transform.position.y-startPos.y>0){
			hasJumped=true;
			
			moveDirection.y-=gravity*Time.deltaTime;
			
		}
		
		else if(transform.position.y-startPos.y<0 && hasJumped==true){
			
			moveDirection.y=0;
			isJumping=false;
			swimming=true;
			
			hasJumped=false;
			
		}
		
		
		//lock in z position
		var pos=transform.localPosition;
		pos.z=0;
		transform.localPosition=pos;
		
		//constrain x movement
		moveDirection.x=0;
		
		
		// moveDirection is local, so forward z becomes world space from the current facing.
		moveDirection=transform.TransformDirection(moveDirection);
		controller.Move(moveDirection*Time.deltaTime);
		
		distance=Vector3.Distance(transform.position, startPos);
		
}//end update class

void OnTriggerEnter(Collider other) {

	if(playerController.HasMask()==false && (other.gameObject.tag == "Player" ) ){
		playerController.EnemyContact=true;
	}
	
}//end oncollision

/// <summary>
/// Sets the swim clips' wrap modes when the shark loads.
/// </summary>
void Awake () {
	
	animation["swimInCircle"].wrapMode = WrapMode.Once;
	animation["swim"].wrapMode = WrapMode.Loop;
	animation["swimUp"].wrapMode = WrapMode.Loop;
	
}

}//end class
