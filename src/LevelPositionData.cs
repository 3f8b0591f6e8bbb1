/*
 * Stores per-position settings as public fields with no methods, so every value is set in the
 * Unity Inspector or by other code.
 */
using UnityEngine;

public class LevelPositionData : MonoBehaviour
{
    #region public
    /// <summary>
    /// Range only limits the Inspector slider to 0 through 5; code can still assign values outside
    /// it.
    /// </summary>
    [Range(0, 5)]
    public int prefabID;
    public float raycastsightdistance;
    public float health = 10;
    public float damage = 5;
    /// <summary>
    /// Unless set, this holds STANDING, the enum's first member.
    /// </summary>
    public PositionType type;
    public int dropValue;
    public Bonus.BonusType dropType = Bonus.BonusType.NONE;
    public float runThreshold;
    public bool have_key;
    public bool have_gun;

    public int aiID = -1;

    public bool dropUniform;

    public bool have_card;

    public bool hasAlertAI;

    public bool canReportToGuards;

    public int[] guardsIDs;

    public Transform targetCellposition;


    public float ActivateAfter;

    public bool is_need_to_chase;

    public bool has_card_in_hand;

    public bool has_key_in_hand;

    public enum PositionType { STANDING, STANDINGANGRY }
    #endregion
}
