/*
 * Declares no members; Scenes adds one to the Gun child of each enemy.
 */
using UnityEngine;

public class EnemyShooting : MonoBehaviour {
}
