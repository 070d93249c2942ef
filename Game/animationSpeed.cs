/*
 * Sets the playback speed of one named animation clip when the object starts.
 */
using UnityEngine;

[System.Serializable] 
public class animationspeed : MonoBehaviour {
	
	public string animationName;
	public float speed = 1;
	
	public void Start () {
	animation[animationName].speed = speed;
	}
}
