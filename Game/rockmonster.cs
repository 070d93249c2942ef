/*
 * Runs a boss enemy as a per-frame state machine. Start finds the Player-tagged object and starts
 * StartSequence, which roars and then sets activeBoss. Each frame Update acts on the first set
 * flag in a chain of bool states, moves a CharacterController along a plane, and raycasts for the
 * player. ShootAction and HitDamage, the JumpAction message from jump points, and trigger contact
 * with the player all change those same flags, and one shared timer times the current timed state.
 * When the player dies the boss cheers, and ResetBoss restarts the fight once the player is alive
 * again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class rockmonster : MonoBehaviour
{
    public AudioClip burningAudio;

    /// <summary>
    /// Fetched in Start; every movement step and ground check in Update goes through it.
    /// </summary>
    private CharacterController controller;

    public AudioClip cheerPunchAudio;

    public bool activeBoss;

    public bool alive;

    public bool canSeePlayer;

    public bool cheerState;

    public AudioClip deathAudio;

    /// <summary>
    /// Counts plays of the death clip so the dead branch of Update plays it at most once.
    /// </summary>
    private int deathAudioNo;

    public float distanceToSee;

    public bool grounded;

    public GameObject fire;

    public Color fireEnergyLow;

    public Color fireEnergyMid;

    public Color fireEnergyNormal;

    public float animationFireFrame;

    public Rigidbody fireBallPrefab;

    /// <summary>
    /// Drains by one per second while running, and the boss becomes tired once it drops below 0.
    /// With the default 20 that is 20 seconds of running. Update also picks the boss and fire
    /// colours from it.
    /// </summary>
    public float energy;

    /// <summary>
    /// Energy captured in Start; refills use it, and so does the mid-colour threshold at half of
    /// it.
    /// </summary>
    private float energyStart;

    /// <summary>
    /// Hits the boss can take. HitDamage kills it when this reaches 0, so with the default 3 the
    /// third hit is fatal.
    /// </summary>
    public int lives;

    public AudioClip heartburnAudio;

    public bool hitState;

    public AudioClip hitAudio;

    public float idleTime;

    public bool idleState;

    public bool jumpState;

    public float jumpHeight;

    public AudioClip jumpAudio;

    /// <summary>
    /// Heading flag set each frame in Update: 1 while posRight is false (turning toward +x), 0
    /// while posRight is true (toward -x). JumpAction compares it with a jump point's PlatformPos.
    /// </summary>
    public int movePos;

    public Vector3 moveDirection;

    public GameObject player;

    public controllerScript playerController;

    /// <summary>
    /// 1 when the player is at a larger x than the boss, 0 when at a smaller x; left unchanged when
    /// the two are equal.
    /// </summary>
    public int playerPos;

    public Material bossMeshMaterial;

    /// <summary>
    /// Chooses which rotation limit the boss turns toward: true drives rotationY to -90 (facing
    /// -x), false drives it to +90 (facing +x).
    /// </summary>
    public bool posRight;

    public AudioClip roarAudio;

    /// <summary>
    /// Counts roar clips started in one roar state, so a roar can cut into the burning loop at most
    /// twice; cleared when the roar ends.
    /// </summary>
    private int roaredNo;

    public float roarTime;

    public bool roarState;

    public bool runState;

    public bool walkState;

    public float runSpeed;

    public float runAnimationSpeed;

    public float recoveryTime;

    public bool shootState;

    /// <summary>
    /// True while a ShootAction coroutine runs, so Update does not start another one every frame.
    /// </summary>
    private bool shooting;

    private Vector3 startPos;

    public float speed;

    private int startLives;

    private float startRunSpeed;

    public bool startPosRight;

    /// <summary>
    /// Set by the tired state and cleared when the next roar begins or a hit recovers.
    /// OnTriggerEnter uses it to let the player damage the boss.
    /// </summary>
    public bool tired;

    public bool tiredState;

    public AudioClip throwAudio;

    public Vector3 throwingTorque;

    public Vector3 throwingVelocity;

    /// <summary>
    /// Shared by the tired, idle and roar states, and each zeroes it as it ends. HitDamage and
    /// ResetBoss zero it too.
    /// </summary>
    public float timer;

    public float turnSpeed;

    /// <summary>
    /// Yaw in degrees, clamped to rotationRange. Mathf.Clamp yields the exact limit values, which
    /// the side-collision test compares against.
    /// </summary>
    private float rotationY;

    private Vector2 rotationRange;

    private bool directionCheck;

    private bool startSequenceDone;

    public float walkSpeed;

    public float gravity;

    public bool deathState;

    public Vector3 projectileOffset;

    /// <summary>
    /// Field defaults; serialized inspector values replace them when Unity loads the component.
    /// </summary>
    public rockmonster()
    {
        this.posRight = true;
        this.turnSpeed = 3f;
        this.rotationRange = new Vector2(-90f, 90f);
        this.jumpHeight = 12f;
        this.gravity = 20f;
        this.animationFireFrame = 15f;
        this.throwingVelocity = new Vector3(0f, 0f, 1f);
        this.throwingTorque = new Vector3(0f, 0f, 0f);
        this.projectileOffset = new Vector3(0f, 1f, 0f);
        this.alive = true;
        this.distanceToSee = 10f;
        this.idleTime = 5f;
        this.roarTime = 5f;
        this.lives = 3;
        this.runSpeed = 8f;
        this.runAnimationSpeed = 5f;
        this.walkSpeed = 3f;
        this.energy = 20f;
        this.recoveryTime = 6f;
    }

    public virtual void Start()
    {
        this.controller = (CharacterController) this.GetComponent(typeof (CharacterController));
        this.startLives = this.lives;
        this.energyStart = this.energy;
        this.startRunSpeed = this.runSpeed;
        // The run clip plays at runSpeed / runAnimationSpeed, 8 / 5 = 1.6 with the defaults; the
        // run state reapplies this every frame.
        this.animation["run"].speed = this.runSpeed / this.runAnimationSpeed;
        this.animation["cheer"].speed = 1.5f;
        this.animation["tired"].speed = 2f;
        // Needs an object tagged Player that carries a controllerScript; both references are used
        // every frame afterward.
        this.player = GameObject.FindWithTag("Player");
        this.playerController = (controllerScript) this.player.GetComponent(typeof (controllerScript));
        // Start position and facing are saved so ResetBoss can restore them.
        this.startPos = this.transform.position;
        this.startPosRight = this.posRight;
        this.StartCoroutine(this.StartSequence());
    }

    /// <summary>
    /// Intro: roarState makes Update play the roar while this waits two roar lengths. Only then are
    /// the player activated, the boss text and camera toggled and activeBoss set, so contact during
    /// the intro cannot kill the player.
    /// </summary>
    public virtual IEnumerator StartSequence()
    {
        this.roarState = true;
        yield return new WaitForSeconds(this.animation["roar"].length * 2f);
        this.ActivatePlayer();
        GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
        GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
        this.activeBoss = true;
        yield break;
    }

    public virtual void Update()
    {
        // Three branches: alive and cheering, alive and fighting, or dead. Every branch falls
        // under gravity until grounded, but only the fighting branch turns and moves forward.
        if (this.alive)
        {
            if (this.cheerState)
            {
                // Cheer audio starts only when nothing plays or just the burning loop does, so it
                // never cuts off a roar, hit or throw clip.
                if (!this.audio.isPlaying || this.audio.clip == this.burningAudio)
                {
                    this.audio.clip = this.cheerPunchAudio;
                    this.audio.Play();
                }
                this.activeBoss = false;
                this.animation.CrossFade("cheer", 0.2f);
                // Entered after the player died. Once the player controller reports playerAlive
                // again, ResetBoss restarts the fight.
                if (this.playerController.playerAlive)
                {
                    this.ResetBoss();
                }
                // While cheering the boss only drops. Forward and sideways speed are zeroed and
                // local z is pinned, so it lands where it stands.
                if (!this.grounded)
                {
                    this.moveDirection.z = 0;
                    Vector3 localPosition = this.transform.localPosition;
                    localPosition.z = 0;
                    this.transform.localPosition = localPosition;
                    this.moveDirection.x = 0;
                    this.moveDirection.y -= this.gravity*Time.deltaTime;
                    this.moveDirection = this.transform.TransformDirection(this.moveDirection);
                    this.controller.Move(this.moveDirection*Time.deltaTime);
                    this.grounded = (this.controller.collisionFlags & CollisionFlags.Below) != 0;
                }
            }
            else
            {
                // The player's death is caught here as well as in HitPlayer; either way the cheer
                // branch runs from the next frame.
                if (!this.playerController.IsAlive())
                {
                    this.cheerState = true;
                }
                // Energy picks the colour: below 0.1 is low, with bigger flames and the heartburn
                // sound; below half of energyStart is mid; anything else is normal. With
                // energyStart 20, an energy of 8 gives mid.
                if (this.energy < 0.1f)
                {
                    this.fire.particleSystem.startSize = 2f;
                    this.bossMeshMaterial.color = this.fireEnergyLow;
                    this.fire.particleSystem.startColor = this.fireEnergyLow;
                    if (!this.audio.isPlaying || this.audio.clip == this.burningAudio)
                    {
                        this.audio.clip = this.heartburnAudio;
                        this.audio.Play();
                    }
                }
                else if (this.energy < this.energyStart/2)
                {
                    this.bossMeshMaterial.color = this.fireEnergyMid;
                    this.fire.particleSystem.startColor = this.fireEnergyMid;
                }
                else
                {
                    this.bossMeshMaterial.color = this.fireEnergyNormal;
                    this.fire.particleSystem.startSize = 1.5f;
                    this.fire.particleSystem.startColor = this.fireEnergyNormal;
                }
                // Only the first set flag in this chain acts each frame, so tired outranks idle,
                // roar, run, walk, shoot and jump. Tired waits recoveryTime (6 s by default), then
                // refills energy and moves on to roar.
                if (this.tiredState)
                {
                    this.speed = 0;
                    this.animation.CrossFade("tired", 0.8f);
                    this.tired = true;
                    this.timer += Time.deltaTime;
                    if (this.timer > this.recoveryTime)
                    {
                        this.energy = this.energyStart;
                        this.tiredState = false;
                        this.timer = 0f;
                        this.roarState = true;
                    }
                }
                else if (this.idleState)
                {
                    this.speed = 0;
                    this.animation.CrossFade("idle", 0.8f);
                    this.timer += Time.deltaTime;
                    if (this.timer > this.idleTime)
                    {
                        this.idleState = false;
                        this.timer = 0f;
                    }
                }
                else if (this.roarState)
                {
                    this.tired = false;
                    this.speed = 0;
                    this.animation.CrossFade("roar", 0.8f);
                    this.timer += Time.deltaTime;
                    // The roar plays whenever the source is silent, and it may replace the burning
                    // loop at most twice per roar, as counted by roaredNo.
                    if (!this.audio.isPlaying || (this.audio.clip == this.burningAudio && this.roaredNo < 2))
                    {
                        this.roaredNo++;
                        this.audio.clip = this.roarAudio;
                        this.audio.Play();
                        print("playing");
                    }
                    // After roarTime the boss starts running and CheckDirection turns it toward
                    // the player; the roar sound is then stopped.
                    if (this.timer > this.roarTime)
                    {
                        this.roarState = false;
                        this.timer = 0f;
                        this.runState = true;
                        this.CheckDirection();
                        this.roaredNo = 0;
                        this.audio.Stop();
                    }
                }
                else if (this.runState)
                {
                    this.speed = this.runSpeed;
                    this.animation["run"].speed = this.runSpeed / this.runAnimationSpeed;
                    this.animation.CrossFade("run", 0.8f);
                    // Seeing the player switches from running to shooting; energy still drains for
                    // this frame.
                    if (this.canSeePlayer)
                    {
                        this.runState = false;
                        this.shootState = true;
                    }
                    if (!this.audio.isPlaying)
                    {
                        this.audio.clip = this.burningAudio;
                        this.audio.Play();
                    }
                    // Energy drops one unit per second of running. Once it is below zero the boss
                    // turns tired and the timer restarts for recoveryTime.
                    this.energy -= Time.deltaTime;
                    if (this.energy < 0)
                    {
                        this.runState = false;
                        this.tiredState = true;
                        this.timer = 0f;
                    }
                }
                else if (this.walkState)
                {
                    this.speed = this.walkSpeed;
                    this.animation.CrossFade("walk", 0.8f);
                }
                else if (this.shootState)
                {
                    this.speed = 0;
                    // ShootAction runs as a coroutine, and the shooting flag keeps it to one
                    // instance at a time while shootState holds.
                    if (!this.shooting)
                    {
                        this.StartCoroutine(this.ShootAction());
                    }
                }
                else if (this.jumpState)
                {
                    this.speed = this.runSpeed;
                    this.animation.CrossFade("jump", 0.8f);
                    // The jump clip is assigned only when it is not already the current clip, so
                    // it starts once per jump instead of restarting every frame.
                    if (this.audio.clip != this.jumpAudio)
                    {
                        this.audio.clip = this.jumpAudio;
                        this.audio.Play();
                    }
                }
                // A hit or tiredness overrides whatever speed the chain chose, so the boss stands
                // still; tired also keeps its clip playing.
                if (this.hitState)
                {
                    this.speed = 0;
                }
                if (this.tiredState)
                {
                    this.speed = 0;
                    this.animation.CrossFade("tired", 0.8f);
                }
                if (this.transform.position.x < this.player.transform.position.x)
                {
                    this.playerPos = 1;
                }
                else if (this.transform.position.x > this.player.transform.position.x)
                {
                    this.playerPos = 0;
                }
                // Sight test: a ray starts 1 unit above the pivot and runs along the boss's
                // forward (doubled, which keeps the direction) for up to 100 units on layer mask
                // 3. canSeePlayer turns true only when the ray hits an enemyDetection-tagged
                // object and the player is nearer than distanceToSee (10 by default). If the ray
                // hits nothing, the flag keeps its last value.
                float distanceToPlayer = Vector3.Distance(this.transform.position, this.player.transform.position);
                RaycastHit raycastHit = new RaycastHit();
                Vector3 lookDirection = this.transform.TransformDirection(Vector3.forward + new Vector3(0f, 0f, 1f));
                if (Physics.Raycast(this.transform.position + new Vector3(0f, 1f, 0f), lookDirection, out raycastHit, 100f, 3))
                {
                    if (raycastHit.transform.gameObject.tag == "enemyDetection")
                    {
                        if (distanceToPlayer >= this.distanceToSee)
                        {
                            this.canSeePlayer = false;
                        }
                        else
                        {
                            this.canSeePlayer = true;
                        }
                    }
                    else
                    {
                        this.canSeePlayer = false;
                    }
                    Debug.DrawLine(this.transform.position + new Vector3(0f, 1f, 0f), raycastHit.point);
                }
                // A side collision flips direction only once the turn is complete, with rotationY
                // exactly at the limit for the current heading. A wall touched mid-turn therefore
                // cannot flip it back. Walls are ignored while jumping.
                if ((this.controller.collisionFlags & CollisionFlags.Sides) != 0 && !this.jumpState)
                {
                    if (this.posRight && this.rotationY == this.rotationRange.x)
                    {
                        this.posRight = false;
                    }
                    else if (!this.posRight && this.rotationY == this.rotationRange.y)
                    {
                        this.posRight = true;
                    }
                }
                // Turns at 90 × turnSpeed degrees per second, 270 with the default 3, so a 180°
                // turn takes about 0.67 s.
                if (!this.posRight)
                {
                    this.rotationY += 90*this.turnSpeed*Time.deltaTime;
                    this.movePos = 1;
                }
                if (this.posRight)
                {
                    this.rotationY += -90*this.turnSpeed*Time.deltaTime;
                    this.movePos = 0;
                }
                this.rotationY = Mathf.Clamp(this.rotationY, this.rotationRange.x, this.rotationRange.y);
                this.transform.rotation = Quaternion.Euler(0f, this.rotationY, 0f);
                // Speed goes along local forward, x is zeroed and local z position is pinned,
                // which keeps the boss on its plane. The rotation is only about Y, so
                // TransformDirection leaves y unchanged and fall speed keeps accumulating across
                // frames.
                this.moveDirection.z = this.speed;
                Vector3 currentPosition = this.transform.localPosition;
                currentPosition.z = 0;
                this.transform.localPosition = currentPosition;
                this.moveDirection.x = 0;
                this.moveDirection.y -= this.gravity*Time.deltaTime;
                this.moveDirection = this.transform.TransformDirection(this.moveDirection);
                this.controller.Move(this.moveDirection*Time.deltaTime);
                this.grounded = (this.controller.collisionFlags & CollisionFlags.Below) != 0;
                // Landing ends a jump and resumes running. Otherwise, while grounded, vertical
                // speed is cleared so gravity does not pile up.
                if (this.grounded && this.jumpState)
                {
                    this.jumpState = false;
                    this.runState = true;
                }
                else if (this.grounded && !this.jumpState)
                {
                    this.moveDirection.y = 0;
                }
            }
        }
        else
        {
            // Dead branch: the die clip clamps on its last frame (set in Awake). The death clip
            // plays once, after any clip other than the burning loop finishes.
            this.animation.CrossFade("die", 0.8f);
            if (!this.audio.isPlaying || this.audio.clip == this.burningAudio)
            {
                if (this.deathAudioNo < 1)
                {
                    this.deathAudioNo++;
                    this.audio.clip = this.deathAudio;
                    this.audio.Play();
                }
            }
            if (!this.grounded)
            {
                this.moveDirection.z = 0;
                Vector3 localPosition = this.transform.localPosition;
                localPosition.z = 0;
                this.transform.localPosition = localPosition;
                this.moveDirection.x = 0;
                this.moveDirection.y -= this.gravity*Time.deltaTime;
                this.moveDirection = this.transform.TransformDirection(this.moveDirection);
                this.controller.Move(this.moveDirection*Time.deltaTime);
                this.grounded = (this.controller.collisionFlags & CollisionFlags.Below) != 0;
            }
        }
    }

    public virtual IEnumerator ShootAction()
    {
        this.shooting = true;
        this.animation.CrossFade("shoot", 0.8f);
        // This wait reduces to animationFireFrame / 30 seconds, 15 / 30 = 0.5 s with the default,
        // and the fireball is released after it.
        yield return new WaitForSeconds(this.animation["shoot"].length - (this.animation["shoot"].length - this.animationFireFrame/30f));
        if (!this.audio.isPlaying || this.audio.clip == this.burningAudio)
        {
            this.audio.clip = this.throwAudio;
            this.audio.Play();
            print("throw");
        }
        // The fireball spawns 1.5 units ahead plus projectileOffset (1 unit up by default). It
        // flies at throwingVelocity × 10 in the boss's frame, which is 10 units per second forward
        // with the defaults.
        Vector3 inFront = this.transform.position + this.transform.TransformDirection(Vector3.forward*1.5f) +
                         this.projectileOffset;
        Rigidbody fireball =
            (Rigidbody) Instantiate(this.fireBallPrefab, inFront, this.transform.localRotation);
        fireball.velocity = this.transform.TransformDirection(this.throwingVelocity*10f);
        fireball.AddTorque(this.transform.TransformDirection(this.throwingTorque));
        // After a full shoot length, the boss shoots again next frame if it still sees the player.
        // Otherwise it waits half a length more, resumes running and turns toward the player.
        yield return new WaitForSeconds(this.animation["shoot"].length);
        if (this.canSeePlayer)
        {
            this.shooting = false;
            yield break;
        }
        if (!this.canSeePlayer)
        {
            yield return new WaitForSeconds(this.animation["shoot"].length/2);
            this.shooting = false;
            this.shootState = false;
            this.runState = true;
            this.CheckDirection();
        }
        yield break;
    }

    /// <summary>
    /// Sent by jump point triggers with their PlatformPos, and ignored while the player is in
    /// sight. The boss jumps only when the player is higher and both playerPos and movePos equal
    /// that value, so the player is on that side and the boss is heading there. A jumpHeight of 12
    /// against gravity 20 rises for 0.6 s to about 3.6 units.
    /// </summary>
    public virtual void JumpAction(int platformPos)
    {
        if (this.canSeePlayer)
        {
            return;
        }
        if (this.transform.position.y < this.player.transform.position.y &&
            platformPos == this.playerPos &&
            platformPos == this.movePos)
        {
            this.idleState = false;
            this.runState = false;
            this.jumpState = true;
            this.moveDirection.y = this.jumpHeight;
        }
    }

    /// <summary>
    /// Sets posRight so the boss turns toward the player: a player at larger x gives false, which
    /// faces +x. Equal x leaves it unchanged.
    /// </summary>
    public virtual void CheckDirection()
    {
        if (this.transform.position.x < this.player.transform.position.x)
        {
            this.posRight = false;
        }
        else if (this.transform.position.x > this.player.transform.position.x)
        {
            this.posRight = true;
        }
    }

    /// <summary>
    /// Clears every movement state and enters tired; the tired branch in Update then handles
    /// recovery.
    /// </summary>
    public virtual void TiredAction()
    {
        this.jumpState = false;
        this.shootState = false;
        this.idleState = false;
        this.runState = false;
        this.tiredState = true;
    }

    /// <summary>
    /// Sent at the end of the intro in StartSequence.
    /// </summary>
    public virtual void ActivatePlayer()
    {
        this.player.SendMessage("Activate");
    }

    /// <summary>
    /// hitState makes repeated contact cost only one life until the hit recovers. Each hit refills
    /// energy. With lives left, the boss plays hit for two clip lengths and then roars. At zero it
    /// dies, restores normal colours, and after the die clip plus 0.5 s sends levelCompleted to the
    /// completed-tagged object.
    /// </summary>
    public virtual IEnumerator HitDamage()
    {
        this.tiredState = false;
        this.timer = 0;
        if (!this.hitState)
        {
            this.hitState = true;
            this.playerController.HitEnemy = true;
            this.lives--;
            this.energy = this.energyStart;
            if (this.lives != 0)
            {
                this.animation.CrossFade("hit", 0.2f);
                if (!this.audio.isPlaying || this.audio.clip == this.burningAudio)
                {
                    this.audio.clip = this.hitAudio;
                    this.audio.Play();
                }
                yield return new WaitForSeconds(this.animation["hit"].length*2);
                this.tired = false;
                this.roarState = true;
                this.hitState = false;
            }
            else
            {
                this.bossMeshMaterial.color = this.fireEnergyNormal;
                this.fire.particleSystem.startSize = 1.5f;
                this.fire.particleSystem.startColor = this.fireEnergyNormal;
                this.alive = false;
                yield return new WaitForSeconds(this.animation["die"].length + 0.5f);
                GameObject.FindWithTag("completed").SendMessage("levelCompleted");
            }
        }
        yield break;
    }

    /// <summary>
    /// Kills the player at most once per cheer, since cheerState blocks repeats until ResetBoss
    /// clears it.
    /// </summary>
    public virtual void HitPlayer()
    {
        if (!this.cheerState)
        {
            this.playerController.playerAlive = false;
            this.cheerState = true;
        }
    }

    /// <summary>
    /// Player contact damages a tired boss. Otherwise it kills the player, but only after the intro
    /// has set activeBoss.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (this.tired)
            {
                this.StartCoroutine(this.HitDamage());
            }
            else if (this.activeBoss)
            {
                this.HitPlayer();
            }
        }
    }

    /// <summary>
    /// Restores lives, energy, position and facing, clears all states and reruns the intro. The GUI
    /// and camera toggles sent here pair with those sent when the new intro ends, so each reset
    /// toggles them twice.
    /// </summary>
    public virtual void ResetBoss()
    {
        this.cheerState = false;
        this.hitState = false;
        this.jumpState = false;
        this.shootState = false;
        this.idleState = false;
        this.runState = false;
        this.tiredState = false;
        this.roarState = false;
        this.tired = false;
        this.energy = this.energyStart;
        this.timer = 0;
        this.lives = this.startLives;
        this.transform.position = this.startPos;
        this.posRight = this.startPosRight;
        this.StartCoroutine(this.StartSequence());
        GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
        GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
    }

    /// <summary>
    /// Runs before Start. All clips share layer 1, so CrossFade blends between them. Looping states
    /// loop, shoot, hit and jump play once, and die holds its last frame.
    /// </summary>
    public virtual void Awake()
    {
        this.animation["roar"].layer = 1;
        this.animation["idle"].layer = 1;
        this.animation["walk"].layer = 1;
        this.animation["run"].layer = 1;
        this.animation["shoot"].layer = 1;
        this.animation["hit"].layer = 1;
        this.animation["die"].layer = 1;
        this.animation["cheer"].layer = 1;
        this.animation["jump"].layer = 1;
        this.animation["tired"].layer = 1;
        this.animation["roar"].wrapMode = WrapMode.Loop;
        this.animation["idle"].wrapMode = WrapMode.Loop;
        this.animation["run"].wrapMode = WrapMode.Loop;
        this.animation["walk"].wrapMode = WrapMode.Loop;
        this.animation["shoot"].wrapMode = WrapMode.Once;
        this.animation["hit"].wrapMode = WrapMode.Once;
        this.animation["cheer"].wrapMode = WrapMode.Loop;
        this.animation["tired"].wrapMode = WrapMode.Loop;
        this.animation["die"].wrapMode = WrapMode.ClampForever;
        this.animation["jump"].wrapMode = WrapMode.Once;
    }
}
