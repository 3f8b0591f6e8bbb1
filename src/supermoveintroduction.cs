/*
 * Only when the stored escape level and the selected level are both 3, Start shows the super-move
 * tutorial objects, disables joystick and attack input, and records the tutorial in preferences.
 */
using UnityEngine;

public class supermoveintroduction : MonoBehaviour {

	public CNJoystick joystick;
	public GameObject supermoveEnemies;
	public Collider AttackButton;
	public GameObject SuperMoveButton;
	public GameObject HandAnim;

	// Use this for initialization
	void Start () {

		if (PreferenceManager.getEscapeLevel () == 3 && Constants.Selected_Level == 3)
		{
			HandAnim.SetActive(true);
			SuperMoveButton.SetActive(true);
			supermoveEnemies.SetActive(true);
			joystick.enabled = false;
			AttackButton.enabled = false;
			PreferenceManager.SetSuperMoveTutorial ();
		}


	}

	// Update is called once per frame
	void Update () {


	
	}
}
