/*
 * Moves this character forward along its local z axis each frame until it is within hugDistance of
 * wilson. It then stops, snaps to 0.8 units left of wilson on x, and crossfades from the looping
 * run-hug clip to the hug clip, which holds its last pose. Awake sets the clips' layers and wrap
 * modes before Start doubles the run-hug playback speed.
 */
using UnityEngine;

[System.Serializable] 
public class HugApproach : MonoBehaviour {
	public GameObject wilson;
	public bool running = true;
	public float speed = 4;
	public float hugDistance = 1;
	
	public void Start () {
	animation["runhug"].speed = 2;
	
	}
	
	public void Update () {
	float distFromWilson;
	
	distFromWilson = Vector3.Distance(transform.position, wilson.transform.position);
			// The move comes before the distance test, so the frame that crosses hugDistance still
			// moves once; later frames translate by a speed of 0.
			transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
		if(distFromWilson < hugDistance)
			   
			{running = false;
				
			}
		
		if (running)  
			{animation.CrossFade("runhug",0.2f);
			
			}
		else {
			speed = 0;
			Vector3 position = transform.position;
			position.x = wilson.transform.position.x - 0.8f;
			transform.position = position;
			animation.CrossFade("hug",0.2f);
			}
	}
	
	
	public void Awake () {
	animation["runhug"].layer = 1;
	animation["hug"].layer = 1;
	animation["runhug"].wrapMode = WrapMode.Loop;
	animation["hug"].wrapMode = WrapMode.ClampForever;
	}
}
