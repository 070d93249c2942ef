/*
 * Tells a boss that enters this trigger to make a decision, passing along this trigger's position.
 */
using UnityEngine;

public class decidejump : MonoBehaviour 
{
	
	public bool middle = false;
	
	// Use this for initialization
	public void Start () 
	{
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "bossman")
			other.gameObject.SendMessage("MakeDecision", transform.position);
	}
}
