/*
 * When a File-tagged object hits this piece, a fire effect spawns at the first contact point. The
 * cut sound plays and the remaining cut count drops by one, once per cut. If a hinge joint is
 * still attached, it is removed and the file is hidden two seconds later.
 */
using UnityEngine;
using System.Collections;

public class level1doorcut : MonoBehaviour {

	private GameObject Effect;
	private AudioSource FileCutSound;
	bool is_sound_played;

	// Use this for initialization
	void Start () {
		Effect = (GameObject)Resources.Load ("particleEffects/Fire_01", typeof(GameObject));
		FileCutSound = GameObject.FindGameObjectWithTag ("FileCutSound").GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision col) {
		if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File) {
			GameObject Debris = (GameObject)Instantiate(Effect);
			Debris.transform.position = col.contacts[0].point;
			// is_sound_played stays true until unFreezeAllConstrains resets it, so repeated
			// contacts in that window play the sound and decrement the count only once.
			if(!is_sound_played){
				FileCutSound.Play ();
				is_sound_played = true;
				Constants.FileCutRemains = Constants.FileCutRemains - 1;
			}
			// Only the hit that removes the hinge starts the coroutine, so later hits spawn
			// effects but no second reset.
			if (gameObject.GetComponent<HingeJoint>()) {
				Destroy (gameObject.GetComponent<HingeJoint> ());
				StartCoroutine (unFreezeAllConstrains (col.gameObject));
			}
		}
	}

	IEnumerator unFreezeAllConstrains (GameObject File) {
		yield return new WaitForSeconds (2.0f);
		File.SetActive (false);
		is_sound_played = false;
	}
}
