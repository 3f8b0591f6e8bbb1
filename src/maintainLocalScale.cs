/*
 * Forces the local scale to 2.4 on every axis each frame, overriding any other scaling.
 */
using UnityEngine;

public class maintainLocalScale : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	void Update () 
	{
		gameObject.transform.localScale = new Vector3 ( 2.4f, 2.4f, 2.4f );
	}
}
