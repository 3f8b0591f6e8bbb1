using UnityEngine;

/// <summary>
/// An enemy's state. The HUD sets hudOverride and clears isAlert once the player has lost.
/// </summary>
public class AIController : MonoBehaviour {

	public Animator Anim;
	public bool hudOverride;
	public bool isAlert;

	void Awake () {
		if (!Anim)
			Anim = GetComponent<Animator>();
	}

	/// <summary>
	/// Ends the gun attack that EnemyGunFire triggers.
	/// </summary>
	public void OnAttackEnd() {
		Anim.ResetTrigger("TriggerAttack2");
	}
}
