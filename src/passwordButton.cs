/*
 * Appends this button object's name to the password text when pressed, up to four characters.
 */
using UnityEngine;

public class passwordButton: MonoBehaviour {

	public TextMesh Password;
	string temppasswword;
	void Start() {
		
	}

	void Update() {
	
	}

	void OnNumberPressed() {
		if (Password.text.Length < 4)
				Password.text = Password.text + gameObject.name;
	}
}
