/*
 * Reveals Message as typewriter text with the joystick turned off, after StartConversation waits
 * one second and slides the panel to position 0. ResumeGame frees the locked door's rigidbody,
 * slides the panel to position 1 and tweens the player to local x 140 over two seconds. When that
 * tween completes, enablePlayerMovement gives back both the controller and the joystick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class conversationscript: MonoBehaviour {
	public TextMesh textmesh;
	public shoutScript obj;
	public string Message;
	public GameObject Joystick;
	private GameObject player;

	void Start() {
		// player must be found here before ResumeGame or enablePlayerMovement use it.
		player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
	}

	public IEnumerator AnimateConversation() {
		Joystick.GetComponent<CNJoystick> ().enabled = false;
		Joystick.GetComponent<CNJoystick>().Disable();
		if (Message.Length > 0) {
			int i = 1;
			// Spreads the reveal over five seconds in total: a 10-character message gets 0.5 s per
			// character, then one more 0.5 s pause after the last one.
			float deltaForText = 5.0f / Message.Length;
			while (i <= Message.Length) {
				textmesh.text = Message.Substring (0, i++);
				yield return new WaitForSeconds (deltaForText);
			}
			yield return new WaitForSeconds (deltaForText);
		} else {
			// An empty message clears the text, but the joystick stays disabled.
			textmesh.text = string.Empty;
		}
	}

	public IEnumerator StartConversation() {
		yield return new WaitForSeconds (1.0f); 
		gameObject.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (0);
		StartCoroutine (AnimateConversation ());
	}

	void ResumeGame() {
		GameObject LockedDoor = GameObject.FindGameObjectWithTag ("LockedDoor");
		LockedDoor.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		gameObject.GetComponent<AnimateTweenUsingPositionArray> ().MoveToPostion (1);
		LeanTween.moveLocalX (player, 140.0f, 2.0f).setOnComplete (enablePlayerMovement);

		// The controller stays off while the tween moves the player, and Translate drives the walk
		// animation until enablePlayerMovement runs.
		player.GetComponentInChildren<Controller3DExample> ().enabled = false;
		player.GetComponentInChildren<Animator>().SetFloat("Translate", 3.0f);
	}

	public void enablePlayerMovement() {
		player.GetComponentInChildren<Controller3DExample> ().enabled = true;
		Joystick.GetComponent<CNJoystick> ().enabled = true;
		Joystick.GetComponent<CNJoystick>().Enable();
	}

	void Update () {
		
	}
}
