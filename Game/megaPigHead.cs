using System;
using UnityEngine;

[Serializable]
public class megaPigHead : MonoBehaviour
{
	
	public GameObject player;
	public controllerScript playerController;
	
	public GameObject boss;
	public megaPig bossScript;

	/// <summary>
	/// The player and the body are looked up by tag, so one object tagged "Player" and one tagged
	/// "bossman" carrying megaPig must exist.
	/// </summary>
	public virtual void Awake()
	{
		
		// Make sure that you put the "bossman" tag on the main pig body
		
		// Make sure that the child is the head want to collide with other objectsputting
		// This makes it easy to call the parent and send it the different 
		// messages upon collision with obstacles
		
		player = GameObject.FindWithTag("Player");
		playerController = (controllerScript)player.GetComponent(typeof(controllerScript));
		
		boss = GameObject.FindWithTag("bossman");
		bossScript = (megaPig)boss.GetComponent(typeof(megaPig));
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		Debug.Log(collision.gameObject.tag);
		// Messages go to the body, which holds the state; HitWall there ignores repeats.
		if (collision.gameObject.tag == "wall") boss.gameObject.SendMessage("HitWall");
		// A dead pig no longer kills the player on contact.
		if (collision.gameObject.tag == "Player" && bossScript.IsAlive())
		{
			boss.gameObject.SendMessage("HitPlayer");
			playerController.playerAlive = false;
		}
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	public virtual void Main ()
	{
	}
	
}
