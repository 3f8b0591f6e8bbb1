/*
 * Blinks the eye by toggling it every waittime seconds forever; the first step shows it, since
 * eyeShown starts false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class skulleyeanimat: MonoBehaviour {

	public float waittime;
	public GameObject eye;
	private bool eyeShown;
	
	void Start () {
		StartCoroutine (eyeAnimation ());
	}

	void Update () {
	
	}

	IEnumerator eyeAnimation() {
		while (true) {
			eye.SetActive (!eyeShown);
			eyeShown = !eyeShown;
			yield return new WaitForSeconds (waittime);
				
		}
	}
}
