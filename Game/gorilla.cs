/*
 * Drives a boss enemy that paces along one axis, spots the player with a forward raycast, chases,
 * jumps at marked points, attacks the player at close range and loses a life when the player
 * touches it. Start caches the player and the controller, then runs beatChestStart, which resets
 * the position and plays the intro before it sets bossActive. Update runs only while bossActive
 * and Alive are both true, and the getHit, playerDeath and gorillaDeath coroutines clear or
 * restart those flags. hasSeenPlayer and seen choose between chasing, searching and walking, and
 * playerPosRight steers the turn each frame.
 */
using System;

[System.Serializable]
public class gorilla : UnityEngine.MonoBehaviour
{
    private controllerScript playerController;
    private UnityEngine.GameObject player;
    private UnityEngine.CharacterController controller;
    /// <summary>
    /// Built in local axes each frame and converted to world space before Move, so between frames
    /// it holds the world-space value; OnTriggerEnter reads its x as horizontal speed.
    /// </summary>
    public UnityEngine.Vector3 moveDirection;
    public float speed;
    /// <summary>
    /// Captured in Start; beatChestStart restores it, which undoes the +1 that each getHit adds.
    /// </summary>
    private float startSpeed;
    public float gravity;
    public bool jump;
    public float jumpHeight;
    public float distanceRange;
    private float distance;
    public float turnSpeed;
    public bool playerPosRight;
    /// <summary>
    /// Yaw in degrees, clamped to rotationRange: -90 faces world -x and +90 faces +x, so the boss
    /// only ever faces along the x axis.
    /// </summary>
    private float rotationY;
    private UnityEngine.Vector2 rotationRange;
    /// <summary>
    /// False only after the player has been lost; it gates the search branch, and the raycast uses
    /// it to start beatChest once when the player is spotted again.
    /// </summary>
    private bool seen;
    public bool hasSeenPlayer;
    /// <summary>
    /// Seconds without line of sight while chasing; once this passes timeTakesToLoose the chase
    /// ends.
    /// </summary>
    public float timerToLoose;
    public float timeTakesToLoose;
    public float timerToWalk;
    public float timeTillWalk;
    public float timerToTired;
    public float timeTillTired;
    public bool bossActive;
    public bool Alive;
    public bool grounded;
    /// <summary>
    /// Hits left; getHit only decrements while the value is above 1, so the default of 3 means the
    /// third hit kills.
    /// </summary>
    public int gorillaLives;
    private int gorillaLivesStart;
    private UnityEngine.Vector3 startPos;
    public float startRot;
    public UnityEngine.GameObject gorillaCaption;
    public bool canSeePlayer;
    public UnityEngine.AudioClip gorillaRoarAudio;
    public UnityEngine.AudioClip gorillaBeatAudio;
    public UnityEngine.AudioClip runAudio;
    public UnityEngine.AudioClip jumpAudio;
    public UnityEngine.AudioClip confusedAudio;
    public UnityEngine.AudioClip walkAudio;
    public UnityEngine.AudioClip attackAudio;
    public UnityEngine.AudioClip deathAudio;
    public bool beatingChest;
    public bool gettingHit;
    public gorilla()
    {
        this.speed = 5;
        this.gravity = 20;
        this.jumpHeight = 5;
        this.distanceRange = 2.5f;
        this.turnSpeed = 3;
        this.rotationRange = new UnityEngine.Vector2(-90, 90);
        this.seen = true;
        this.timeTakesToLoose = 5;
        this.timeTillWalk = 5;
        this.timeTillTired = 18;
        this.Alive = true;
        this.gorillaLives = 3;
    }

    public virtual void Start()
    {
        // Must run before any getHit so that beatChestStart can restore the speed without the
        // added boost.
        this.startSpeed = this.speed;
        // If no object carries the Player tag, FindWithTag returns null and the next line throws.
        this.player = UnityEngine.GameObject.FindWithTag("Player");
        this.playerController = (controllerScript) this.player.GetComponent(typeof(controllerScript));
        this.controller = (UnityEngine.CharacterController) this.GetComponent(typeof(UnityEngine.CharacterController));
        // Double speed, the same value Update derives as speed / 2.5 with the default speed of 5.
        this.animation["run"].speed = 2;
        this.gorillaLivesStart = this.gorillaLives;
        this.startPos = this.transform.position;
        this.startRot = this.transform.rotation.y;
        this.StartCoroutine_Auto(this.beatChestStart());
    }

