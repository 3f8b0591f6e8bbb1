using UnityEngine;

public class menuSoldier : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () {
		// Stays null if this GameObject has no Animator component.
		anim = gameObject.GetComponent<Animator>();
	}
}
