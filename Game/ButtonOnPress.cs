using UnityEngine;

/// <summary>
/// An on-screen touch button of the player's: state is true while it is held.
/// </summary>
public class ButtonOnPress : MonoBehaviour {

	public bool state=false;

	void OnPress(bool pressed) {
		state = pressed;
	}

}//end class
