using UnityEngine;

/// <summary>
/// The player's zones and action buttons: isCrawl and isSneak are set while the player is inside a
/// trigger tagged as a crawl or sneak zone, entering a crawl zone shows the crawl button, and each
/// button is shown again when its action ends a crawl or sneak.
/// </summary>
public class CheckCollide : MonoBehaviour {

	public bool isCrawl;
	public bool isSneak;
	public bool rightHandAnim;
	public static bool isNowCrawling;
	public GameObject HandJumpButton, ladder, RopeClimbButton, rope, ClimbOnObstacleButton, crawlButton;

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag(Constants.TAG_CRAWL_ZONE)) {
			isCrawl = true;
			crawlButton.SetActive(true);
		} else if (other.CompareTag(Constants.TAG_SNEAK_ZONE)) {
			isSneak = true;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.CompareTag(Constants.TAG_CRAWL_ZONE))
			isCrawl = false;
		else if (other.CompareTag(Constants.TAG_SNEAK_ZONE))
			isSneak = false;
	}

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
