/*
 * Pulses the shout sprite from start. OnShoutPressed checks that cash covers BribeMoney, then
 * hides this button. The first enemy-tagged soldier stops patrolling and AI and is sent idle to
 * Position, and the cost is deducted. Without enough cash, BribeText shows for two seconds.
 */
using UnityEngine;

public class shoutScript: MonoBehaviour {

	public Transform Position;
	public GameObject BribedSoldier;
	public GameObject ShoutSprite;
	public GameObject BribeText;
	public int BribeMoney = 50;

	// Use this for initialization
	void Start () {
		iTween.ScaleTo( ShoutSprite, iTween.Hash( "scale", new Vector3( 1.1f, 1.1f, 1.1f ), "time", 0.5f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong ) );

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnShoutPressed() {
		if (PreferenceManager.getPlayerCash() >= BribeMoney) {

			// Deactivating this object does not stop the rest of this method from running.
			gameObject.SetActive (false);

			// Takes whichever single enemy-tagged object the search returns first.
			BribedSoldier = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_ENEMY);
			if (BribedSoldier != null) {
				BribedSoldier.GetComponent<EnemyPetrol> ().enabled = false;
				BribedSoldier.GetComponent<MoveToIdlePosition> ().enabled = true;
				BribedSoldier.GetComponent<NavMeshAgent> ().destination = Position.position;
				BribedSoldier.GetComponent<AIController> ().enabled = false;
				BribedSoldier.GetComponent<Animator> ().SetFloat ("Translate", 0.01f);
			}
			// The cost is deducted even when no soldier was found.
			PreferenceManager.setPlayerCash( PreferenceManager.getPlayerCash() - BribeMoney );
		} else {
			BribeText.SetActive (true);
			Invoke ("DisableText", 2);
		}
	}

	public void DisableText() {
		BribeText.SetActive (false);
	}
}
