using UnityEngine;

public class captionfacecamera : MonoBehaviour {
	
	//variables
	private Transform mainCamera;
	
	
	public void Awake()
	{
		// Needs an object tagged MainCamera when this wakes.
		mainCamera = GameObject.FindWithTag("MainCamera").transform;
	}
	
    
	// Update is called once per frame
	public void Update () 
	{
		//point at camera
		transform.LookAt(mainCamera);
	}
}
