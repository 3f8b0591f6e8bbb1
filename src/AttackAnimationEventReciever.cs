/*
 * Holds the player's weapon object; Scenes sets it to the player's Weapon child.
 */
using UnityEngine;

public class AttackAnimationEventReciever : MonoBehaviour {

	public GameObject weapon;
}