    public virtual System.Collections.IEnumerator beatChestStart()
    {
        // Also restarted after each player death, so it first restores speed and position and
        // stops the chase before the intro plays.
        this.speed = this.startSpeed;
        this.hasSeenPlayer = false;
        this.animation.CrossFade("beat", 0.2f);
        this.audio.PlayOneShot(this.gorillaRoarAudio);
        this.gorillaCaption.renderer.enabled = false;
        this.transform.position = this.startPos;
        this.playerPosRight = false;
        // One wait per beat clip length, twice, before the boss becomes active; on the first run
        // Update does nothing meanwhile because bossActive is still false.
        yield return new UnityEngine.WaitForSeconds(this.animation["beat"].length);
        this.animation.CrossFade("beat", 0.2f);
        this.audio.PlayOneShot(this.gorillaRoarAudio);
        yield return new UnityEngine.WaitForSeconds(this.animation["beat"].length);
        // The chase starts at once with a fresh loss timer, then the player, camera and GUI
        // objects are messaged.
        this.bossActive = true;
        this.hasSeenPlayer = true;
        this.timerToLoose = 0;
        this.ActivatePlayer();
        UnityEngine.GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
        UnityEngine.GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
    }

    public virtual void Update()
    {
        // Nothing moves, turns or raycasts before the intro finishes, or while Alive is false
        // during a hit or after death.
        if (this.bossActive && this.Alive)
        {
            if (this.hasSeenPlayer)
            {
                // Run playback scales with speed: 5 gives 2, and 6 after one hit gives 2.4.
                this.animation["run"].speed = this.speed / 2.5f;
                // canSeePlayer holds the previous frame's raycast result, because the raycast runs
                // at the end of Update.
                if (!this.canSeePlayer)
                    this.timerToLoose = this.timerToLoose + UnityEngine.Time.deltaTime;
                else
                    this.timerToLoose = 0;
                // With the default of 5 s, five seconds out of sight end the chase and clear seen,
                // which sends the following frames into the search branch below.
                if (this.timerToLoose > this.timeTakesToLoose)
                {
                    this.hasSeenPlayer = false;
                    this.seen = false;
                }
                this.gorillaCaption.renderer.enabled = false;
            }

            // Checked again because the block above may have just ended the chase.
            if (this.hasSeenPlayer)
            {
                this.moveDirection.z = this.speed;
                this.seen = true;
                this.timerToWalk = 0;
                // The attack starts within distanceRange (2.5, measured in 3D between pivots)
                // unless the player is 2.5 or more units above the boss's pivot, an attack or beat
                // is already playing, or the player is already dead.
                this.distance = UnityEngine.Vector3.Distance(this.transform.position, this.player.transform.position);
                if (this.distance <= this.distanceRange)
                    if (this.player.transform.position.y < this.transform.position.y + 2.5f && !this.animation.IsPlaying("attack") && this.playerController.IsAlive() && !this.animation.IsPlaying("beat"))
                        this.StartCoroutine_Auto(this.playerDeath());
                // Stands still during attack and beat so the boss does not slide through those
                // clips.
                if (this.animation.IsPlaying("attack") || this.animation.IsPlaying("beat"))
                    this.moveDirection.z = 0;
                if (this.canSeePlayer)
                    this.checkDirection();
                // Keeps the run sound going by restarting it whenever nothing is playing.
                if (!this.audio.isPlaying)
                {
                    this.audio.clip = this.runAudio;
                    this.audio.Play();
                }
            }
            else if (!this.hasSeenPlayer)
                this.timerToTired = 0;
            // Turns at 90 * turnSpeed degrees per second toward the side set by playerPosRight;
            // with turnSpeed 3 that is 270 degrees per second, so a full turn from -90 to 90 takes
            // about 0.67 s.
            if (this.playerPosRight)
                this.rotationY = this.rotationY + 90 * this.turnSpeed * UnityEngine.Time.deltaTime;
            if (!this.playerPosRight)
                this.rotationY = this.rotationY + -90 * this.turnSpeed * UnityEngine.Time.deltaTime;
            // Clamp returns the bound values exactly, and the raycast branches rely on that when
            // they compare rotationY with the range ends to tell that a turn has finished.
            this.rotationY = UnityEngine.Mathf.Clamp(this.rotationY, this.rotationRange.x, this.rotationRange.y);
            this.transform.rotation = UnityEngine.Quaternion.Euler(0, this.rotationY, 0);
            // Search after the player is lost: the boss stands and looks with the caption shown
            // for timeTillWalk seconds, then patrols at half speed.
            if (!this.hasSeenPlayer && !this.animation.IsPlaying("beat") && !this.seen)
            {
                // This replaces the run loop or fills silence, but never cuts off another clip.
                if (!this.audio.isPlaying || this.audio.clip == this.runAudio)
                {
                    this.audio.clip = this.walkAudio;
                    this.audio.Play();
                }
                if (this.timerToWalk < this.timeTillWalk)
                {
                    this.timerToWalk = this.timerToWalk + UnityEngine.Time.deltaTime;
                    this.animation.CrossFade("look", 0.2f);
                    this.gorillaCaption.renderer.enabled = true;
                    if (!this.audio.isPlaying || this.audio.clip == this.runAudio)
                    {
                        this.audio.clip = this.confusedAudio;
                        this.audio.Play();
                    }
                }
                else
                {
                    // With speed 5 the boss patrols at 2.5 units per second and the run clip plays
                    // at 1.25.
                    this.moveDirection.z = this.speed / 2;
                    this.animation["run"].speed = this.speed / 4;
                }
            }
            if (this.jump)
            {
                // jumpHeight is an initial upward speed, not a height: with 5 and a gravity of 20
                // the upward speed reaches zero after about 0.25 s.
                this.moveDirection.y = this.jumpHeight;
                this.animation.CrossFade("jump", 0.2f);
                this.moveDirection.z = this.speed;
                // Cleared at once so that one raycast hit gives one jump.
                this.jump = false;
                if (!this.audio.isPlaying || this.audio.clip == this.runAudio)
                {
                    this.audio.clip = this.jumpAudio;
                    this.audio.Play();
                    print("jump");
                }
            }
            UnityEngine.RaycastHit hit;
            UnityEngine.Vector3 fwd;
            // Pins local z to 0 every frame so the boss stays on its plane whatever the controller
            // does.
            UnityEngine.Vector3 localPosition = this.transform.localPosition;
            localPosition.z = 0;
            this.transform.localPosition = localPosition;
            // Only local z (forward) and y are used; after the yaw is applied, forward maps onto
            // world x.
            this.moveDirection.x = 0;
            this.moveDirection.y = this.moveDirection.y - this.gravity * UnityEngine.Time.deltaTime;
            // The rotation is yaw only, so y passes through unchanged and gravity stays vertical.
            this.moveDirection = this.transform.TransformDirection(this.moveDirection);
            this.controller.Move(this.moveDirection * UnityEngine.Time.deltaTime);
            // Clears vertical speed on ground contact so gravity does not build up across frames.
            if ((this.controller.collisionFlags & UnityEngine.CollisionFlags.Below) != 0)
                this.moveDirection.y = 0;
            // Any motion over 0.5 units per second plays run, unless a jump, attack or beat clip
            // is active.
            if (this.moveDirection.magnitude > 0.5f && !this.animation.IsPlaying("jump") && !this.animation.IsPlaying("attack") && !this.animation.IsPlaying("beat"))
                this.animation.CrossFade("run", 0.2f);
            hit = new UnityEngine.RaycastHit();
            fwd = this.transform.TransformDirection(UnityEngine.Vector3.forward);
            // Casts 100 units forward from 1 unit above the pivot; the tag of the first hit
            // decides sight, jumping and turning.
            if (UnityEngine.Physics.Raycast(this.transform.position + new UnityEngine.Vector3(0, 1, 0), fwd, out hit, 100))
            {
                // A hit on an enemyDetection object counts as seeing the player; after a loss, the
                // first sighting starts beatChest once, and the chase resumes when that coroutine
                // ends.
                if (hit.transform.gameObject.tag == "enemyDetection")
                {
                    this.canSeePlayer = true;
                    this.timerToLoose = 0;
                    if (!this.seen)
                    {
                        this.seen = true;
                        this.StartCoroutine_Auto(this.beatChest());
                    }
                }
                else
                    this.canSeePlayer = false;
                // The branches are tried in order and the first match wins. While chasing, a
                // jumpPoint closer than 2 makes the boss jump only if the player is more than 1
                // unit higher; otherwise the boss faces the player.
                if (hit.transform.gameObject.tag == "jumpPoint" && hit.distance < 2 && this.hasSeenPlayer)
                    if (this.player.transform.position.y - 1 > this.transform.position.y)
                        this.jump = true;
                    else
                        this.checkDirection();
                else if (hit.transform.gameObject.tag == "jumpPoint" && hit.distance < 2)
                {
                    // While not chasing, a close jumpPoint flips direction only when rotationY
                    // sits at a bound, so a hit during a turn already under way does not reverse
                    // it again.
                    if (this.rotationY == this.rotationRange.x)
                        this.playerPosRight = true;
                    else if (this.rotationY == this.rotationRange.y)
                        this.playerPosRight = false;
                }
                else if (hit.distance < 2 && !this.hasSeenPlayer && hit.transform.gameObject.tag != "jumpPoint")
                {
                    // The same reversal applies to any other obstacle closer than 2 while not
                    // chasing.
                    if (this.rotationY == this.rotationRange.x)
                        this.playerPosRight = true;
                    else if (this.rotationY == this.rotationRange.y)
                        this.playerPosRight = false;
                }
                else if (hit.transform.gameObject.tag == "Untagged" && this.hasSeenPlayer && hit.distance < 5)
                    this.checkDirection();
                else if (hit.transform.gameObject.tag == "Untagged" && hit.distance < 2)
                    this.checkDirection();
                // Draws the ray in the editor, ending half a unit above the hit point.
                UnityEngine.Debug.DrawLine(this.transform.position + new UnityEngine.Vector3(0, 1, 0), hit.point - new UnityEngine.Vector3(0, -0.5f, 0));
            }
        }
    }

