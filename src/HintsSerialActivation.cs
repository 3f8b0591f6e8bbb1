using UnityEngine;

/// <summary>
/// The level's hints in order; currentHintnumber is the one in play.
/// </summary>
public class HintsSerialActivation : MonoBehaviour {

	[System.Serializable]
	public class Hint {
		public int enemiesNeedtokilled;
	}

	public Hint[] Hints;
	public int currentHintnumber;
}
