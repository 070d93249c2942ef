/*
 * Scrolls the waterTop texture diagonally, its offset growing by scrollSpeed per second.
 */
using UnityEngine;

public class water : MonoBehaviour {

public float scrollSpeed = 1.0f;

public Material waterTop;

void LateUpdate(){

	var offset = Time.time * scrollSpeed;
	waterTop.mainTextureOffset = new Vector2 (-offset,offset);


}


}//end class