    /// <summary>
    /// Runs on each re-sighting and after each survived hit. It roars and then waits 0.2 s less
    /// than the beat clip so the cross-fade out overlaps the clip. Then it resumes the chase,
    /// clears gettingHit so the boss can be hit again, and faces the player.
    /// </summary>
    public virtual System.Collections.IEnumerator beatChest()
    {
        this.gorillaCaption.renderer.enabled = false;
        this.beatingChest = true;
        this.animation.CrossFade("beat", 0.2f);
        this.audio.clip = this.gorillaRoarAudio;
        this.audio.Play();
        yield return new UnityEngine.WaitForSeconds(this.animation["beat"].length - 0.2f);
        this.timerToLoose = 0;
        this.hasSeenPlayer = true;
        this.gettingHit = false;
        this.beatingChest = false;
        this.checkDirection();
    }

    /// <summary>
    /// Sets playerPosRight from the sign of the x difference; an equal x leaves it unchanged.
    /// </summary>
    public virtual void checkDirection()
    {
        if (this.transform.position.x < this.player.transform.position.x)
            this.playerPosRight = true;
        else if (this.transform.position.x > this.player.transform.position.x)
            this.playerPosRight = false;
    }

    /// <summary>
    /// Marks the player dead after a tenth of the attack clip. After a further full clip length it
    /// refills the boss's lives, ends the chase and restarts the intro.
    /// </summary>
    public virtual System.Collections.IEnumerator playerDeath()
    {
        this.audio.clip = this.attackAudio;
        this.audio.Play();
        this.animation.CrossFade("attack", 0.2f);
        yield return new UnityEngine.WaitForSeconds(this.animation["attack"].length * 0.1f);
        this.playerController.playerAlive = false;
        yield return new UnityEngine.WaitForSeconds(this.animation["attack"].length);
        // Hits taken before the player died do not carry over.
        this.gorillaLives = this.gorillaLivesStart;
        this.hasSeenPlayer = false;
        this.StartCoroutine_Auto(this.beatChestStart());
        // beatChestStart sends these same two messages when it ends, so each player death sends
        // both of them twice.
        UnityEngine.GameObject.FindWithTag("guiControls").SendMessage("ToggleBossStart");
        UnityEngine.GameObject.FindWithTag("MainCamera").SendMessage("AttackingBossToggle");
    }

