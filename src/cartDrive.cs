using UnityEngine;

/// <summary>
/// The cart's drive point; its nav mesh obstacles are switched on when the player heads for it.
/// </summary>
public class cartDrive : MonoBehaviour {

	public GameObject[] navMash_obst;
}
