using UnityEngine;

/// <summary>
/// Saved progress, kept through PlayerPrefs so that it outlives a run.
/// </summary>
public static class PreferenceManager {

	public static int getEscapeLevel() {
		return PlayerPrefs.GetInt("EscapeLevel", 1);
	}

	public static void setEscapeLevel(int level) {
		PlayerPrefs.SetInt("EscapeLevel", level);
	}

	public static int getRiotLevel() {
		return PlayerPrefs.GetInt("RiotLevel", 1);
	}

	public static void setRiotLevel(int level) {
		PlayerPrefs.SetInt("RiotLevel", level);
	}

	/// <summary>
	/// Each level has three star slots, each 0 or 1; stars earned fill slots 1 up to stars, and a
	/// slot once filled stays filled.
	/// </summary>
	public static void setLevelStars(int level, int stars) {
		for (int slot = 1; slot <= stars && slot <= 3; slot++)
			PlayerPrefs.SetInt("Stars" + level + "_" + slot, 1);
	}

	public static int getLevelStars(int level, int slot) {
		return PlayerPrefs.GetInt("Stars" + level + "_" + slot, 0);
	}

	public static int getPlayerCash() {
		return PlayerPrefs.GetInt("PlayerCash", 0);
	}

	public static void setPlayerCash(int cash) {
		PlayerPrefs.SetInt("PlayerCash", cash);
	}

	public static int getSurvLast() {
		return PlayerPrefs.GetInt("SurvLast", 0);
	}

	public static void setSurvLast(int kills) {
		PlayerPrefs.SetInt("SurvLast", kills);
	}

	public static int getSurvivalMax() {
		return PlayerPrefs.GetInt("SurvivalMax", 0);
	}

	public static void setSurvivalMax(int kills) {
		PlayerPrefs.SetInt("SurvivalMax", kills);
	}

	/// <summary>
	/// Tutorial flags are 1 once that tutorial is done.
	/// </summary>
	public static int getMovementtutorial() {
		return PlayerPrefs.GetInt("MovementTutorial", 0);
	}

	public static int getJumpTutorial() {
		return PlayerPrefs.GetInt("JumpTutorial", 0);
	}

	public static void SetJumpTutorial() {
		PlayerPrefs.SetInt("JumpTutorial", 1);
	}

	public static int getSneakTutorial() {
		return PlayerPrefs.GetInt("SneakTutorial", 0);
	}

	public static int getSuperMoveTutorial() {
		return PlayerPrefs.GetInt("SuperMoveTutorial", 0);
	}

	public static void SetSuperMoveTutorial() {
		PlayerPrefs.SetInt("SuperMoveTutorial", 1);
	}

	public static int getXP_LEVEL() {
		return PlayerPrefs.GetInt("XP_LEVEL", 1);
	}

	public static int getItemEquipped() {
		return PlayerPrefs.GetInt("ItemEquipped", 1);
	}

	public static bool HasRatedUs {
		get { return PlayerPrefs.GetInt("HasRatedUs", 0) == 1; }
		set { PlayerPrefs.SetInt("HasRatedUs", value ? 1 : 0); }
	}
}
