/*
 * Moves a platform in its local space each frame. It either goes back and forth between its start
 * point and distToChangeDir, or, as a belt, snaps back to the start after travelling beltLength.
 * Start records the start point, activates the platform at once or after GoingToActivate's delay,
 * and caches the tagged player. Trigger callbacks parent the player to the platform so it rides
 * along, and copy the on-platform flag into the player's controller.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class PlatformMover : MonoBehaviour
{
    public Vector3 speed = new Vector3(0, 0.5f, 0);
    public bool changeDirection = true;
    public bool negative;
    public float distToChangeDir = 10;
    public bool canChange;
    public bool belt;
    public float beltLength = 5;//only if its a belt
    public float delayBelt;//only if its a belt ***THIS IS THE DELAY YOU HAVE TO TEST SO EVERYTHING LOOKS CLEAN WHILE IT IS A BELT
    bool activePlatform;
    public bool playerOnPlatform;
    public bool balancePlayer;
    private GameObject player;
	public controllerScript playerController;
    private Vector3 startPos;

    // Use this for initialization
    public virtual void Start()
    {
        startPos = transform.position;
        // Belts stay still until GoingToActivate finishes; other platforms move from the first
        // frame.
        if (!belt) activePlatform = true;
        else StartCoroutine(GoingToActivate());
		player = GameObject.FindWithTag("Player");
		playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
    }
    // Update is called once per frame

    public virtual void LateUpdate()
    {
        if (activePlatform == true)
        {
            if (negative == false) transform.Translate(speed * Time.deltaTime);
            if (negative) transform.Translate(-speed * Time.deltaTime);
            if (belt)
            {
                float distToLength = Vector3.Distance(transform.position, startPos);
                if (distToLength > beltLength)
                {
                    // The player is unparented before the snap back, otherwise it would be carried
                    // back to the start with the platform.
                    if (playerOnPlatform == true) GameObject.FindWithTag("Player").transform.parent = null;
                    transform.position = startPos;
                }
            }
            float distToRoot = Vector3.Distance(transform.position, startPos);
            if (changeDirection == true && (distToRoot > distToChangeDir))
            {
                if (negative == false && canChange == true)
                {
                    negative = true;
                    canChange = false;
                }
                else if (negative && canChange == true)
                {
                    negative = false;
                    canChange = false;
                }
            }
            // Re-arms the direction change once the platform is back within a tenth of
            // distToChangeDir of the start, e.g. within 1 unit for the default 10, so each trip
            // flips direction only once.
            if ((distToRoot > distToChangeDir * -0.1f) && (distToRoot < distToChangeDir * 0.1f)) canChange = true;
        }
        if (balancePlayer == true && playerOnPlatform == true)
        {
            // Turns the player toward a point one unit along world right while it stands on the
            // platform.
            Vector3 lookTarget = player.transform.position + Vector3.right;
            print (lookTarget);
            player.transform.LookAt(lookTarget);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.transform.parent = transform;
            playerOnPlatform = true;
			playerController.onPlatform = true;
		}
	}

    public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.transform.parent = transform;
            playerOnPlatform = true;
			playerController.onPlatform = true;
		}
	}

    public virtual void OnTriggerExit(Collider other)
	{
		other.transform.parent = null;
        playerOnPlatform = false;
		playerController.onPlatform = false;
	}

    public virtual IEnumerator GoingToActivate()//small delay
    {
        float delay = delayBelt;
        // The delay scales with the first positive speed component; with speed (0, 0.5, 0) and
        // delayBelt 4 the belt waits 2 seconds.
        if (speed.x > 0) delay = speed.x * delayBelt;
        else if (speed.y > 0) delay = speed.y * delayBelt;
        else if (speed.z > 0) delay = speed.z * delayBelt;
        if (delayBelt <= 0)delay = 0;
        yield return new WaitForSeconds(delay);
        activePlatform = true;
        
    }

    public virtual void Main()
    {
    }
}
