/*
 * Gives an enemy a hitscan shot: OnGunFired triggers the attack animation, then casts a 60-unit
 * ray along GunPos's forward axis and damages the first collider hit only if it has the player
 * tag.
 */
using System.Collections;
using UnityEngine;

public class EnemyGunFire : MonoBehaviour
{
    public GameObject Gun;
    public GameObject GunPos;
    public GameObject GunButton;
    public GameObject Muzzle;
    private AudioSource gunfiresound;
    private EnemyShooting enemy_shoot;
    void Start()
    {

    }


    void OnEnable()
    {

        // Takes the first EnemyShooting on this object or its children, and throws if there is
        // none.
        enemy_shoot = gameObject.GetComponentsInChildren<EnemyShooting>()[0];
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void OnGunFired(float damage)
    {
        gameObject.GetComponent<Animator>().SetTrigger("TriggerAttack2");

        RaycastHit hit;
        // Only the nearest hit counts, so anything between GunPos and the player blocks the shot.
        if (Physics.Raycast(GunPos.transform.position, GunPos.transform.forward, out hit, 60f))
        {
            Debug.DrawLine(GunPos.transform.position, hit.point);
            if (hit.collider.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
            {
                hit.collider.GetComponent<HealthController>().getHitWithDamage(damage, 1, false);
            }
        }


    }

    IEnumerator animatemuzzle()
    {
        Muzzle.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Muzzle.SetActive(false);
    }
}