    /// <summary>
    /// Final defeat: Alive stays false, so Update stops for good. After the death clip length plus
    /// 0.5 s, the object tagged completed receives levelCompleted, a method that
    /// levelcompletedtrigger defines.
    /// </summary>
    public virtual System.Collections.IEnumerator gorillaDeath()
    {
        this.audio.clip = this.deathAudio;
        this.audio.Play();
        this.gorillaCaption.renderer.enabled = false;
        this.playerController.HitEnemy = true;
        this.Alive = false;
        this.gettingHit = true;
        this.animation.CrossFade("death", 0.2f);
        yield return new UnityEngine.WaitForSeconds(this.animation["death"].length + 0.5f);
        UnityEngine.GameObject.FindWithTag("completed").SendMessage("levelCompleted");
    }

    public virtual void ActivatePlayer()
    {
        UnityEngine.GameObject caveMan = UnityEngine.GameObject.FindWithTag("Player");
        caveMan.SendMessage("Activate");
    }

    /// <summary>
    /// With more than one life left, the boss gains 1 speed and freezes (Alive false) for 20% of
    /// the hit clip, then loses a life and replays beatChest. gettingHit stays true until that beat
    /// ends, which blocks further hits. From 3 lives the hits go 3 to 2, then 2 to 1, and the third
    /// hit runs gorillaDeath.
    /// </summary>
    public virtual System.Collections.IEnumerator getHit()
    {
        if (this.gorillaLives > 1)
        {
            this.speed = this.speed + 1;
            this.playerController.HitEnemy = true;
            this.Alive = false;
            this.gettingHit = true;
            this.animation.CrossFade("hit", 0.2f);
            yield return new UnityEngine.WaitForSeconds(this.animation["hit"].length * 0.2f);
            this.timerToWalk = 0;
            this.timerToTired = 0;
            this.timerToLoose = 0;
            this.hasSeenPlayer = true;
            this.gorillaLives = this.gorillaLives - 1;
            this.StartCoroutine_Auto(this.beatChest());
            this.Alive = true;
        }
        else
            this.StartCoroutine_Auto(this.gorillaDeath());
    }

