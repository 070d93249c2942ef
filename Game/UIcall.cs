using UnityEngine;

/// <summary>
/// The level's HUD texts, on the object tagged "UIcall": the player writes lives and gems, the
/// level-complete screen its title.
/// </summary>
public class UIcall : MonoBehaviour {

	public GUIText lifesText;
	public GUIText gemsText;
	public GUIText levelCompletedText;

	void writeLifes(string lifes) {
		lifesText.text = lifes;
	}

	void writeGems(string gems) {
		gemsText.text = gems;
	}

	void writeLevelCompleted(string title) {
		levelCompletedText.text = title;
	}

}//end class
