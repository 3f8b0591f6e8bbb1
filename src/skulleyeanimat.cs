using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class skulleyeanimat: MonoBehaviour {

	public float waittime;
	public GameObject eye;
	private bool flag;
	
	void Start () {
		StartCoroutine (eyeAnimation ());
	}

	void Update () {
	
	}

	/// <summary>
	/// Toggles the eye each waittime seconds, starting visible.
	/// </summary>
	IEnumerator eyeAnimation() {
		while (true) {
			eye.SetActive (!flag);
			flag = !flag;
			yield return new WaitForSeconds (waittime);
				
		}
	}
}
