using UnityEngine;

/// <summary>
/// The trigger in front of the player: EnemyInKillRange is the enemy inside it, null once it
/// leaves or is killed.
/// </summary>
public class KillEnemyRange : MonoBehaviour {

	public const int STRANGLED = 6;
	public GameObject EnemyInKillRange;

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag(Constants.TANK3D_TAG_ENEMY))
			EnemyInKillRange = other.gameObject;
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject == EnemyInKillRange)
			EnemyInKillRange = null;
	}

	public void KillEnemy(int type) {
		HealthController enemyHealth = EnemyInKillRange.GetComponent<HealthController>();
		enemyHealth.getHitWithDamage(enemyHealth.health, type, true);
		EnemyInKillRange = null;
	}
}
