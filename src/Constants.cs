/// <summary>
/// Tag names, the chosen mode and level, and the flags and counters that the scripts share
/// across a level and between scenes.
/// </summary>
public static class Constants {

	public const string TANK3D_TAG_PLAYER = "Player";
	public const string TANK3D_TAG_ENEMY = "Enemy";
	public const string TANK3D_TAG_File = "File";
	public const string TANK3D_TAG_ESCAPE_CHECKPOINT = "EscapeCheckpoint";
	public const string TAG_PLAYER_POSITION = "PlayerPosition";
	public const string TAG_CRAWL_ZONE = "CrawlZone";
	public const string TAG_SNEAK_ZONE = "SneakZone";

	public enum GAME_MODE { ESCAPE, RIOT, SURVIVAL }
	public static GAME_MODE SelectedGameMode = GAME_MODE.ESCAPE;
	public static int Selected_Level = 1;

	/// <summary>
	/// The code the password panel takes.
	/// </summary>
	public static string Password = "2580";

	public static bool IsGamePause;
	public static bool isPlayPressed;
	public static bool BeginPressed;
	public static bool isGameOver;
	public static bool shouldRotateCamera;
	public static bool is_player_revive;
	public static bool retryWithPromoTank;
	public static bool hasPlayedWithPromo;
	public static int cashcollected;
	public static int lastSurvKilled;
	public static int StarsEarned = 3;
	/// <summary>
	/// The XP level when the level started; 0 until it is set.
	/// </summary>
	public static int level;

	public static bool AttackEnabled = true;
	public static bool PushButtonPressed;
	public static bool PullButtonPressed;
	public static bool KeyEquipped;
	public static bool CardEquiped;
	public static bool InDoorCollider;
	public static bool firsttimedoorunlocked;
	public static int FileCutRemains = 1;
	public static int tutorialIncremental;
	public static bool is_inCart;
	public static bool is_cart_touched_escape;
	public static bool movinfForcart;

	public class WeaponInfo {
		public int id;
	}
	public static WeaponInfo discountedWeaponInfo;
}
