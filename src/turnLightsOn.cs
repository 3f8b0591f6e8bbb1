/*
 * Switches on a list of lights one step at a time, spreading outward from a start index, with an
 * optional sound each step. Start waits one second, then lights from index 0 if the selected level
 * matches the configured number.
 */
using UnityEngine;
using System.Collections;


public class turnLightsOn : MonoBehaviour {
	public AudioClip lightsOn;
	public GameObject[] Lights_List;
	public bool isNeedToPlaySound;
	public int isNeedTurnOnonStart;
	
	int start_position;
	public AudioSource audioSrc;
	int totalLights;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(1);
		totalLights = Lights_List.Length;
		if(Constants.Selected_Level == isNeedTurnOnonStart)
		{
			turn_lights_on(0);
		}

	}
	
	// Update is called once per frame
	void Update () {
	

	}

	public void turn_lights_on(int start_number)
	{
		Debug.Log("turn lights On");
		this.start_position = start_number;
		StartCoroutine(turnOn());
	}//turn_lights_on



	IEnumerator turnOn() {

		yield return new WaitForSeconds(0.5f);

		// Example with 5 lights from index 2: step 0 lights 2, step 1 lights 3 and 1, step 2
		// lights 4 and 0, and steps 3 and 4 light nothing new.
		for(int i = 0; i<Lights_List.Length; i++)
		{
			Debug.Log("Value of i: "+i);
			int number = i+start_position;
			if(number<Lights_List.Length)
			{
			Lights_List[number].SetActive(true);	
				totalLights--;
			}


			number = start_position - i;
			// At step 0 this is the light already lit above.
			if(i > 0 && number >=0)
			{
			Lights_List[number].SetActive(true);
				totalLights--;
			}
			if(isNeedToPlaySound && totalLights>=0)
			{
				audioSrc.Play();
			}
			yield return new WaitForSeconds(0.5f );

		}


	}
}
