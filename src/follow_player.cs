/*
 * Steers a NavMeshAgent toward a target each frame and switches the walking animation off once the
 * remaining distance is under 1 unit.
 */
using System.Collections;
using UnityEngine;

public class follow_player : MonoBehaviour {
	
	public NavMeshAgent agent;
	public bool is_follow_player;

	private Animator animator;
	private Transform target;

	IEnumerator Start () 
	{
		// The agent is enabled only after the first frame has finished.
		yield return new WaitForEndOfFrame ();
		agent.enabled = true;
		if (is_follow_player) 
		{
			// Without is_follow_player, target stays null until SetTarget supplies one, and Update
			// does nothing until then.
			target = GameObject.FindGameObjectWithTag ("MoPubManager").transform;
		}
		animator = GetComponent<Animator> ();
	}
	
	/// <summary>
	/// set_target sends the player's transform here every second.
	/// </summary>
	void SetTarget(Transform newTarget)
	{
		target = newTarget;
	}

	// Update is called once per frame
	void Update () 
	{

		if (target != null) 
		{
			agent.destination = target.position;
			// The destination is reset every frame, so the agent keeps chasing a moving target.
			if (agent.remainingDistance < 1f) 
			{
				animator.SetBool ("is_walking", false);

			} 
			else 
			{
				animator.SetBool ("is_walking", true);

			}
		}

	}
}
