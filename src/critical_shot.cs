using UnityEngine;

public class critical_shot : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{
		// Skips a new pulse while one is still running, so re-enabling does not stack tweens.
		if(!LeanTween.isTweening(gameObject))
		{
		// Six ping-pong loops of 0.5 seconds, about three seconds of pulsing.
		LeanTween.scale(gameObject,new Vector3(1.41236f,1.41236f,1.41236f),0.5f).setLoopPingPong().setLoopCount(6);
		}
	}
}
