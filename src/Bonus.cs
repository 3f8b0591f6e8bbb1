using UnityEngine;

/// <summary>
/// A pick-up's worth; cash bonuses still in the scene are added at level complete.
/// </summary>
public class Bonus : MonoBehaviour {

	public enum BonusType { NONE, CASH, HEALTH, TIME }
	public int value;
}
