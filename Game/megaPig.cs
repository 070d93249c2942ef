/*
 * Runs a boss that cycles through rev-up, charge, stuck and idle states held in separate boolean
 * flags, and Update acts on whichever flag comes first in its if-else chain each frame. While
 * charging, it moves along its own forward axis through the CharacterController and turns smoothly
 * toward +90 or -90 degrees yaw depending on posRight. A forward raycast each frame sends walls to
 * HitWall, which flips posRight and sets the stuck state, and sends a close player to HitPlayer,
 * which starts the cheer. Touching the boss while it is stuck sets hitState, which HitAction turns
 * into a lost life and a faster charge, or at zero lives into death and a level-completed message.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class megaPig : MonoBehaviour
{
	// Since the pig is a continuous rolling ball, we can't use unity to rotate it
	// Attempted method relies on the fact that unity has no clue that the pig is rolling
	// The child will be the head, moving around and the parent will rotate with the head
    public bool posRight = true;
    public bool startPosRight;
    public float turnSpeed = 3f;
    private float rotationY;
    private Vector2 rotationRange = new Vector2(-90, 90);

    private CharacterController controller;
    public Vector3 moveDirection;
    public float gravity = 20.0f;
	public GameObject player;
	public controllerScript playerController;

	//Variable switching
    public bool idleState;
    public bool stuckState;
    public bool chargeState;
    public bool revUpState;
    public bool hitState;
    public bool deathState;
    public bool alive = true;
    public bool cheerState;

    private bool beenHit;
    private bool hitWall;

    private float timerStuck;
    public float timeToStuck = 5f;
    private float timerIdle;
    public float timeToIdle = 2f;
    private float timerRev;
    public float timeToRev = 3f;

    // start values
    public int lives = 3;
    private int startLives;
    public float speed;
    public float chargeSpeed = 4;
    private float startchargeSpeed;
    private Vector3 startPos;
	
	public AudioClip revUpAudio;
	public AudioClip chargeAudio;
	public AudioClip stuckAudio;
	public AudioClip hitWallAudio;
	public AudioClip hitAudio;
	public AudioClip deathAudio;

    // Use this for initialization
    public virtual void Start()
    {
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        startLives = lives;
        startchargeSpeed = chargeSpeed;
        // The run clip's playback rate is chargeSpeed divided by 4: at the default 4 it plays at
        // normal rate, and after two hits at 8 it plays twice as fast.
        animation["run"].speed = chargeSpeed / 4;
        player = GameObject.FindWithTag("Player");
		playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
        startPos = transform.position;
        startPosRight = posRight;
        StartCoroutine(StartSequence());
    }

    public virtual IEnumerator StartSequence()
    {
        revUpState = true;
        // Waits two full revup clip lengths before handing control to the player and telling the
        // GUI and camera the fight has begun; these lookups need objects tagged guiControls and
        // MainCamera.
        yield return new WaitForSeconds(animation["revup"].length * 2);
        ActivatePlayer();
        GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
        GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
    }


    // Update is called once per frame
    public virtual void Update()
    {
        if (alive)
        {	
			
			// So if the pig hits the player, he dances, see? YAY!
			// Click the start boss button to start over :D
			if (cheerState)
			{
				animation.CrossFade("cheer", 0.2F);
				// While cheering, the boss resets as soon as the player controller reports the
				// player alive again.
				if (playerController.playerAlive){ResetBoss();}
				return;
			}

            // beenHit stays true until HitAction finishes, so the coroutine starts once per hit
            // rather than every frame.
            if (hitState && !beenHit)
            {
                stuckState = false;
                idleState = false;
                revUpState = false;
                chargeState = false;
                StartCoroutine(HitAction());
            }


            // Only the first true flag in this chain runs each frame, so stuck wins over idle,
            // idle over rev-up and rev-up over charge.
            if (stuckState)
            {
                speed = 0f;
                chargeState = false;
                timerStuck += Time.deltaTime;
                animation.CrossFade("stuck", 0.2F);
                if (timerStuck > timeToStuck)
                {
                    stuckState = false;
                    idleState = true;
                    timerStuck = 0f;
                }
                if (!audio.isPlaying)
                {
                    audio.clip = stuckAudio;
                    audio.Play();
                }

            }
            else if (idleState)
            {
                speed = 0f;
                animation.CrossFade("idle", 0.8F);
                timerIdle += Time.deltaTime;
                if (timerIdle > timeToIdle)
                {
                    idleState = false;
                    revUpState = true;
                    timerIdle = 0f;
                    hitWall = false;
                }
            }
            else if (revUpState)
            {

                if (!audio.isPlaying)
                {
                    audio.clip = revUpAudio;
                    audio.Play();
                }
                speed = 0f;
                animation.CrossFade("revup", 0.8F);
                timerRev += Time.deltaTime;
                if (timerRev > timeToRev)
                {
                    revUpState = false;
                    timerRev = 0f;
                    chargeState = true;
                    // Swaps to the charge sound only if the rev-up sound is the loaded clip, so a
                    // different clip still playing is not cut off.
                    if (audio.clip == revUpAudio)
                    {
                        audio.Stop();
                        audio.clip = chargeAudio;
                        audio.Play();
                    }
                }
            }
            else if (chargeState)
            {
                speed = chargeSpeed;
                animation.CrossFade("run", 0.2F);
            }

            if (!stuckState)
            {
                // Yaw changes by 90 times turnSpeed degrees per second and is clamped to -90..90;
                // at turnSpeed 3 a full swing from one side to the other takes about two thirds of
                // a second.
                if (posRight) rotationY += 90 * turnSpeed * Time.deltaTime;
                if (!posRight) rotationY += -90 * turnSpeed * Time.deltaTime;
                rotationY = Mathf.Clamp(rotationY, rotationRange.x, rotationRange.y);
                transform.rotation = Quaternion.Euler(0, rotationY, 0);
            }

            moveDirection.z = speed;
            // Zeroing local z each frame pins the boss to z 0 in its parent's space.
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
            moveDirection.x = 0;
            // Vertical speed keeps gaining gravity across frames, while forward speed is rewritten
            // from speed each frame.
            moveDirection.y -= gravity * Time.deltaTime;

            moveDirection = transform.TransformDirection(moveDirection);
            controller.Move(moveDirection * Time.deltaTime);
        }
        else if (!deathState)
        {
            // deathState makes Die run only once after alive turns false.
            deathState = true;
            Die();
        }
        
        // Pig stuck detection
        RaycastHit hit = new RaycastHit();
        Vector3 rayDir = transform.TransformDirection(Vector3.forward);
        // The ray starts one unit up and one unit ahead of the boss and reaches 3 units. A wall
        // closer than 1 unit counts as a wall hit; the player or an enemyDetection object closer
        // than 0.2 units counts as catching the player.
        if (Physics.Raycast (transform.position + new Vector3(0,1,0) + rayDir, rayDir, out hit, 3)) {
			
			// Hit wall detection
			if (hit.collider.gameObject.tag == "wall" && hit.distance < 1){
				HitWall();
			}
			// Player detection (when it hits the player)
			print (hit.collider.gameObject.tag);
			Debug.DrawLine (transform.position + new Vector3(0,1,0) + rayDir, hit.point);
			if (hit.collider.gameObject.tag == "Player" || hit.collider.gameObject.tag == "enemyDetection")
                if (alive && hit.distance < 0.2f)
                {
                    HitPlayer();
                    playerController.playerAlive = false;
                }
        }
	}
	
	public virtual void Die()
	{
		animation.CrossFade("death", 0.2F);
		audio.clip = deathAudio;
		audio.Play();
	}
	
	public virtual IEnumerator HitAction()
	{
        beenHit = true;
        // With the default 3 lives, the first two hits leave 2 and then 1 life and raise
        // chargeSpeed from 4 to 6 and then 8; the third hit kills the boss.
        lives--;
        if (lives > 0)
        {
            chargeSpeed += 2;
            animation["run"].speed = chargeSpeed / 4;
            hitState = false;
            animation.CrossFade("hit", 0.2F);
            audio.clip = hitAudio;
            audio.Play();
            yield return new WaitForSeconds(animation["hit"].length + 0.2f);
            idleState = true;
            beenHit = false;
        }
        else
        {
            alive = false;
            // Waits out the death clip plus half a second before sending levelCompleted to the
            // object tagged completed.
            yield return new WaitForSeconds(animation["death"].length + 0.5f);
            GameObject.FindWithTag("completed").SendMessage("levelCompleted");
        }
	}
	
	//collision detection and consequent actions
	
	public virtual bool IsStuck()	{
		return stuckState;
	}
	
	public virtual void HitWall()	{
        // hitWall latches, so the ray seeing the same wall over several frames counts only once;
        // the idle state clears it before the next rev-up.
        if (!hitWall)
        {
            Debug.Log("hitwall");
            // Flipping posRight makes the boss turn round once it is no longer stuck.
            if (posRight) posRight = false;
            else if (!posRight) posRight = true;
            timerRev = 0;
            timerStuck = 0;
            stuckState = true;
            idleState = false;
            revUpState = false;
            chargeState = false;
		    audio.clip = hitWallAudio;
		    audio.Play();
            hitWall = true;
        }
	}
	
	public virtual void HitPlayer() 	{
		cheerState = true;
	}
	
	public virtual void ResetBoss()	{
		transform.position = startPos;
        stuckState = false;
        idleState = false;
        revUpState = false;
        chargeState = false;
        hitWall = false;
        lives = startLives;
        transform.position = startPos;
        posRight = startPosRight;
        chargeSpeed = startchargeSpeed;
        animation["run"].speed = chargeSpeed / 4;
        // Restarting StartSequence puts the boss back into rev-up and activates the player again
        // after the wait.
        StartCoroutine(StartSequence());
        cheerState = false;
        GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
        GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
        
	}
	
	public virtual void ActivatePlayer(){
		player.SendMessage("Activate");
	}

    public virtual void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.tag == "Player")
        {
            // A player touch counts as a hit only while the boss is stuck and is not already being
            // hit or cheering; the player controller is told of the contact either way.
            if (stuckState && !beenHit && !cheerState) hitState = true;
			playerController.HitEnemy = true;
        }
    }
	
	public virtual bool IsAlive()	{
		return alive;
	}

	public virtual void Awake ()
	{
		// All clips share layer 1, so CrossFade fades out the others in that layer; hit plays once
		// and death uses ClampForever to hold its last frame.
		animation["stuck"].layer = 1;
		animation["idle"].layer = 1;
		animation["walk"].layer = 1;
		animation["run"].layer = 1;
		animation["revup"].layer = 1;
		animation["hit"].layer = 1;
		animation["death"].layer = 1;
		animation["cheer"].layer = 1;
		animation["stuck"].wrapMode = WrapMode.Loop;
		animation["idle"].wrapMode = WrapMode.Loop;
		animation["run"].wrapMode = WrapMode.Loop;
		animation["walk"].wrapMode = WrapMode.Loop;
		animation["revup"].wrapMode = WrapMode.Loop;
		animation["hit"].wrapMode = WrapMode.Once;
		animation["cheer"].wrapMode = WrapMode.Loop;
		animation["death"].wrapMode = WrapMode.ClampForever;
	}
}
