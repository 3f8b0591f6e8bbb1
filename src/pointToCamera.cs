/*
 * Resets the world rotation to identity every frame, so the object keeps a fixed orientation
 * whatever its parent does.
 */
using UnityEngine;

public class pointToCamera: MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		transform.rotation = Quaternion.Euler (Vector3.zero) ;
	}
}
