/*
 * Each frame measures the distance to the tagged player and, while it exceeds 5 units, tweens the
 * door to local y 1 over one second.
 */
using UnityEngine;

public class doorslidingscript: MonoBehaviour {

	public GameObject target;
	private float DistanceFromPlayer;

	void Start() {
		target = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		DistanceFromPlayer = Vector3.Distance( transform.position, target.transform.position );
	}

	void Update() {
		DistanceFromPlayer = Vector3.Distance( transform.position, target.transform.position );
		if (DistanceFromPlayer > 5.0f) {
			// A new tween is started on every frame that the player stays beyond 5 units.
			LeanTween.moveLocalY( gameObject, 1.0f, 1.0f );
		}
	}

}
