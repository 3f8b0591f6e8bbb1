// Stand-in for the on-screen joystick plug-in, written from the game's calls: the host's touch
// sets the stick, each axis from -1 to 1, and it reads 0 while the joystick is off.
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	protected float horizontal, vertical;

	public float GetAxis(string axisName) {
		if (!enabled || !gameObject.activeInHierarchy)
			return 0f;
		return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
	}
}

public class CNJoystick : CNAbstractController
{
	/// <summary>The host's touch: where the finger holds the stick; 0, 0 lets go.</summary>
	public void Touch(float x, float y) {
		horizontal = System.Math.Clamp(x, -1f, 1f);
		vertical = System.Math.Clamp(y, -1f, 1f);
	}

	public void Enable() { enabled = true; }

	/// <summary>Switches the stick off and lets go of it.</summary>
	public void Disable() {
		enabled = false;
		Touch(0f, 0f);
	}
}
