/*
 * Drives a side-on platformer character each physics step: it merges OUYA controller, keyboard and
 * touch-button input into one horizontal value and button flags, then moves a CharacterController
 * along world x and y with gravity, walking, running, sneaking, crouch-rolling, a ground jump and
 * one air jump. Facing is a Y rotation clamped to ±90 degrees, and the local forward speed is
 * turned into world space by that rotation, so turning flips the direction of travel. Death from
 * enemy contact or a long fall spends a life and starts the Reset coroutine, or GameOver when the
 * last life goes. Lives and gems are loaded from and saved to PlayerPrefs and echoed to the object
 * tagged "UIcall". The Is* getters expose state, and Activate, AddGems, AddLife, BounceEnemy and
 * HitEnemyAction change it from outside FixedUpdate.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
[Serializable]
public class controllerScript : MonoBehaviour, OuyaSDK.IMenuButtonUpListener, OuyaSDK.IMenuAppearingListener, OuyaSDK.IPauseListener, OuyaSDK.IResumeListener
{
    /// <summary>
    /// FixedUpdate reads no input and moves nothing until this is true; Activate is the shown code
    /// that sets it.
    /// </summary>
    public bool isControllable;
    public CharacterController controller;
    public bool onPlatform;
    public Joystick joystick;
    public bool touchControls;
    public ButtonOnPress leftTouch;
    public ButtonOnPress rightTouch;
    public ButtonOnPress JumpTouch;
    public ButtonOnPress SneakTouch;
    public ButtonOnPress CrouchTouch;
    /// <summary>
    /// y is a velocity kept between steps so gravity accumulates; z holds the local forward speed
    /// until it is converted to world space, after which the whole vector is world velocity, which
    /// IsMoving reads.
    /// </summary>
    public Vector3 moveDirection;
    public float speed;
    public float runSpeed;
    public float rollSpeed;
    public float sneakSpeed;
    public float jumpHeight;
    public float gravity;
    private bool doubleJump;
    /// <summary>
    /// True from a ground jump until the jump input is released in the air; while true the air jump
    /// cannot fire, so holding the button does not chain both jumps.
    /// </summary>
    public bool jumpFirst;
    /// <summary>
    /// Set by the air jump and cleared on landing, which limits the character to one air jump per
    /// airborne stretch.
    /// </summary>
    private bool jumpSecond;
    public float crouchHeight;
    public float normalHeight;
    private bool airControl;
    public float airSpeed;
    private bool playerControllable;
    public bool playerAlive;
    public int playerLives;
    public int playerGems;
    public float turnSpeed;
    private Vector2 rotationRange;
    /// <summary>
    /// Accumulated yaw in degrees, clamped into rotationRange so the character faces only between
    /// -90 and 90.
    /// </summary>
    private float rotationY;
    /// <summary>
    /// Recomputed at the end of each FixedUpdate from the last Move's collision flags, so every
    /// step branches on contact found in the previous step.
    /// </summary>
    public bool grounded;
    public float timeBeforeFalling;
    /// <summary>
    /// Seconds airborne since last touching the ground; past timeBeforeFalling it marks falling,
    /// past five times that it kills the player.
    /// </summary>
    private float fallingTime;
    /// <summary>
    /// Kills the player on the next controllable step while set.
    /// </summary>
    public bool EnemyContact;
    public bool HitEnemy;
    public bool bounceEnemy;
    /// <summary>
    /// Latch that lets BounceEnemy act once per airborne stretch; landing clears it.
    /// </summary>
    private bool isBounceEnemy;
    public float bouncePadMultiplier;
    public bool hitWater;
    public float sinkSpeed;
    /// <summary>
    /// While true the character is forced into the crouch roll and cannot jump; it is cleared only
    /// when the upward raycast finds no ceiling.
    /// </summary>
    public bool inTunnel;
    private bool isDoubleJumping;
    private bool isCrouching;
    private bool isRunning;
    private bool isSneaking;
    private bool isFalling;
    public bool isJumping;
    public bool isCelebrating;
    private GameObject startPosTag;
    private GameObject checkpoint;
    public bool checkpointHit;
    public bool mask;
    public GameObject maskObj;
    public float maskPowerUpTime;
    private float maskTimer;
    public Material wilsonMaterial;
    //audio
    public AudioClip lifeAudio;
    public float lifeVolume;
    /// <summary>
    /// Rebuilt every controllable step; crouch and sneak also accept the Unity Crouch and Sneak
    /// buttons, jump only the OUYA O button.
    /// </summary>
    public bool OUYACrouchButton;
    public bool OUYAJumpButton;
    public bool OUYASneakButton;
    /// <summary>
    /// Ranges from -1 to 1; the touch buttons give exactly -1 or 1.
    /// </summary>
    public float horizontalInput;
    /// <summary>
    /// Guards the death handling so a life is spent only once per death while Reset or GameOver
    /// runs.
    /// </summary>
    public bool resetting;
    public AudioClip chime;
    public float chimeVolume;
    public AudioClip jumpAudio;
    public AudioClip jumpDoubleAudio;
    public float jumpVolume;
    public AudioClip walkAudio;
    public AudioClip runAudio;
    public float runVolume;
    public AudioClip enermyHitBounceAudio;
    public float enermyHitBounceVolume;
    public AudioClip jumpBounceAudio;
    public float jumpBounceVolume;
    public AudioClip deathAudio;
    public float deathVolume;
    /// <summary>
    /// Sets defaults; for public fields, serialized inspector values replace these when Unity loads
    /// the component.
    /// </summary>
    public controllerScript()
    {
        isControllable = false;
        touchControls = true;
        speed = 4.0f;
        runSpeed = 10.0f;
        rollSpeed = 6f;
        sneakSpeed = 1f;
        jumpHeight = 7.0f;
        gravity = 20f;
        doubleJump = true;
        crouchHeight = 1f;
        normalHeight = 2f;
        airControl = true;
        airSpeed = 2f;
        playerControllable = true;
        playerAlive = true;
        playerLives = 0;
        playerGems = 0;
        turnSpeed = 10f;
        rotationRange = new Vector2(-90f, 90f);
        grounded = true;
        timeBeforeFalling = 1.0f;
        EnemyContact = false;
        HitEnemy = false;
        bounceEnemy = false;
        isBounceEnemy = false;
        bouncePadMultiplier = 1.5f;
        hitWater = false;
        sinkSpeed = 0.3f;
        inTunnel = false;
        isDoubleJumping = false;
        isCrouching = false;
        isRunning = false;
        isSneaking = false;
        isFalling = false;
        isJumping = false;
        isCelebrating = false;
        checkpointHit = false;
        mask = false;
        maskPowerUpTime = 30f;
        maskTimer = 0f;
        wilsonMaterial = null;
        lifeAudio = null;
        lifeVolume = 1f;
        OUYACrouchButton = false;
        OUYAJumpButton = false;
        OUYASneakButton = false;
        horizontalInput = 0f;
        resetting = false;
        chime = null;
        chimeVolume = 0.7f;
        jumpAudio = null;
        jumpDoubleAudio = null;
        jumpVolume = 0.7f;
        walkAudio = null;
        runAudio = null;
        runVolume = 0.4f;
        enermyHitBounceAudio = null;
        enermyHitBounceVolume = 0.7f;
        jumpBounceAudio = null;
        jumpBounceVolume = 0.7f;
        deathAudio = null;
        deathVolume = 0.7f;
    }
    /// <summary>
    /// Registers for OUYA menu, pause and resume callbacks, which OnDestroy undoes, resets the mask
    /// visuals, caches the spawn and checkpoint objects and places the character at one of them.
    /// </summary>
    public virtual void Awake()
    {
        OuyaSDK.registerMenuButtonUpListener(this);
        OuyaSDK.registerMenuAppearingListener(this);
        OuyaSDK.registerPauseListener(this);
        OuyaSDK.registerResumeListener(this);
        maskObj.renderer.enabled = false;
        wilsonMaterial.SetColor("_Emission", new Color(0.3f, 0.3f, 0.3f));
        controller = GetComponent<CharacterController>();
        startPosTag = GameObject.FindWithTag("StartPosTag");
        checkpoint = GameObject.FindWithTag("Checkpoint");
        // Both branches send disableOnScreenControls, so the on-screen buttons start hidden;
        // Activate or the next controllable FixedUpdate shows them again when touchControls is on.
        if (!touchControls)
            GameObject.FindWithTag("guiControls").SendMessage("disableOnScreenControls");
        else
            if (touchControls)
                GameObject.FindWithTag("guiControls").SendMessage("disableOnScreenControls");
        // GetInt returns 0 for a missing key, so with no saved data the counts start at 0; they
        // are sent to the UI as strings.
        playerLives = PlayerPrefs.GetInt("lifes");
        GameObject.FindWithTag("UIcall").SendMessage("writeLifes", "" + playerLives);
        playerGems = PlayerPrefs.GetInt("gems");
        GameObject.FindWithTag("UIcall").SendMessage("writeGems", "" + playerGems);
        // checkpointHit defaults to false, so unless it is set before Awake the character spawns
        // at the StartPosTag object.
        if (!checkpointHit)
            transform.position = startPosTag.transform.position;
        else
            if (checkpointHit)
                transform.position = checkpoint.transform.position;
    }
    public virtual void OnDestroy()
    {
        OuyaSDK.unregisterMenuButtonUpListener(this);
        OuyaSDK.unregisterMenuAppearingListener(this);
        OuyaSDK.unregisterPauseListener(this);
        OuyaSDK.unregisterResumeListener(this);
    }
    /// <summary>
    /// The four OUYA callbacks only log their own method name.
    /// </summary>
    public virtual void OuyaMenuButtonUp()
    {
        Debug.Log(MethodBase.GetCurrentMethod().ToString());
    }
    public virtual void OuyaMenuAppearing()
    {
        Debug.Log(MethodBase.GetCurrentMethod().ToString());
    }
    public virtual void OuyaOnPause()
    {
        Debug.Log(MethodBase.GetCurrentMethod().ToString());
    }
    public virtual void OuyaOnResume()
    {
        Debug.Log(MethodBase.GetCurrentMethod().ToString());
    }
    public virtual void FixedUpdate()
    {
        // Polls the OUYA joysticks before any GetAxis or GetButton call so this step reads fresh
        // input.
        OuyaExampleCommon.UpdateJoysticks();
        if (isControllable)
        {
            // Counts up to maskPowerUpTime (30 s by default) while the power-up is active, pulsing
            // emission between blue and red: PingPong over Time.time goes 0 to 1 and back every 2
            // s.
            if (mask)
            {
                maskObj.renderer.enabled = true;
                maskTimer += Time.deltaTime;
                float lerp = Mathf.PingPong(Time.time, 1.0f) / 1.0f;
                wilsonMaterial.SetColor("_Emission", Color.Lerp(Color.blue, Color.red, lerp));
                if (maskTimer > maskPowerUpTime)
                {
                    maskObj.renderer.enabled = false;
                    mask = false;
                    maskTimer = 0f;
                    wilsonMaterial.SetColor("_Emission", new Color(0.3f, 0.3f, 0.3f));
                }
            }
            else
            {
                // Clears the timer and visuals when mask was turned off elsewhere, such as by
                // Reset, before the timer ran out.
                if (!mask && maskTimer > 0f)
                {
                    wilsonMaterial.SetColor("_Emission", new Color(0.3f, 0.3f, 0.3f));
                    maskTimer = 0f;
                    maskObj.renderer.enabled = false;
                }
            }
            // Priority is OUYA left stick, then the Unity Horizontal axis, then the left and right
            // touch buttons; any nonzero earlier source hides the later ones.
            if (OuyaExampleCommon.GetAxis("LX", OuyaExampleCommon.Player) != 0)
                horizontalInput = OuyaExampleCommon.GetAxis("LX", OuyaExampleCommon.Player);
            else
                if (Input.GetAxis("Horizontal") != 0)
                horizontalInput = Input.GetAxis("Horizontal");
            else
                if (leftTouch.state)
                    horizontalInput = - 1;
                else
                    if (rightTouch.state)
                        horizontalInput = 1;
                    else
                        horizontalInput = 0;
            // The on-screen controls are re-shown or re-hidden every step to follow touchControls.
            if (!touchControls)
                GameObject.FindWithTag("guiControls").SendMessage("disableOnScreenControls");
            else
                if (touchControls)
                    GameObject.FindWithTag("guiControls").SendMessage("enableOnScreenControls");
            // With timeScale at 0 Unity stops calling FixedUpdate, so resuming has to happen
            // outside this method.
            if (OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_Y, OuyaExampleCommon.Player) || Input.GetKeyDown(KeyCode.Escape))
            {
                Time.timeScale = 0;
                GameObject.FindWithTag("completed").SendMessage("PauseAudio");
                GameObject.FindWithTag("guiControls").SendMessage("ShowResumeScreen");
            }
            if (OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_A, OuyaExampleCommon.Player) || Input.GetButton("Crouch"))
                OUYACrouchButton = true;
            else
                OUYACrouchButton = false;
            if (OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_O, OuyaExampleCommon.Player))
                OUYAJumpButton = true;
            else
                OUYAJumpButton = false;
            if (OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_U, OuyaExampleCommon.Player) || Input.GetButton("Sneak"))
                OUYASneakButton = true;
            else
                OUYASneakButton = false;
            if (playerControllable)
            {
                RaycastHit hit;
                if (playerAlive)
                {
                    // Landing clears every jump, fall and bounce flag, so one air jump is
                    // available again after the next takeoff.
                    if (grounded)
                    {
                        isBounceEnemy = false;
                        bounceEnemy = false;
                        fallingTime = 0;
                        isFalling = false;
                        jumpSecond = false;
                        jumpFirst = false;
                        isJumping = false;
                        isDoubleJumping = false;
                        moveDirection.x = 0;
                        moveDirection.z = 0;
                        // A small constant push down (20 / 6 ≈ 3.3 with default gravity) keeps the
                        // controller touching the floor, so the Below flag and grounded stay set
                        // next step.
                        moveDirection.y = - gravity / 6;
                        // Restores full height after an air jump shrank the controller, unless
                        // crouch input or a tunnel holds it low.
                        if (jumpSecond == false && OUYACrouchButton == false && inTunnel == false && controller.height != normalHeight)
                        {
                            controller.height = normalHeight;
                            controller.center = new Vector3(0f, 1f, 0f);
                        }
                        if (OUYASneakButton == false && OUYACrouchButton == false && SneakTouch.state == false && CrouchTouch.state == false && inTunnel == false)
                        {
                            // Walk below half deflection, run above: input 0.3 gives z = 0.3 × 4 =
                            // 1.2, input 0.8 gives 0.8 × 10 = 8. Exactly 0.5 matches neither test,
                            // leaving z at 0 and isRunning unchanged.
                            if (Mathf.Abs(horizontalInput) < 0.5f && Mathf.Abs(horizontalInput) > 0)
                            {
                                moveDirection.z = horizontalInput * speed;
                                isRunning = false;
                            }
                            else
                                if (Mathf.Abs(horizontalInput) > 0.5f)
                                {
                                    moveDirection.z = horizontalInput * speed;
                                    moveDirection.z = horizontalInput * runSpeed;
                                    isRunning = true;
                                }
                                else
                                    if (Mathf.Abs(horizontalInput) < 0.5f)
                                        isRunning = false;
                        }
                        else
                            isRunning = false;
                        // && binds tighter than ||, so the OUYA or keyboard sneak button alone
                        // enables sneaking, while the touch sneak button needs no crouch input and
                        // no tunnel; sneak speed replaces the walk or run speed.
                        if (OUYASneakButton || SneakTouch.state && OUYACrouchButton == false && CrouchTouch.state == false && inTunnel == false)
                        {
                            moveDirection.z = horizontalInput * sneakSpeed;
                            isSneaking = true;
                        }
                        else
                            if (OUYASneakButton == false && SneakTouch.state == false)
                                isSneaking = false;
                        // Crouch input or a tunnel halves the controller height, with the center
                        // lowered to 0.5 so the bottom stays at the feet, and overrides speed with
                        // rollSpeed: full input gives 6.
                        if (OUYACrouchButton || CrouchTouch.state || inTunnel)
                        {
                            controller.height = crouchHeight;
                            controller.center = new Vector3(0f, 0.5f, 0f);
                            isCrouching = true;
                            moveDirection.z = horizontalInput * rollSpeed;
                        }
                        else
                            if (OUYACrouchButton == false || CrouchTouch.state == false)
                            {
                                controller.height = normalHeight;
                                controller.center = new Vector3(0f, 1f, 0f);
                                isCrouching = false;
                            }
                        // Jumping detaches the character from any parent so that parent's motion
                        // no longer carries it; jumpFirst stays set until the button is released.
                        if (OUYAJumpButton || JumpTouch.state)
                            if (inTunnel == false)
                            {
                                if (transform.parent != null)
                                    transform.parent = null;
                                moveDirection.y = jumpHeight;
                                jumpFirst = true;
                                isJumping = true;
                                isDoubleJumping = false;
                                GetComponent<AudioSource>().PlayOneShot(jumpAudio, jumpVolume);
                            }
                    }
                    else
                    {
                        // With the default 1 s threshold the fall state starts after 1 s airborne
                        // and death after 5 s.
                        fallingTime += Time.deltaTime;
                        if (fallingTime > timeBeforeFalling)
                        {
                            isFalling = true;
                            if (fallingTime > timeBeforeFalling * 5.0f)
                                playerAlive = false;
                        }
                        // A pending HitEnemyAction gives a full jump-height bounce and clears
                        // jumpFirst, so an air jump is still allowed afterwards.
                        if (HitEnemy)
                        {
                            GetComponent<AudioSource>().PlayOneShot(enermyHitBounceAudio, enermyHitBounceVolume);
                            moveDirection.y = jumpHeight;
                            jumpFirst = false;
                            isJumping = true;
                            HitEnemy = false;
                        }
                        // Air speed is input × airSpeed, replaced by input × runSpeed / 2 (5 at
                        // full deflection) whenever input is nonzero.
                        if (airControl)
                        {
                            moveDirection.z = horizontalInput * airSpeed;
                            if (Mathf.Abs(horizontalInput) != 0)
                                moveDirection.z = horizontalInput * (runSpeed / 2);
                        }
                        // The air jump needs jump pressed after the first jump's release, no
                        // earlier air jump this stretch and no parent; walking off a ledge leaves
                        // jumpFirst false, so it is available then too. It also shrinks the
                        // controller like a crouch.
                        if (OUYAJumpButton && jumpFirst == false && jumpSecond == false || JumpTouch.state && jumpFirst == false && jumpSecond == false)
                            if (grounded == false && transform.parent == null)
                            {
                                moveDirection.y = jumpHeight;
                                jumpSecond = true;
                                isDoubleJumping = true;
                                controller.height = crouchHeight;
                                GetComponent<AudioSource>().PlayOneShot(jumpDoubleAudio, jumpVolume);
                                controller.center = new Vector3(0f, 0.5f, 0f);
                            }
                        // Hitting a ceiling cancels upward speed so the character drops instead of
                        // pressing into it.
                        if ((controller.collisionFlags & CollisionFlags.Above) != 0)
                            if (moveDirection.y > 0.1f)
                                moveDirection.y = 0;
                        // Releasing jump in the air is what arms the air jump.
                        if (OUYAJumpButton == false && JumpTouch.state == false && jumpFirst)
                            jumpFirst = false;
                    }
                    //START MOVEMENT CODE (turning left and right)
                    moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
                    // Turning runs at 90 × turnSpeed degrees per second (900 by default), clamped
                    // to ±90, so an about-face from -90 to 90 takes 0.2 s; rotation is written
                    // only while there is input, so the last facing is kept.
                    if (horizontalInput < 0)
                        rotationY += - 90 * turnSpeed * Time.deltaTime;
                    if (horizontalInput > 0)
                        rotationY += 90 * turnSpeed * Time.deltaTime;
                    if (horizontalInput != 0)
                    {
                        rotationY = Mathf.Clamp(rotationY, rotationRange.x, rotationRange.y);
                        transform.rotation = Quaternion.Euler(0f, rotationY, 0f);
                    }
                    // The move below still runs this step; death handling starts on the next one.
                    if (EnemyContact)
                        playerAlive = false;
                    // Forward speed is kept positive because the facing supplies the sign: with
                    // rotationY 90, local (0, y, 8) becomes world (8, y, 0); with -90 it becomes
                    // (-8, y, 0). The rotation is only about Y, so y passes through unchanged.
                    moveDirection.z = Mathf.Abs(moveDirection.z);
                    // Pinning local z to 0 and zeroing world z after the transform keep motion in
                    // the x–y plane even mid-turn, when part of the speed would point along z.
                    Vector3 tempLocalPos = transform.localPosition;
                    tempLocalPos.z = 0;
                    transform.localPosition = tempLocalPos;
                    moveDirection.x = 0;
                    moveDirection = transform.TransformDirection(moveDirection);
                    moveDirection.z = 0;
                    controller.Move(moveDirection * Time.deltaTime);
                    //END MOVEMENT CODE
                }
                else
                {
                    // While dead the body keeps falling under gravity unless grounded or in water.
                    if (grounded == false && hitWater == false)
                    {
                        moveDirection.y = moveDirection.y - gravity * Time.deltaTime;
                        controller.Move(moveDirection * Time.deltaTime);
                    }
                    // resetting stops this from repeating every step during the Reset delay. At 1
                    // life the count drops to 0 and GameOver loads the level select; at 0 lives
                    // neither branch runs.
                    if (playerLives > 1 && resetting == false)
                    {
                        StartCoroutine(Reset());
                        playerLives = playerLives - 1;
                        GetComponent<AudioSource>().PlayOneShot(deathAudio, deathVolume);
                        GameObject.FindWithTag("UIcall").SendMessage("writeLifes", "" + playerLives);
                        PlayerPrefs.SetInt("lifes", playerLives);
                        resetting = true;
                    }
                    else
                        if (playerLives == 1 && resetting == false)
                        {
                            playerLives = 0;
                            PlayerPrefs.SetInt("lifes", playerLives);
                            StartCoroutine(GameOver());
                        }
                }
                if (inTunnel)
                {
                    // Casts one unit straight up from one unit above the feet; while a ceiling is
                    // found the tunnel state, and with it the forced crouch, stays on.
                    if (Physics.Raycast(transform.position + new Vector3(0f, 1f, 0f), new Vector3(0f, 1f, 0f), out hit, 1f))
                    {
                        inTunnel = true;
                        Debug.DrawLine(transform.position + new Vector3(0f, 1f, 0f), hit.point - new Vector3(0f, - 0.5f, 0f));
                    }
                    else
                        inTunnel = false;
                }
            }
        }
        else
            if (isCelebrating && isControllable == false)
                transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        // Runs even when not controllable, so grounded always reflects the latest Move for the
        // next step.
        grounded = (controller.collisionFlags & CollisionFlags.Below) != 0;
    }
    /// <summary>
    /// moveDirection holds world velocity after the move, so this tests speed along world x above
    /// 0.8 in either direction.
    /// </summary>
    public virtual bool IsMoving()
    {
        return Mathf.Abs(moveDirection.x) > 0.8f;
    }
    public virtual bool IsGrounded()
    {
        return grounded;
    }
    public virtual bool IsRunning()
    {
        return isRunning;
    }
    public virtual bool IsCrouching()
    {
        return isCrouching;
    }
    public virtual bool IsJumping()
    {
        return isJumping;
    }
    public virtual bool IsSneaking()
    {
        return isSneaking;
    }
    public virtual bool IsDoubleJumping()
    {
        return isDoubleJumping;
    }
    public virtual bool IsFalling()
    {
        return isFalling;
    }
    public virtual bool IsCelebrating()
    {
        return isCelebrating;
    }
    public virtual bool IsControllable()
    {
        return isControllable;
    }
    public virtual bool IsAlive()
    {
        return playerAlive;
    }
    public virtual bool IsResetting()
    {
        return resetting;
    }
    public virtual bool HasMask()
    {
        return mask;
    }
    /// <summary>
    /// Waits 2 s, then shows the PlayerMesh renderer, respawns at the checkpoint if checkpointHit
    /// or else at the start, clears mask, contact and fall time and revives; resetting stays true
    /// 0.2 s longer.
    /// </summary>
    public virtual IEnumerator Reset()
    {
        transform.parent = null;
        GameObject.FindWithTag("guiControls").SendMessage("DiedOnLevelTrue");
        resetting = true;
        yield return new WaitForSeconds(2f);
        GameObject.FindWithTag("PlayerMesh").renderer.enabled = true;
        if (!checkpointHit)
            transform.position = startPosTag.transform.position;
        else
            if (checkpointHit)
                transform.position = checkpoint.transform.position;
        transform.parent = null;
        mask = false;
        EnemyContact = false;
        fallingTime = 0;
        playerAlive = true;
        yield return new WaitForSeconds(0.2f);
        resetting = false;
    }

    /// <summary>
    /// resetting is set at once because StartCoroutine runs the body up to its first yield; the
    /// death sound plays only if the source is silent, then levelselect loads after 2 s.
    /// </summary>
    public virtual IEnumerator GameOver()
    {
        resetting = true;
        if (!GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().PlayOneShot(deathAudio, deathVolume);
        yield return new WaitForSeconds(2f);
        Application.LoadLevel("levelselect");
        resetting = false;
    }
    /// <summary>
    /// Every 100th gem becomes a life: 99 gems plus one gives lives + 1 and gems back to 0. Both
    /// counters are saved to PlayerPrefs and sent to the UI.
    /// </summary>
    public virtual void AddGems()
    {
        playerGems = playerGems + 1;
        GetComponent<AudioSource>().PlayOneShot(chime, chimeVolume);
        if (playerGems >= 100)
        {
            playerLives = playerLives + 1;
            GameObject.FindWithTag("UIcall").SendMessage("writeLifes", "" + playerLives);
            playerGems = 0;
            PlayerPrefs.SetInt("lifes", playerLives);
        }
        GameObject.FindWithTag("UIcall").SendMessage("writeGems", "" + playerGems);
        PlayerPrefs.SetInt("gems", playerGems);
    }
    public virtual void AddLife()
    {
        GetComponent<AudioSource>().PlayOneShot(lifeAudio, lifeVolume);
        playerLives = playerLives + 1;
        GameObject.FindWithTag("UIcall").SendMessage("writeLifes", "" + playerLives);
        PlayerPrefs.SetInt("lifes", playerLives);
    }
    /// <summary>
    /// Enables control and shows the on-screen controls when touchControls is on.
    /// </summary>
    public virtual void Activate()
    {
        isControllable = true;
        if (touchControls)
            GameObject.FindWithTag("guiControls").SendMessage("enableOnScreenControls");
    }
    /// <summary>
    /// Latched by isBounceEnemy, so repeated calls in one airborne stretch bounce only once;
    /// bounceHeight becomes the upward speed and jumpFirst is cleared so an air jump stays
    /// possible.
    /// </summary>
    public virtual void BounceEnemy(float bounceHeight)
    {
        if (isBounceEnemy == false)
        {
            GetComponent<AudioSource>().PlayOneShot(jumpBounceAudio, jumpBounceVolume);
            isBounceEnemy = true;
            moveDirection.y = bounceHeight;
            jumpFirst = false;
            isJumping = true;
            bounceEnemy = false;
        }
    }
    /// <summary>
    /// Only records the hit; the bounce happens on the next airborne step, and the flag stays set
    /// while grounded.
    /// </summary>
    public virtual void HitEnemyAction()
    {
        HitEnemy = true;
    }
}
