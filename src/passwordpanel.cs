/*
 * Drives the keypad panel: OnBackPressed deletes the last character and BackFromPanel slides the
 * panel away and clears the entry. CheckPassword compares the entry with Constants.Password,
 * ignoring case. A match shows Correct, disables the computer room collider and every laser fence,
 * and slides the panel away after one second. It also advances the hint and completes the level
 * after two seconds. A miss shows Wrong for half a second, then pauses again.
 */
using UnityEngine;

public class passwordpanel: MonoBehaviour {

	public TextMesh Password;
	public TextMesh Correct;
	public TextMesh Wrong;
	public HintsSerialActivation currentHint;
	private AudioSource WrongPassword;
	private AudioSource CorrectPassword;
	public HudScript hud;

	void Start() {
		WrongPassword = GameObject.FindGameObjectWithTag ("WrongPassword").GetComponent<AudioSource> ();
		CorrectPassword = GameObject.FindGameObjectWithTag ("CorrectPassword").GetComponent<AudioSource> ();
	}
	
	void Update() {
	}

	void PauseGame() {
		Methods.pauseGame();
	}
	void ResumeGame() {
		Methods.resumeGame();

	}

	void OnBackPressed() {
		if (Password.text.Length > 0)
			Password.text = Password.text.Substring (0, Password.text.Length - 1);
	}

	void CheckPassword() {
		// The third argument makes the comparison ignore case, so a compare result of 0 means a
		// match.
		if (string.Compare (Password.text, Constants.Password, true) == 0) {
			Correct.gameObject.SetActive (true);
			CorrectPassword.Play();
			Invoke ("DisablePanel", 1.0f);
			GameObject.FindGameObjectWithTag ("ComputerRoom").GetComponent<BoxCollider> ().enabled = false;

			GameObject[] laserFences = GameObject.FindGameObjectsWithTag ("LaserFence");
			foreach(GameObject laser in laserFences) {
				laser.SetActive (false);
			}	
			ResumeGame();
			Invoke("LevelComplete",2.0f);
		
		} else {
			Wrong.gameObject.SetActive (true);
			WrongPassword.Play();
			ResumeGame();
			// DisableTexts hides Wrong and pauses the game again, leaving the panel open for
			// another try.
			Invoke ("DisableTexts", 0.5f);
		}
	}
	void LevelComplete()
	{
		hud.lvlComplete (true);
	}
	void DisableTexts() {

		Wrong.gameObject.SetActive (false);
	
		PauseGame ();

	}

	void DisablePanel() {
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion (1);
		Correct.gameObject.SetActive (false);
		ResumeGame ();
		// Advances the hint sequence only after a correct password.
		currentHint.currentHintnumber++;
	}

	void BackFromPanel() {
		ResumeGame ();
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion (1);
		// Clears the entry so the next opening of the panel starts empty.
		Password.text = string.Empty;
	}

}
