using UnityEngine;

/// <summary>
/// To be attached to the lock on doors.
/// </summary>
public class KeyAndLockPick : MonoBehaviour {

    public bool is_PlayerCollide;



    public KeyAndLockPick() {
    }

    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    private void OnTriggerStay (Collider col) {
        // Runs each physics step while inside, so equipping the key at the lock still sets both
        // flags; the flag check limits this to once per stay.
        if(Constants.KeyEquipped &&!is_PlayerCollide && col.gameObject.tag == Constants.TANK3D_TAG_PLAYER){
            is_PlayerCollide =true;
            Constants.InDoorCollider = true;
       }
    }

    /// <summary>
    /// When player GameObject exits the colliders. The is_PlayerCollide flag and the door collider state are reset once the player has left the collider.
    /// </summary>
    /// <param name="col">Col. Player game Object</param>
    private void OnTriggerExit (Collider col) {
        // Clears without checking KeyEquipped, so the flags never outlive the player's stay.
        if (col.gameObject.tag == Constants.TANK3D_TAG_PLAYER){
            is_PlayerCollide = false;
            Constants.InDoorCollider = false;
        }
    }
}
