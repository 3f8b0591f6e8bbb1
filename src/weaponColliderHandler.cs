using UnityEngine;

public class weaponColliderHandler : MonoBehaviour {

	public GameObject[] weapons;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
 /// <summary>
 /// Every entry in weapons needs a Collider; a missing one throws and stops the loop.
 /// </summary>
 void enable_weapon_collider(){

		foreach(GameObject weapon in weapons ){
			
			weapon.GetComponent<Collider>().enabled = true;
		}
	
		
		
	}

	void disable_weapon_collider(){
		foreach(GameObject weapon in weapons ){
			
			weapon.GetComponent<Collider>().enabled = false;
		}
		
	}
}
