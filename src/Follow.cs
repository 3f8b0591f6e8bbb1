using UnityEngine;

/// <summary>
/// The player's camera-follow object; the controller enables it while the player walks.
/// </summary>
public class Follow : MonoBehaviour {

	public enum ObjecState { ENABLED, DISABLED }
	public ObjecState State;
}
