using UnityEngine;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// Loads the gameplay scene for Constants.Selected_Level, as HudScript reloads it: riot mode
	/// straight to "hintMode", else "School escape" through the loading scene.
	/// </summary>
	public void loadGameplayScene() {
		if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT) {
			Application.LoadLevel("hintMode");
		} else {
			SwitchScreenScript.Target = "School escape";
			Application.LoadLevel("LoadingScene");
		}
	}
}
