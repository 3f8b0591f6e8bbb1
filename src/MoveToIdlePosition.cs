using UnityEngine;

/// <summary>
/// Switched on for a bribed soldier: once its agent has reached the idle position it stands.
/// </summary>
public class MoveToIdlePosition : MonoBehaviour {

	void Update () {
		if (GetComponent<NavMeshAgent>().remainingDistance < 0.5f) {
			GetComponent<Animator>().SetFloat("Translate", 0);
			enabled = false;
		}
	}
}
