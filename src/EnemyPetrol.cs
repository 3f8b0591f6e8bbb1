using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EnemyPetrol : MonoBehaviour {


	public float turningStay;
	public float movementSpeed = 0.01f;

	public Transform[] points;
	int destPoint = 0;
	NavMeshAgent agent;
	AIController AiController;
	bool canTurn = true;
	/// <summary>
	/// Static, so every EnemyPetrol shares it. Once any instance sets it, special_Case does nothing
	/// for all of them.
	/// </summary>
	static bool is_reached_at_destination = false;
	bool EscortingEnemies;
	public bool CollideToPlayer;

	// Use this for initialization
	void Start () {

		AiController = gameObject.GetComponent<AIController> ();

		// The NavMeshAgent is looked up and enabled only after 2 seconds, so agent is null until
		// then.
		Invoke ("startPetrolling", 2);
		// A single point marks an escorting enemy, which skips the turn pause.
		EscortingEnemies =  points.Length == 1;
	}


	void startPetrolling(){
		
		agent = gameObject.GetComponent<NavMeshAgent> ();
		agent.enabled = true;
		GotoNextPoint ();
	}


	void GotoNextPoint() {
		// Returns if no points have been set up
		if (points.Length == 0)
			return;

		// Choose the next point in the array as the destination,
		// cycling to the start if necessary.
		destPoint = (destPoint + 1) % points.Length;
		agent.destination = points[destPoint].position;
	}


	// Update is called once per frame
	void Update () {
		if((points.Length > 0) ){
			// Once the agent has reached its point, turn waits and goes on to the next one.
			if (agent != null && canTurn && agent.remainingDistance < 0.5f)
				StartCoroutine (turn ());
		}
	} 

	IEnumerator turn (){
		if (EscortingEnemies) {
			canTurn = false;
			yield break;
		}
		
		// canTurn stays false for turningStay plus 1 second, then goes back to true.
		canTurn = false;

		yield return new WaitForSeconds (turningStay); 
		// slowing down then turn back and continue petrol
		GotoNextPoint ();
		// Half speed while turning back.
		AiController.Anim.SetFloat ("Translate", movementSpeed/2);
		yield return new WaitForSeconds (1); 
		canTurn = true;
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER)) {
			CollideToPlayer = true;
		}
	}

	IEnumerable RemainInSight(){
		while(true){
			CollideToPlayer= true;
			yield return new WaitForEndOfFrame ();
		}
	}

	void OnTriggerExit(Collider other){
		if (other.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER)) {
			CollideToPlayer = false;
		}
	}

    void special_Case()
    {
		if(!is_reached_at_destination)
		if (GameObject.FindGameObjectWithTag ("HintSerializer").GetComponent<HintsSerialActivation> ().Hints [GameObject.FindGameObjectWithTag ("HintSerializer").GetComponent<HintsSerialActivation> ().currentHintnumber].enemiesNeedtokilled == 100) {
			is_reached_at_destination = true;
			GameObject.FindGameObjectWithTag ("HintSerializer").GetComponent<HintsSerialActivation> ().Hints [GameObject.FindGameObjectWithTag ("HintSerializer").GetComponent<HintsSerialActivation> ().currentHintnumber].enemiesNeedtokilled = 0;
			 
		}

    }

}
