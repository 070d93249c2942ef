/*
 * Runs a boss crocodile whose behaviour is a set of boolean state flags that FixedUpdate reads
 * each physics step to pick speed, animation and vertical motion, then moves it through a
 * CharacterController along its facing while pinning it to a plane. Start records the values that
 * ResetBoss later restores, and StartSequence plays an idle then crawl-run intro before activating
 * the player and messaging the GUI and camera. MakeDecision and MakeDecisionEnd take a trigger
 * position and choose an attack or a timed jump, while EnterWater, ExitWater and StayWater switch
 * it into swimming. HitPlayer settles a contact: either the boss is hurt, through the HitBoss
 * coroutine until its lives run out and the level completes, or the player dies and the boss
 * cheers until ResetBoss. Awake sets the animation layers and wrap modes that the IsPlaying checks
 * rely on to end one-shot states.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class crocold : MonoBehaviour
{
    /// <summary>
    /// Each ...State flag is a mode that FixedUpdate checks; diving, jumping, attacking and
    /// beingHit mark that the one-time entry action of dive, jump, attack and hit has already run,
    /// so it is not repeated on later steps.
    /// </summary>
    public bool idleState = false;
	/// <summary>
	/// Seconds spent idle; once it passes idleTime, idle gives way to crawl and the count restarts
	/// at zero.
	/// </summary>
	public float idleTimer = 0;
	public float idleTime = 5;
	public bool crawlState = false;
    public bool crawlRunState = false;
    public bool swimState = false;
	public bool runState = false;
	public bool diveState = false;
    public bool diving = false;
	public bool jumpState = false;
    public bool jumping = false;
    public bool attackState = false;
    public bool attacking = false;
    public bool cheerState = false;
    public bool hitState = false;
    public bool beingHit = false;
    public float crawlSpeed = 2;
    public float crawlRunSpeed = 3;
    /// <summary>
    /// Divided by crawlRunSpeed to set the crawlrun playback rate, so with the defaults 6 / 3 the
    /// clip plays at double speed to match the slower movement.
    /// </summary>
    public float crawlRunAnimationNormal = 6;
    public float runSpeed = 6;
	public float swimSpeed = 6;
    /// <summary>
    /// The initializer is overwritten in Start with swimSpeed, and ResetBoss restores swimSpeed
    /// from it.
    /// </summary>
    public float swimSpeedStart = 0;
	public float swimSpeedNormal = 6;
	/// <summary>
	/// Height at which the boss is held while swimming.
	/// </summary>
	public float swimDepth = -3;
	public float diveSpeed = 1.5f;
	/// <summary>
	/// Raycast distance to a water surface below which the boss starts a dive; while crawling the
	/// threshold is scaled by 1.3, so 3 becomes 3.9.
	/// </summary>
	public float distanceToDive = 3;
    public float attackSpeed = 6;
    public bool posRight = true;
    private bool startPosRight;
    public float turnSpeed = 3;
    /// <summary>
    /// Current yaw in degrees, driven toward -90 when posRight is true and +90 otherwise, and
    /// clamped to rotationRange.
    /// </summary>
    private float rotationY = -80;
    private float ratio;
    private Vector2 rotationRange = new Vector2(-90.0f, 90.0f);
    private bool directionCheck;
    public float jumpHeight = 12;
    public bool grounded = false;
    private Vector3 startPos;
    private CharacterController controller;
    public Vector3 moveDirection;
    public float gravity = 20.0f;
    private GameObject player;
    private controllerScript playerController;
    /// <summary>
    /// True when the boss's x is greater than the player's x.
    /// </summary>
    private bool playerPos = true;
    private float playPosNeg;
    /// <summary>
    /// Signed x offset of a decision trigger from the player; platformPos holds its sign.
    /// </summary>
    private float platformPosNeg;
    private bool platformPos;
    private bool hitPlayer;
    public int lives = 3;
    private int startLives;
    public float speed;
    public bool inWater;
    /// <summary>
    /// Starts as the bit for layer 2 and is inverted in Start, so the water raycast tests every
    /// layer except layer 2.
    /// </summary>
    private int layerMask = 1 << 2;
    private int layerMaskB = 1 << 4;
    /// <summary>
    /// Seconds since the last decision reset; a value above playTime lets MakeDecision order a
    /// jump.
    /// </summary>
    private float timer = 0.0f;
    /// <summary>
    /// playTimeNo counts ordered jumps; on landing it is compared with playTimeNoOffset to choose
    /// run over idle, and each hit lowers playTimeNoOffset by one so runs come sooner.
    /// </summary>
    public float playTime = 5;
    public float playTimeNo = 4;
    public float playTimeNoOffset = 4;
    private float startPlayTimeNoOffset;
    private float startPlayTimeNo;
	public bool canSeeWall = false;
    public bool bossAlive;
	public AudioClip audioCrocAttack;
    /// <summary>
    /// World x bounds; crossing one flips posRight, and the boss then turns around over the
    /// following steps.
    /// </summary>
    public float leftLimit = -49;
	public float rightLimit = 30;
	
    
    public void Start()
    {
        // Snapshots the values that hits and play change, so ResetBoss can put them back after the
        // player dies.
        startPlayTimeNoOffset = playTimeNoOffset;
        startPlayTimeNo = playTimeNo;
        startLives = lives;
        swimSpeedStart = swimSpeed;
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        player = GameObject.FindWithTag("Player");
        // A Player-tagged object carrying controllerScript must exist at Start, because
        // FindWithTag returns null when none is found and the GetComponent call would then throw.
        playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
        startPos = transform.position;
        startPosRight = posRight;

		// Slower playback lengthens the attack, and the attack state lasts until this clip stops
		// playing.
		animation["attack"].speed = 0.7f;

        // Inverting turns the single-layer bits into masks that exclude only that layer.
        layerMask = ~layerMask;
        layerMaskB = ~layerMaskB;

        // Begins the intro; StartSequence turns bossAlive on, and FixedUpdate does nothing but the
        // death animation until then.
        StartCoroutine(StartSequence());
    }

    public IEnumerator StartSequence()
    {
        bossAlive = true;
        idleState = true;
        // One second of idle, then four seconds of crawl-run, before control is handed to the
        // player.
        yield return new WaitForSeconds(1);
        
        idleState = false;
        idleTimer = 0;
        crawlRunState = true;
        yield return new WaitForSeconds(4);

        // After the intro the player is activated and the GUI and camera are told the fight has
        // begun.
        ActivatePlayer();
        GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
        GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
    }

    public void FixedUpdate()
    {
        // Once HitBoss clears bossAlive, only the death animation is crossfaded each step.
        if (bossAlive)
        {
            // Water state from height bands: above 0 is land, -1 to -3.5 is water and forces the
            // swim state, and below -3.5 snaps back to -3. Between 0 and -1 inWater keeps its
            // previous value. At y = -2 StatesOff runs every step, so dive, run or crawl set
            // elsewhere is turned back into swim.
            if (transform.position.y > 0)
            {
                inWater = false;
            }
            else if (transform.position.y < -1 && transform.position.y >= -3.5f)
            {
                inWater = true;
                diving = false;
                StatesOff();
                swimState = true;
            }
            else if (transform.position.y < -3.5f)
            {
                Vector3 swimPos = transform.position;
                swimPos.y = -3;
                transform.position = swimPos;
                inWater = true;
            }

            // The player's death starts the cheer mode, which replaces all other behaviour until
            // the player is alive again.
            if ((!playerController.playerAlive) && (!cheerState))
                cheerState = true;

            // While cheering the boss only falls under gravity on land or is held at swimDepth in
            // water, with no horizontal motion.
            if (cheerState == true)
            {
                animation.CrossFade("cheer", 0.2f);

                if (!inWater)
                {
                    animation.CrossFade("cheer", 0.2f);
                    moveDirection.y -= gravity * Time.deltaTime;
                }
                else if (inWater == true)
                {
                    animation.CrossFade("swim", 0.2f);
                    if (inWater == true)
                    {
                        Vector3 swimPos = transform.position;
                        swimPos.y = swimDepth;
                        transform.position = swimPos;
                        moveDirection.y = 0;
                    }
                }

                moveDirection.x = 0;
                // Rotation is about Y only, so y survives the conversion to world space unchanged,
                // and x and z are rewritten on the next step.
                moveDirection = transform.TransformDirection(moveDirection);

                controller.Move(moveDirection * Time.deltaTime);

                // The player coming back to life is the signal to restart the fight from its
                // initial values.
                if (playerController.playerAlive == true)
                    ResetBoss();
            }
            else
            {
                // Seeing a wall holds the timer at zero, so MakeDecision cannot order a timed
                // jump.
                if (canSeeWall == true)
                    timer = 0;

                timer += Time.deltaTime;

                if (hitState == true)
                {
                    speed = 0;

                    // beingHit guards the coroutine so a hit that lasts several steps starts
                    // HitBoss only once.
                    if (!beingHit)
                        StartCoroutine(HitBoss());
                }

                // StatesOff runs every step, so none of the locomotion branches below overrides
                // attackSpeed. The sound, the attack animation and the upward leap happen only on
                // the first step, and the state ends when the Once-wrapped clip stops, falling
                // back to crawl-run.
                if (attackState == true)
                {
                    StatesOff();
                    speed = attackSpeed;

                    if (!attacking)
                    {
                        audio.PlayOneShot(audioCrocAttack);
                        animation.CrossFade("attack", 0.2f);

                        moveDirection.y = jumpHeight;
                    }

                    attacking = true;

                    if (!animation.IsPlaying("attack"))
                    {
                        attackState = false;
                        attacking = false;
                        crawlRunState = true;
                    }
                }
                
                // Only the first true flag in this chain sets speed and animation, in the order
                // idle, dive, crawl, crawl-run, swim, run.
                if (idleState == true)
                {
                    speed = 0;
                    animation.CrossFade("idle", 0.2f);

                    idleTimer += Time.deltaTime;
                    // With idleTime 5 the boss idles for just over five seconds of physics steps
                    // before it crawls.
                    if (idleTimer > idleTime)
                    {
                        idleState = false;
                        crawlState = true;
                        idleTimer = 0;
                    }
                }
                else if (diveState == true)
                {
                    // On land the first dive step clears the other states and launches upward at
                    // 0.8 × jumpHeight (12 gives 9.6). The dive ends only once its clip has
                    // finished and the boss is in water, and it then switches to run.
                    speed = diveSpeed;
                    animation.CrossFade("dive", 0.2f);

                    if ((!diving) && (!inWater))
                    {
                        StatesOff();
                        diveState = true;
                        moveDirection.y = jumpHeight * 0.8f;
                    }

                    diving = true;

                    if ((!animation.IsPlaying("dive")) && (inWater == true))
                    {
                        diveState = false;
                        runState = true;
                        diving = false;
                    }
                }
                else if (crawlState == true)
                {
                    // Crawling keeps the decision timer at zero, so no timed jump is ordered
                    // during it.
                    timer = 0;
                    speed = crawlSpeed;
                    animation.CrossFade("crawl", 0.8f);
                }
                else if (crawlRunState == true)
                {
                    speed = crawlRunSpeed;
                    // Recomputed every step, so a changed crawlRunSpeed takes effect immediately.
                    animation["crawlrun"].speed = crawlRunAnimationNormal / crawlRunSpeed;
                    animation.CrossFade("crawlrun", 0.2f);
                }
                else if ((swimState == true) && (!jumpState))
                {
                    // Skipped while jumpState is set, so the swim animation does not replace the
                    // jump animation.
                    speed = swimSpeed;
                    animation.CrossFade("swim", 0.8f);
                }
                else if (runState == true)
                {
                    speed = runSpeed;
                    animation.CrossFade("run", 0.8f);
                }


                if (jumpState == true)
                {
                    // Clears locomotion every step of the jump; the first step plays the jump and
                    // sets the upward speed. The jump ends here when its clip has finished on
                    // land, and also in the landing check further down.
                    StatesOff();

                    if (!jumping)
                    {
                        animation.CrossFade("jump", 0.2f);
                        moveDirection.y = jumpHeight;
                    }
                    jumping = true;

                    if ((!animation.IsPlaying("jump")) && (!inWater))
                    {
                        attackState = false;
                        jumpState = false;
                        runState = true;
                        jumping = false;
                    }
                }

                // Yaw moves 90 × turnSpeed degrees per second toward the facing side; with
                // turnSpeed 3 that is 270°/s, so a full -90 to +90 turn takes about 0.67 s.
                if (!posRight)
                    rotationY += 90 * turnSpeed * Time.deltaTime;

                if (posRight == true)
                    rotationY += -90 * turnSpeed * Time.deltaTime;

                    // At either end of the range both turn blends fade to zero. Mid-turn the
                    // weight is 1 − |rotationY| / 90, so at -45 it is 0.5 and it peaks near 0.
                    // posRight picks turnleft, otherwise turnRight, and at exactly 0 neither
                    // comparison holds, so the weight is left unchanged.
                    if ((rotationY <= -90) || (rotationY >= 90))
                    {
                        animation.Blend("turnleft", 0, 0.1f);
                        animation.Blend("turnRight", 0, 0.1f);
                    }
                    else if (posRight == true)
                    {
                        if ((rotationY < 0) && (rotationY > -90))
                        {
                            ratio = (1 * (1 - (rotationY / -90)));
                            animation.Blend("turnleft", ratio, 0.1f);
                        }
                        else if ((rotationY > 0) && (rotationY < 90))
                        {
                            ratio = (1 * (1 - (rotationY / 90)));
                            animation.Blend("turnleft", ratio, 0.1f);
                        }
                    }
                    else if (posRight == false)
                    {
                        if ((rotationY < 0) && (rotationY > -90))
                        {
                            ratio = (1 * (1 - (rotationY / -90)));
                            animation.Blend("turnRight", ratio, 0.1f);
                        }
                        else if ((rotationY > 0) && (rotationY < 90))
                        {
                            ratio = (1 * (1 - (rotationY / 90)));
                            animation.Blend("turnRight", ratio, 0.1f);
                        }
                    }

                    rotationY = Mathf.Clamp(rotationY, rotationRange.x, rotationRange.y);

                    transform.rotation = Quaternion.Euler(0, rotationY, 0);


                // Forward speed is along local z, so after the transform it points the way the
                // boss faces.
                moveDirection.z = speed;

                    // Zeroing local z keeps the boss on the gameplay plane even when collisions
                    // push it sideways.
                    Vector3 posLocal = transform.localPosition;
                    posLocal.z = 0;
                    transform.localPosition = posLocal;


                moveDirection.x = 0;



                // In water above swimDepth gravity still pulls it down. At or below that depth it
                // is snapped to swimDepth with its vertical speed cleared, except while jumping or
                // attacking, so their upward launch is not cancelled.
                if (!inWater)
                    moveDirection.y -= gravity * Time.deltaTime;
                else
                {
                    if ((inWater == true) && (transform.position.y > swimDepth))
                    {
                        moveDirection.y -= gravity * Time.deltaTime;
                    }
                    else if ((inWater == true) && (!jumping) && (!attacking))
                    {
                        Vector3 swimPos = transform.position;
                        swimPos.y = swimDepth;
                        transform.position = swimPos;
                        moveDirection.y = 0;
                        Vector3 swimPosA = transform.position;
                        swimPosA.y = swimDepth;
                        transform.position = swimPosA;
                    }
                }

                
                moveDirection = transform.TransformDirection(moveDirection);

                // Clearing world z after the transform keeps movement in the x–y plane for any
                // yaw.
                moveDirection.z = 0;

                controller.Move(moveDirection * Time.deltaTime);

                // Zeroing downward speed on the ground stops gravity from building up while the
                // boss stands.
                grounded = (controller.collisionFlags & CollisionFlags.Below) != 0;
                if (grounded && moveDirection.y < 0)
                    moveDirection.y = 0;

                // A jump ends when its clip stops or the boss lands. With playTimeNo 5 and offset
                // 4 it runs and the counter resets; at 4 or below it idles. A hit lowers the
                // offset, so runs come sooner.
                if (jumping == true)
                {
                    if ((!animation.IsPlaying("jump")) || (grounded == true))
                    {
                        attackState = false;
                        if (playTimeNo > playTimeNoOffset)
                        {
                            runState = true;
                            playTimeNo = 0;
                        }
                        else
                            idleState = true;

                        jumpState = false;
                        jumping = false;
                        
                    }
                }

                // The ray starts 2 units up and points along local (0, -4, 5), forward and steeply
                // down, up to 100 units long, and it is only cast on land. A water-tagged hit
                // closer than distanceToDive (or 1.3 times that while crawling) starts a dive.
                RaycastHit hit = new RaycastHit();
                Vector3 fwd = transform.TransformDirection((Vector3.forward) + new Vector3(0, -4, 4));
                if ((!inWater) && (Physics.Raycast(transform.position + new Vector3(0, 2, 0), fwd, out hit, 100, layerMask)))
                {
                    if ((hit.transform.gameObject.tag == "water") && (!diving))
                    {
                        if (hit.distance < (distanceToDive * 1.3f) && crawlState == true)
                        {
                            diveState = true;
                            // The line shows only in the editor's scene view.
                            Debug.DrawLine(transform.position + new Vector3(0, 2, 0), hit.point);
                        }
                        else if (hit.distance < (distanceToDive))
                        {
                            diveState = true;
                            Debug.DrawLine(transform.position + new Vector3(0, 2, 0), hit.point);
                        }
                    }
                }

                
                // The direction flips only once the boss has passed a limit while still heading
                // that way, so it does not flip again every step while it is beyond the limit.
                if ((transform.position.x < leftLimit) && (posRight == true))
                    posRight = false;
                if ((transform.position.x > rightLimit) && (posRight == false))
                    posRight = true;
                

                // On a tie (offset 0) playerPos becomes false, unlike MakeDecision, which leaves
                // it unchanged.
                playPosNeg = transform.position.x - player.transform.position.x;
                if (playPosNeg > 0)
                {
                    playerPos = true;
                }
                else
                {
                    playerPos = false;
                }
            }
        }
        else
        {
            animation.CrossFade("death", 0.2f);
        }
    }


    /// <summary>
    /// Clears locomotion and, on the first call, sets the dive with the full jumpHeight. It ends
    /// when the dive clip has stopped while the boss is out of water, which differs from
    /// FixedUpdate's dive branch, where it ends in water.
    /// </summary>
    public void Dive()
    {
        StatesOff();

        if (!diving)
        {
            diveState = true;
            moveDirection.y = jumpHeight;
        }
        diving = true;

        if ((!animation.IsPlaying("dive")) && (!inWater))
        {
            diveState = false;
            runState = true;
            diving = false;
        }
    }

    /// <summary>
    /// Only the six locomotion flags are cleared, so jump, attack, hit and cheer survive, which
    /// lets those branches call this every step without ending themselves.
    /// </summary>
    public void StatesOff()
    {
        idleState = false;
        crawlState = false;
        crawlRunState = false;
        swimState = false;
        runState = false;
        diveState = false;
    }

    /// <summary>
    /// The inWater guard makes repeated calls harmless: the switch to swim happens only on the
    /// first call.
    /// </summary>
    public void EnterWater()
    {
        if (!inWater)
        {
            diving = false;
            inWater = true;
            StatesOff();
            swimState = true;
        }
    }

    public void ExitWater()
    {
        // Uses the same -1 boundary as FixedUpdate, so a boss still low in the water stays in the
        // water state.
        if (transform.position.y > -1)
            inWater = false;
    }

    /// <summary>
    /// Same effect as EnterWater, so a boss already inside the volume is also caught.
    /// </summary>
    public void StayWater()
    {
        if (!inWater)
        {
            diving = false;
            inWater = true;
            StatesOff();
            swimState = true;
        }
    }

    public void MakeDecision(Vector3 actionPos)
    {
        // Measures the player's distance to the trigger position, not to the boss.
        float distanceAction = Vector3.Distance(player.transform.position, actionPos);

        platformPosNeg = actionPos.x - player.transform.position.x;
        playPosNeg = transform.position.x - player.transform.position.x;
        // platformPos and playerPos record which side of the player the trigger and the boss are
        // on. A zero offset leaves the previous value.
        if (platformPosNeg > 0)
        {
            platformPos = true;
        }
        else if (platformPosNeg < 0)
        {
            platformPos = false;
        }
        if (playPosNeg > 0)
        {
            playerPos = true;
        }
        else if (playPosNeg < 0)
        {
            playerPos = false;
        }

        // Attacks only when swimming, the player is within 12 of the trigger, and the boss, the
        // trigger and the boss's facing are all on the same side of the player. For example, with
        // the player at x 0, the trigger at 5, the boss at 10, posRight true and a distance of 5,
        // it attacks.
        if ((distanceAction < 12) && (playerPos == platformPos) && (posRight == platformPos)
            && (swimState == true) && (inWater == true))
        {
            if (inWater == true)
            {
                attackState = true;
                timer = 0;
            }
        }
        else if (((timer > playTime) && (inWater == true)) && !canSeeWall)
        {
            // Otherwise, after playTime seconds in water with no wall in sight, it jumps and
            // counts the jump for the run-or-idle choice on landing.
            playTimeNo += 1;
            jumpState = true;
            timer = 0;
        }
    }

    /// <summary>
    /// The same attack test as MakeDecision but with a tighter 8-unit radius and no jump fallback.
    /// </summary>
    public void MakeDecisionEnd(Vector3 actionPos)
    {
        float distanceAction = Vector3.Distance(player.transform.position, actionPos);


        platformPosNeg = actionPos.x - player.transform.position.x;
        playPosNeg = transform.position.x - player.transform.position.x;
        if (platformPosNeg > 0)
        {
            platformPos = true;
        }
        else if (platformPosNeg < 0)
        {
            platformPos = false;
        }
        if (playPosNeg > 0)
        {
            playerPos = true;
        }
        else if (playPosNeg < 0)
        {
            playerPos = false;
        }

        if ((distanceAction < 8) && (playerPos == platformPos) && (posRight == platformPos)
            && (swimState == true) && (inWater == true))
        {
            attackState = true;
            timer = 0;
        }
    }

    public void ActivatePlayer()
    {
        player.SendMessage("Activate");
    }

    /// <summary>
    /// Each hit costs a life and lowers playTimeNoOffset. Starting from 3 lives, the first two hits
    /// play the hit clip and the third plays death.
    /// </summary>
    public IEnumerator HitBoss()
    {
        StatesOff();
        beingHit = true;
        lives -= 1;
        playTimeNoOffset -= 1;
        timer = 0;

        if (lives != 0)
        {
            // Recomputes the swim playback rate from the current swimSpeed; with both at 6 it is
            // 1.
            animation["swim"].speed = swimSpeedNormal / swimSpeed;
            animation.CrossFade("hit", 0.2f);
 
            // Resumes 0.7 s before the hit clip ends, so crawl-run blends in early.
            yield return new WaitForSeconds(animation["hit"].length -0.7f);

            animation.CrossFade("crawlrun", 0.2f);
            hitState = false;
            crawlRunState = true;
            beingHit = false;
        }
        else
        {
            animation.CrossFade("death", 0.2f);
            // Clearing bossAlive stops all FixedUpdate behaviour except the death animation. After
            // the clip plus half a second the completed-tagged object is told the level is done.
            bossAlive = false;
            yield return new WaitForSeconds(animation["death"].length + 0.5f);
            GameObject.FindWithTag("completed").SendMessage("levelCompleted");
        }
    }

    public bool IsBeingHit()
    {
        return beingHit;
    }

    public void HitPlayer()
    {
        // Contact while crawling or idling hurts the boss: the player controller is flagged and
        // hitState makes FixedUpdate start HitBoss.
        if (crawlState == true || idleState == true)
        {
            if (!beingHit)
            {
                playerController.HitEnemy = true;
                hitState = true;
                return;
            }
        }

        // The boss kills the player only on land, in run, jump, crawl-run or attack, and when not
        // already cheering or being hit; a swimming or idle boss never kills.
        if (!cheerState && !hitState && !beingHit && !swimState && !idleState && !inWater)
        {
            if (runState == true || jumpState == true || crawlRunState == true || attackState == true )
            {
                playerController.playerAlive = false;
                cheerState = true;
                hitPlayer = true;
            }
        }
    }

    /// <summary>
    /// Restores the values captured in Start, clears the states, moves the boss back to its start
    /// and replays the intro.
    /// </summary>
    public void ResetBoss()
    {
        playTimeNoOffset = startPlayTimeNoOffset;
        swimSpeed = swimSpeedStart;
        animation["swim"].speed = swimSpeedNormal / swimSpeed;
        timer = 0;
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
        StartCoroutine(StartSequence());

        GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
        GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");

        beingHit = false;
    }

    public void Awake()
    {
        // Dive, attack and the turn clips sit on layer 2, above the layer-1 locomotion clips, so
        // they play over them; the turn clips are weighted each step from FixedUpdate.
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
        // Once makes a clip stop at its end, which the IsPlaying checks use to end dive, attack,
        // jump and hit. ClampForever holds the last death frame.
        animation["dive"].wrapMode = WrapMode.Once;
        animation["attack"].wrapMode = WrapMode.Once;
        animation["jump"].wrapMode = WrapMode.Once;
        animation["hit"].wrapMode = WrapMode.Once;
        animation["cheer"].wrapMode = WrapMode.Loop;
        animation["death"].wrapMode = WrapMode.ClampForever;

    }
}
