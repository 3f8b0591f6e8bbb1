using UnityEngine;

/// <summary>
/// The result panel; its ad object is hidden when the player leaves the result.
/// </summary>
public class LevelWinFail : MonoBehaviour {

	public GameObject TapdaqAd;

	public void HideLevelWinFailTapdaq() {
		TapdaqAd.SetActive(false);
	}
}
