using UnityEngine;

/// <summary>
/// The player's zones and action buttons: isCrawl and isSneak are set while the player is inside a
/// crawl or sneak zone, and each button is shown again when its action ends a crawl or sneak.
/// </summary>
public class CheckCollide : MonoBehaviour {

	public bool isCrawl;
	public bool isSneak;
	public bool rightHandAnim;
	public static bool isNowCrawling;
	public GameObject HandJumpButton, ladder, RopeClimbButton, rope, ClimbOnObstacleButton, crawlButton;

	public void setActiveTrue(GameObject button) {
		button.SetActive(true);
	}

	/// <summary>
	/// Puts the player at the rope, the object tagged "ladderCollider".
	/// </summary>
	public void setRopePosition() {
		transform.position = GameObject.FindGameObjectWithTag("ladderCollider").transform.position;
	}
}
