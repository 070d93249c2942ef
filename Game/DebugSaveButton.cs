/*
 * On mouse release, stores 20 as the saved levelReached value.
 */
using UnityEngine;

public class DebugSaveButton : MonoBehaviour {

void OnMouseUp(){
	
	PlayerPrefs.SetInt("levelReached",20);
	print("saved");
}

}//end class
