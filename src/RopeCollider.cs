using UnityEngine;

public class RopeCollider : MonoBehaviour {

	/// <summary>
	/// Turns obj to face the rope.
	/// </summary>
	public void lookAt(GameObject obj) {
		obj.transform.LookAt(transform);
	}
}
