using UnityEngine;

/// <summary>
/// While enabled the object pulses up from its own scale: limit is how far it grows (0.1 is a
/// tenth) and intensity how many pulses a second.
/// </summary>
public class ScaleAnimation : MonoBehaviour {

	public float intensity = 1f;
	public float limit = 0.1f;
	Vector3 baseScale;
	float phase;

	void Awake () {
		baseScale = transform.localScale;
	}

	void Update () {
		phase += Time.deltaTime * intensity * Mathf.PI;
		transform.localScale = baseScale * (1 + limit * Mathf.Abs(Mathf.Sin(phase)));
	}

	void OnDisable () {
		transform.localScale = baseScale;
		phase = 0;
	}
}
