using UnityEngine;

public class rotate_lid : MonoBehaviour {

	public GameObject pivot;
	public float angle;
	public float time;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Opens the lid by angle over time while the player is inside; leaving turns it back to zero.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
			LeanTween.rotateY (pivot, angle, time);
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
			LeanTween.rotateY (pivot, 0,time);
		}
	}
}
