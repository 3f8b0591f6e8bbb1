using UnityEngine;

public class follow_new : MonoBehaviour {

	public Transform target;
	public int local_var_test;
	public static Vector3 old_rot;
	public float distance = 10.0f;
	public float height = 3.0f;
	public float heightDamping = 2.0f ;
	public float rotationDamping = 3.0f;

	void Start()
	{
		local_var_test = 0;
	}

	/// <summary>
	/// Runs in LateUpdate so the camera reads the target after it has moved this frame.
	/// </summary>
	void LateUpdate () {
		// Early out if we don't have a target

		if (!target)
			return;

		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		Vector3 originalpos = target.position;
		// Places the camera distance units behind the target along the damped yaw, for example 10
		// units back.
		originalpos -= currentRotation * Vector3.forward * distance;
		Vector3 pos = originalpos;
		pos.y =  currentHeight;

		// Time.time grows past 1 after the first second, and Lerp clamps t to 1, so from then on
		// the camera snaps to pos each frame.
		transform.position =  Vector3.Lerp(transform.position, pos, Time.time);

		// Always look at the target
		transform.LookAt (target);
	}
}
