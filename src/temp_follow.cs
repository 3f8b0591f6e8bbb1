using UnityEngine;

public class temp_follow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void LateUpdate () {
		// Moves the parent to follow this child after the frame's movement; exact only for an
		// unrotated, unscaled parent.
		transform.parent.position = transform.position - transform.localPosition;
	}
}
