/*
 * When the player enters the trigger, this arrow is destroyed. If is_next_active is set and
 * next_chunk exists, next_chunk is activated and current_chunk is deactivated.
 */
using UnityEngine;

public class remove_arrow : MonoBehaviour 
{
	public bool is_next_active;
	public GameObject next_chunk;
	public GameObject current_chunk;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag (Constants.TANK3D_TAG_PLAYER)) 
		{
			// Destroy takes effect at the end of the frame, so the chunk switch below still runs.
			Destroy (gameObject);
			if (is_next_active && next_chunk != null) 
			{
				next_chunk.SetActive (true);
				current_chunk.SetActive (false);
			}
				
		}
			
	}
}