    /// <summary>
    /// Contact counts as a hit only when no beat is playing and the horizontal speed is under 2.7.
    /// A patrol at speed 5 (2.5) qualifies, a full chase at 5 only restarts the chase, and after
    /// one hit a patrol at speed 6 moves at 3 and no longer qualifies.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.gameObject.tag == "Player")
            if (!this.animation.IsPlaying("beat") && this.moveDirection.x < 2.7f && this.moveDirection.x > -2.7f)
            {
                if (!this.gettingHit)
                    this.StartCoroutine_Auto(this.getHit());
            }
            else
                this.hasSeenPlayer = true;
    }

    public virtual void Awake()
    {
        // All clips share layer 1, so a CrossFade to one of them fades out whichever of the others
        // was playing.
        this.animation["beat"].layer = 1;
        this.animation["run"].layer = 1;
        this.animation["attack"].layer = 1;
        this.animation["jump"].layer = 1;
        this.animation["look"].layer = 1;
        this.animation["hit"].layer = 1;
        this.animation["death"].layer = 1;
        this.animation["look"].wrapMode = UnityEngine.WrapMode.Loop;
        this.animation["beat"].wrapMode = UnityEngine.WrapMode.Once;
        this.animation["run"].wrapMode = UnityEngine.WrapMode.Loop;
        this.animation["attack"].wrapMode = UnityEngine.WrapMode.Once;
        this.animation["jump"].wrapMode = UnityEngine.WrapMode.Once;
        this.animation["hit"].wrapMode = UnityEngine.WrapMode.Once;
        // Death holds its last frame instead of going back to another pose, and it plays at double
        // speed.
        this.animation["death"].wrapMode = UnityEngine.WrapMode.ClampForever;
        this.animation["death"].speed = 2;
    }
}
