/*
 * Moves the player through a tunnel. On trigger entry it shows a fade object, plays a tagged fade
 * sound and shifts the player's parent by a fixed offset. It then restores the player's local
 * position and navigation after a short delay.
 */
using UnityEngine;
using System.Collections;

public class tunnelpassgae : MonoBehaviour {
	public Vector3 end_position_offset;
	public GameObject fadeIn;

	private AudioSource fadeInSound;
	private Vector3 playerLocalPosition;
	// Use this for initialization
	void Start () {
		fadeInSound = GameObject.FindGameObjectWithTag ("FadeSound").GetComponent<AudioSource> ();


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
		{
					
			playerLocalPosition = other.gameObject.transform.localPosition;
			fadeIn.SetActive(true);
			// The agent stays disabled across the parent shift until EnableNavMesh turns it back
			// on 0.3 s later.
			other.gameObject.GetComponent<NavMeshAgent>().enabled = false;
			fadeInSound.Play();
			// Hides the fade about 11 seconds after entry: 1 s until tempfunction, then 10 s more.
			Invoke ("tempfunction" ,1);
				other.gameObject.transform.parent.transform.position += end_position_offset;
		

			StartCoroutine(EnableNavMesh(other));



		}


	}
	IEnumerator EnableNavMesh(Collider player){
		yield return new WaitForSeconds(0.3f);
		// Restores the local position saved on entry, so the player keeps the same offset under
		// the moved parent.
		player.gameObject.transform.localPosition = playerLocalPosition;
		player.gameObject.GetComponent<NavMeshAgent>().enabled = true;
	}
	void tempfunction()
	{

		Invoke ("ResetFade", 10f);
		
	}

	void ResetFade()
	{
		
		fadeIn.SetActive (false);
		Color objColor = Color.black;
		objColor.a = 255f;
		fadeIn.GetComponent<tk2dSprite> ().color = objColor;
		
	}//tempresetFade

}
