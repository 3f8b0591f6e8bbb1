using UnityEngine;

/// <summary>
/// Health of the player or of an enemy. A hit on the player is reported to the HUD, which ends the
/// level once health reaches 0; an enemy whose health reaches 0 dies once, is counted and stops where
/// it fell. Health does not go below 0.
/// </summary>
public class HealthController : MonoBehaviour {

	public float health = 100;
	public float TotalHealth = 100;

	public void getHitWithDamage(float damage, int type, bool flag) {
		if (health <= 0)
			return;
		health -= damage;
		if (health < 0)
			health = 0;
		if (CompareTag(Constants.TANK3D_TAG_PLAYER)) {
			FindObjectOfType<HudScript>().onPlayerHit(health, TotalHealth);
		} else if (health <= 0) {
			Constants.lastSurvKilled++;
			AIController ai = GetComponent<AIController>();
			ai.enabled = false;
			ai.Anim.SetTrigger("Die");
			EnemyPetrol patrol = GetComponent<EnemyPetrol>();
			if (patrol) {
				patrol.CancelInvoke();
				patrol.enabled = false;
			}
			GetComponent<NavMeshAgent>().enabled = false;
		}
	}
}
