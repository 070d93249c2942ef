/*
 * Each click toggles a control panel. An active panel is hidden; an inactive one optionally
 * triggers OnMySelect on this object, then is shown and its animation played.
 */
using UnityEngine;

[System.Serializable] 
public class controlsImageOnOff : MonoBehaviour {
	
	public GameObject controlPannel; 
	public bool selectOnClickToggle;
	
	public void OnClick() {
		if (controlPannel.activeSelf == true) {	
			controlPannel.SetActive(false);		
		}
		
		else if (controlPannel.activeSelf == false) 
		{ 
			if (selectOnClickToggle == true){
			gameObject.SendMessage("OnMySelect");
			}
				
		controlPannel.SetActive(true);
		controlPannel.animation.Play();
		}
	}
}
