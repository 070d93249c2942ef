using UnityEngine;

public class splashDestroy : MonoBehaviour {

float timeDestroy;
public float destroyDelay=2;

	void Update () {
		
		timeDestroy+=Time.deltaTime;
		// Removes the splash destroyDelay seconds after it appears.
		if(timeDestroy>destroyDelay) Destroy(this.gameObject);
		
	}//end updae class

	

}//end class
