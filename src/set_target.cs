using UnityEngine;
using System.Collections;

public class set_target : MonoBehaviour 
{
	GameObject target;
	// Use this for initialization
	IEnumerator Start () 
	{
		yield return new WaitForSeconds (2.0f);
		target = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
		StartCoroutine (follow_target());

	}

	// Update is called once per frame
	void Update () {
	}
	IEnumerator follow_target()
	{
		while (true) {
			gameObject.SendMessage ("SetTarget", target.transform);
			yield return new WaitForSeconds (1.0f);
		}
	}
}
