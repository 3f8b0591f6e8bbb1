/*
 * On level 2, loops the arrow to local y 50 and back in one-second ping-pong swings; on any other
 * level, deactivates it.
 */
using UnityEngine;

public class point_arrow : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if (Constants.Selected_Level == 2) 
		{
			LeanTween.moveLocalY (gameObject, 50.0f, 1.0f).setLoopPingPong();

		} 
		else 
		{
			gameObject.SetActive (false);
		}
	}
	
	void Update ()
	{
		
	}
}
