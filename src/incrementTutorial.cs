/*
 * Holds only a static flag, one value shared by every instance and every scene.
 */
using UnityEngine;

public class incrementTutorial : MonoBehaviour {

	public static bool ReadySneakOut;
}
