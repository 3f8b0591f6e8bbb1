/*
 * One second after start, enables this object's collider only if the selected level equals level.
 */
using UnityEngine;

public class lavaActivatn : MonoBehaviour {

	public int level;

	void Start () {
		Invoke ("active_lava",1.0f);
	}

	void Update () {
	}
	void active_lava() {
		if (Constants.Selected_Level == level) {
			gameObject.GetComponent<Collider> ().enabled = true;

		}
	}
}
