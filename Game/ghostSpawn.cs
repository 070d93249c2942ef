/*
 * Drives a ghost that runs along a track plane, turning step by step to face the player's side,
 * and reports back to the boss. Touching the player sends HitPlayer to the boss and destroys the
 * ghost. Hitting a wall low down sends ShowPlayer after one second and destroys it, while a higher
 * wall hit only re-checks the direction.
 */
using UnityEngine;
using System.Collections;

public class ghostSpawn : MonoBehaviour {
	
	private CharacterController controller;
	public Vector3 moveDirection = Vector3.zero;
	public float gravity = 20.0f;
	public float speed = 6;
	public float runSpeedAniNormal = 6;
	
	public bool turning = false;
	
	public bool posRight = true;
	public float turnSpeed = 3;
	float rotationY = 0;
	private Vector2 rotationRange = new Vector2(-90, 90);
	
	private GameObject player;
	private controllerScript playerController;
	
	private GameObject bossGameObject;
	private CrocBoss bossController;
	
	public void Awake()
	{
		// Looping keeps the run cycle going, since Update only cross-fades into it.
		animation["run"].wrapMode = WrapMode.Loop;
	}
	
	public void Start()
	{
		controller = GetComponent<CharacterController>();
		
		player = GameObject.FindWithTag("Player");
		playerController = player.GetComponent<controllerScript>();
		
		CheckDirection();
		
		bossGameObject = GameObject.FindWithTag("bossman");
		bossController = bossGameObject.GetComponent<CrocBoss>();
	}
	
	// Update is called once per frame
	public void Update () 
	{
		//play run animation
		animation.CrossFade("run", 0.2f);
		
		//match animation speed to movement speed
		animation["run"].speed = speed / runSpeedAniNormal;
		
		//always move forward
		moveDirection.z = speed;
		
		//stay on the track plane
		Vector3 localPos = transform.localPosition;
		// Zeroing the local z every frame pins the ghost to its plane.
		localPos.z = 0;
		transform.localPosition = localPos;	
		
		
		moveDirection.x = 0;
		
		//turn character based on direction from target
		if(posRight == false)
		{
			// Yaw moves 90 × turnSpeed degrees per second. With turnSpeed 3, a full swing from -90
			// to 90 takes about 0.67 s, and then the clamp holds it.
			rotationY += 90 * turnSpeed * Time.deltaTime;
		}
		else if(posRight == true)
		{
			rotationY += (-90) * turnSpeed * Time.deltaTime;
		}
			
		//player rotation limiter
		rotationY = Mathf.Clamp(rotationY, rotationRange.x, rotationRange.y);
		
		//set player rotation
		transform.rotation = Quaternion.Euler(0, rotationY, 0);
		
		
		moveDirection.y -= gravity * Time.deltaTime;
		
		//adjust all to match orientation
		moveDirection = transform.TransformDirection(moveDirection);
			
		//move by the vector 3 variable...
		controller.Move(moveDirection * Time.deltaTime);
		
		if((controller.collisionFlags & CollisionFlags.Sides) != 0)
		{
			// A side hit at height 1 or lower ends the ghost, while higher hits only re-aim it.
			if(transform.position.y <= 1)
			{
				StartCoroutine(returnPlayer());
			}
			else
			{
				CheckDirection();
			}
		}
	}
	
	public IEnumerator returnPlayer()
	{
		CheckDirection();
		
		yield return new WaitForSeconds(1);
		
		GameObject.FindWithTag("bossman").SendMessage("ShowPlayer", transform.position);
		
		Destroy(gameObject);
	}
	
	public void CheckDirection()
	{
		// Equal x values leave posRight as it was.
		if(transform.position.x < player.transform.position.x)
		{
			posRight = false;
		}
		else if(transform.position.x > player.transform.position.x)
		{
			posRight = true;
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			bossGameObject.SendMessage("HitPlayer", transform.position);
			Destroy(gameObject);
		}
	}
}
