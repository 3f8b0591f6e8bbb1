using UnityEngine;

/// <summary>
/// Switched on for the selfie: keeps the player facing the object tagged "selfieDirection".
/// </summary>
public class LookAtStickMAn : MonoBehaviour {

	void Update () {
		GameObject selfieDirection = GameObject.FindGameObjectWithTag("selfieDirection");
		if (selfieDirection)
			transform.LookAt(selfieDirection.transform);
	}
}
