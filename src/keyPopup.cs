/*
 * When the player enters the trigger on the level equal to msgLevel, the icon starts pulsing. This
 * needs the message to be hidden and no door unlocked yet. The key icon pulses, and the message
 * and hand animation appear, then all are hidden again after five seconds.
 */
using UnityEngine;

public class keyPopup : MonoBehaviour {

	public TextMesh keymsg;
	public GameObject keyicon;
	public bool Destroyable;
	public int msgLevel;
	public string msg;
	public GameObject HandAnim;
	bool firsttime = true;
	// Use this for initialization
	void Start () {
		keymsg.text = msg;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider collision) {
		// The activeSelf check keeps a second entry from restarting the tween and timer while the
		// message is showing.
		if ((collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER)) && (Constants.Selected_Level == msgLevel) && (!keymsg.gameObject.activeSelf) && (!Constants.firsttimedoorunlocked)){

			iTween.ScaleTo( keyicon, iTween.Hash( "scale", new Vector3( 0.6f, 0.6f, 0.6f ), "time", 0.3f, "islocal", true, "isloop", true, "looptype", iTween.LoopType.pingPong ) );
			keymsg.gameObject.SetActive (true);
			HandAnim.SetActive(true);
			Invoke ("HideKeyAndGernadeMsg",5);
		}
	}

	void HideKeyAndGernadeMsg() {
		// The looping ping-pong scale would run forever unless stopped here.
		iTween.Stop( keyicon ); 
		HandAnim.SetActive(false);
		keymsg.gameObject.SetActive (false);
	}


}
