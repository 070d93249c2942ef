/*
 * Activates a checkpoint when the player enters its trigger. The first activation plays a sound
 * and shows the flag texture and animation, and every entry queues the wind animation.
 */
using UnityEngine;

public class checkpoint : MonoBehaviour 
{
	public GameObject player;
	public controllerScript playerController;
	
	public Texture2D texture;
	public Material flag;
	
	public AudioClip continueAudio;
	
	public void Awake()
	{
		player = GameObject.FindWithTag("Player");
		playerController = player.GetComponent<controllerScript>();
		
		flag.mainTexture = null;
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			// The flag lives on the player, so while it is true no checkpoint repeats this
			// activation.
			if(playerController.checkpointHit == false)
			{
				if(audio.isPlaying == false)
				{
					audio.clip = continueAudio;
					
					audio.Play();
				}
				
				flag.mainTexture = texture;
				
				playerController.checkpointHit = true;
				
				animation.CrossFade("activated");
			}
			
			animation.PlayQueued("wind");
		}
	}
}
