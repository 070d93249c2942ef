/*
 * When the player enters the trigger, the platform waits timeBefore seconds and then drifts along
 * moveDirection, spinning too if addRotation is set. Once it is farther than distanceFromStart
 * from its start, it waits resetTime seconds and drifts back. It snaps to its start within 0.3
 * units, or at once if jumpToStart is set. The timer field is shared by both phases.
 */
using UnityEngine;

[System.Serializable]
public class MovingPlatform : MonoBehaviour {
	public Vector3 startPos;
	public bool platformHit;
	public bool dispeared;
	
	public float timeBefore = 5;
	public float timer;
	public Vector3 moveDirection = new Vector3(0,-1,0);
	public float distanceFromStart = 4;
	public float resetTime = 6;
	public bool addRotation;
	public Vector3 rotation;
	private Quaternion startRotion;
	
	public bool jumpToStart;
	
	public void Start () {
		startPos = transform.position;
		startRotion = transform.rotation;
	}
	
	public void Update () {
		// dist is measured before this frame's move, so each distance check reacts one frame late.
		float dist = Vector3.Distance(transform.position,startPos);
		if(platformHit){
			timer += Time.deltaTime;
			if(timer > timeBefore){			
				transform.Translate(moveDirection * Time.deltaTime, Space.World);
				if(addRotation) transform.Rotate(rotation * Time.deltaTime);
				
				if(dist > distanceFromStart){
					platformHit = false;
					timer = 0;
					dispeared = true;
				}
			}		
		}
		
		
		if(dispeared){
			timer += Time.deltaTime;
			if(timer > resetTime){
				transform.Translate(-moveDirection * Time.deltaTime, Space.World);
				if(addRotation) transform.rotation = startRotion;
				if(dist < 0.3f || jumpToStart){
					transform.position = startPos;
					dispeared = false;
					timer = 0;
				}
			}
		}
	}
	
	public void OnTriggerEnter (Collider other){
		// Contact is ignored while the platform is away, so a new drop can only start after it
		// returns.
		if(other.gameObject.tag == "Player" && !dispeared)
			platformHit = true;
	}
}
