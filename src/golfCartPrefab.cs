using UnityEngine;

public class golfCartPrefab : MonoBehaviour {

	public GameObject GolfCart;
	public GameObject camera, DrivePoint, EnemyColRef;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void enableCamera()
	{
		camera.SetActive (true);
	}

	/// <summary>
	/// Turns on the drive point's nav mesh obstacles, sends player to DrivePoint, and enables the
	/// enemy and drive point colliders so the cart run can start.
	/// </summary>
	public void movePlayer(GameObject player)
	{
		GameObject[] navMashObs = GameObject.FindGameObjectWithTag ("drivePt").GetComponent<cartDrive>().navMash_obst;
		for (int i = 0; i < navMashObs.Length; i++) {
			navMashObs [i].SetActive (true);
		}
		player.GetComponent<NavMeshAgent> ().destination = DrivePoint.transform.position;
		Animator anim = player.GetComponent<Animator> ();
		anim.SetBool ("PlayerFollowing", true);
		// Global flag read elsewhere to mark that a character is heading for the cart.
		Constants.movinfForcart = true;
		Collider[] collider = EnemyColRef.gameObject.GetComponents<Collider>();
		for (int i = 0; i < collider.Length; i++) {
			collider [i].enabled = true;
		}

		DrivePoint.GetComponent<Collider>().enabled = true;
	}
}
