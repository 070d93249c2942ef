/*
 * Each physics step, moves the camera toward a target point chosen by one of two modes. In follow
 * mode, the target is the player plus an offset: its x side follows horizontal input, and its
 * height drops while the player is airborne. In boss mode, the target is the boss plus a centred
 * offset. The follow and AttackingBoss flags pick the mode, and the three public methods switch
 * modes by rewriting those flags and the offset.
 */
using UnityEngine;

public class camreaFollow : MonoBehaviour 
{
	private GameObject player;
	private controllerScript playerController;
	public bool follow = true;
	
	private GameObject bossman;
	
	public Vector3 targetPos;
	public Vector3 offsetDistance = new Vector3(0, 2.5f, -10);
	public Vector3 bossExtraOffsetDistance;
	
	public float Xoffset = 4;
	
	public float bossZoffset = -7;
	
	public float startZoffset;
	public float startYoffset;
	
	public float speed = 4;
	
	public float camSwitchDistance = 10;
	
	public bool AttackingBoss = false;
	
	public GameObject audioListen;
	
	private bool playerHitFloor = false;
	
	public void Awake()
	{
		player = GameObject.FindWithTag("Player");
		playerController = player.GetComponent<controllerScript>();
		bossman = GameObject.FindWithTag("bossman");

		offsetDistance.x = Xoffset;
		
		//should start in the right spot.
		transform.position = player.transform.position + offsetDistance;
		targetPos = transform.position;
		
		// Starts in boss mode. The first step keeps a nearby boss centred, or turns follow back on
		// if the player is at least camSwitchDistance away.
		follow = false;
		
		// Saved so the follow paths can restore depth and height after boss mode or a jump changes
		// them.
		startZoffset = offsetDistance.z;
		
		startYoffset = offsetDistance.y;
	}
	
	public void FixedUpdate()
	{
		
		
		//should always be following the player
		if(follow == true)
		{
			//get input and check switch
			float currentAxis = playerController.horizontalInput;
			
			//targetpos is the smoothed movement target the actual camera will trail
			targetPos = player.transform.position + offsetDistance + bossExtraOffsetDistance;
			
			if(playerController.IsAlive() == true && playerController.IsControllable() == true)
			{
				if(currentAxis != 0)
				{
					// The sign of the input picks the side: axis -1 with Xoffset 4 gives x = -4.
					// Zero input keeps the last side.
					offsetDistance.x = Xoffset * currentAxis;
				}
			}
			else
			{
				if(playerController.IsControllable() == false && playerController.IsCelebrating() == true)
				{
					offsetDistance.x = 0;
				}
				else
				{
					offsetDistance.x = 6;
				}
			}

			
			if(playerController.grounded == true)
			{
				// Latches once the player has touched ground, so the lowered jump height is never
				// used before the first landing.
				playerHitFloor = true;
			}
			
			if(playerController.grounded == false && playerController.isControllable == true && playerHitFloor == true)
			{
				offsetDistance.y = 0.8f;
			}
			else
			{
				offsetDistance.y = startYoffset;
			}
		}
		else //is in boss mode
		{
			// The same offset is added to both points, so it cancels and this is the plain
			// boss-to-player distance.
			float bossPlayerDistance = Vector3.Distance(bossman.transform.position + offsetDistance, player.transform.position + offsetDistance);
			
			if(AttackingBoss == false)
			{
				if(bossPlayerDistance < camSwitchDistance)
				{
					//centre static;
					offsetDistance.x = 0;
					
					offsetDistance.z = bossZoffset;
					
					targetPos = bossman.transform.position + offsetDistance;
				}
				else
				{
					follow = true;
					
					offsetDistance.z = startZoffset;
				}
			}
			else
			{
				//centre on the boss
				offsetDistance.x = 0;
				
				offsetDistance.z = bossZoffset;
				
				targetPos = bossman.transform.position + offsetDistance;
			}
		}
		
		// Time.deltaTime here is the fixed step. At 0.02 s with speed 4, t is 0.08 for each step.
		transform.position = Vector3.Slerp(transform.position, targetPos, Time.deltaTime * speed);
	}
	
	public void AttackingBossToggle()
	{
		if(AttackingBoss == true)
		{
			AttackingBoss = false;
			
			follow = true;
			
			offsetDistance.z = startZoffset;
		}
		else if(AttackingBoss == false)
		{
			AttackingBoss = true;
			
			follow = false;
		}
	}
	
	public void FinalBossToggle(Vector3 BossCamareaPos)
	{
		if(AttackingBoss == false)
		{
			AttackingBoss = true;
			
			follow = false;
			
			offsetDistance = BossCamareaPos;
			
			bossZoffset = BossCamareaPos.z;
		}
	}
	
	public void AttackingBossOff(Vector3 playerCamareaPos)
	{
		if(AttackingBoss == true)
		{
			AttackingBoss = false;
			
			follow = true;
			
			// Replaces the whole offset, so the depth comes from the argument rather than from
			// startZoffset.
			offsetDistance = playerCamareaPos;
		}
	}
}
