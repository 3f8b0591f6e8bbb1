using UnityEngine;

/// <summary>
/// Hides the result panel's ad object when the player leaves the result.
/// </summary>
public class LevelWinFail : MonoBehaviour {

	public GameObject TapdaqAd;

	public void HideLevelWinFailTapdaq() {
		TapdaqAd.SetActive(false);
	}
}
