using UnityEngine;

/// <summary>
/// The loading scene's script: it goes on to the Target scene.
/// </summary>
public class SwitchScreenScript : MonoBehaviour {

	public static string Target = "Menu";

	void Start () {
		Application.LoadLevel(Target);
	}
}
