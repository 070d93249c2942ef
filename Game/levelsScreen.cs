using UnityEngine;

/// <summary>
/// Level select screen, on its camera tagged "MainCamera". After a game over the continue panel shows.
/// </summary>
public class levelsScreen : MonoBehaviour {

	void Start() {
		// A game over saves 0 lives, so the continue panel is offered.
		if(PlayerPrefs.GetInt("lifes") <= 0)
			GameObject.FindWithTag("guiControls").SendMessage("ShowContinue");
	}

	/// <summary>
	/// Continue: lives back to 3, as a new game gives.
	/// </summary>
	public void MoreLifes() {
		PlayerPrefs.SetInt("lifes", 3);
	}

}//end class
