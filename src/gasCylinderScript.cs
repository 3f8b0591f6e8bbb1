/*
 * UseCylinder hides the cylinder sprite, shows the countdown panel, starts StartTimer and drops a
 * GasCylinder copy 0.2 units above the player. StartTimer shows and ticks once per second down to
 * 0. It then damages every enemy, hides the panel and the dropped cylinder, and deactivates this
 * object. ShowLaserFences makes the renderers of laser fences within 10 units of the player
 * visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gasCylinderScript: MonoBehaviour {

	public GameObject CylinderSprite, timePanel, GasCylinder;
	private GameObject droppedCylinder;
	public GameObject Player;
	public AudioClip ClockTick;
	public TextMesh Remtime;
	/// <summary>
	/// Counted down in place and never reset, so the countdown runs only once per value set here.
	/// </summary>
	public int Timer = 10;
	void Start() {
	
	}

	void Update() {
	
	}

	void UseCylinder() {
		CylinderSprite.SetActive(false);
		timePanel.SetActive (true);
		StartCoroutine (StartTimer ());
		droppedCylinder = (GameObject)Instantiate (GasCylinder, new Vector3(Player.transform.position.x, Player.transform.position.y + 0.2f, Player.transform.position.z ), Quaternion.identity);	
	}

	public IEnumerator StartTimer() {
		// With Timer = 10 the panel shows 10 through 0, eleven ticks, so the countdown lasts about
		// 11 seconds.
		while (Timer >= 0) {
			Remtime.text = Timer.ToString();
			Timer--;
			playSound (ClockTick);
			yield return new WaitForSeconds (1f);
		}
		KillAllEnimies ();
		timePanel.SetActive (false);
		// droppedCylinder is set only in UseCylinder, so the timer must be started from there.
		droppedCylinder.SetActive (false);
		gameObject.SetActive (false);
	}

	void playSound(AudioClip sound) {
		gameObject.GetComponent<AudioSource> ().PlayOneShot(sound);
	}

	void ShowLaserFences()
	{
		GameObject[] allLaserFences = GameObject.FindGameObjectsWithTag ("LaserFence");

		foreach(GameObject laserFence in allLaserFences) {
			if (Vector3.Distance (Player.transform.position, laserFence.transform.position) < 10.0f) {
				laserFence.GetComponent<MeshRenderer> ().enabled = true;
			}
		}
	}

	void KillAllEnimies()
	{
		GameObject[] allEnemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);

		foreach (GameObject enemy in allEnemies) {
			// Deals 100 damage to each enemy found at the moment the countdown ends.
			enemy.GetComponent<HealthController> ().getHitWithDamage (100.0f, 1, true);
		}
	}
}
