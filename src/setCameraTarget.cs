using UnityEngine;

public class setCameraTarget : MonoBehaviour {

	public GameObject camera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called from outside to switch this camera on.
	/// </summary>
	public void enableCamera()
	{
		camera.SetActive (true);
	}
}
