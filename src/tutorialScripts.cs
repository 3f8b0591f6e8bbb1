using UnityEngine;

public class tutorialScripts : MonoBehaviour {

	public static bool jumpCrossed;

	/// <summary>
	/// Saves the jump tutorial as done.
	/// </summary>
	public void JumpTutorialEnd() {
		PreferenceManager.SetJumpTutorial();
	}
}
