using UnityEngine;

/// <summary>
/// A saved stock of plays; next and retry each spend one.
/// </summary>
public static class EnergyManager {

	public const int MaxEnergy = 5;

	public static bool HasEnoughEnergyToPlay() {
		return PlayerPrefs.GetInt("Energy", MaxEnergy) > 0;
	}

	public static void UseEnergy() {
		PlayerPrefs.SetInt("Energy", PlayerPrefs.GetInt("Energy", MaxEnergy) - 1);
	}
}
