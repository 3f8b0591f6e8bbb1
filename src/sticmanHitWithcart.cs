/*
 * Damages the parent enemy when the player's golf cart enters this trigger while the game flags
 * the player as in the cart. The damage equals the cart's speed along this object's local forward
 * axis, made positive.
 */
using UnityEngine;

public class sticmanHitWithcart : MonoBehaviour {
	
	public CNAbstractController MovementJoystick;
	
	
	// Use this for initialization
	void Start () {
		MovementJoystick = FindObjectOfType<CNJoystick>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("PlayerGolfCart") && Constants.is_inCart) {
			// Looks the joystick up again in case Start found none or it has since been destroyed.
			if(!MovementJoystick)
			{
				MovementJoystick = FindObjectOfType<CNJoystick>();
			}
			GameObject enemyRootObj = gameObject.transform.parent.gameObject;
			enemyRootObj.GetComponent<Animator>().SetTrigger("cartHit");
			float myForce = MovementJoystick.GetAxis("Vertical");
			// Example: a cart moving at -4 along local z gives a hit of 4.
			float hits = transform.InverseTransformDirection(other.gameObject.rigidbody.velocity).z;
			if (hits < 0)
				hits = hits * (-1);
			enemyRootObj.GetComponent<HealthController>().getHitWithDamage(hits , 0 , true);
		}
	}
}
