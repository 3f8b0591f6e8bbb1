/*
 * Shows the guide arrow group only when level 1 is selected.
 */
using UnityEngine;

public class enable_guid_arrow : MonoBehaviour 
{
	public GameObject arrow_group;
	void Start () 
	{
		if (Constants.Selected_Level == 1) 
		{
			arrow_group.SetActive (true);

		}
	}

	void Update () 
	{
		
	}
}
