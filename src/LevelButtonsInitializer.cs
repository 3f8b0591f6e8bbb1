/*
 * Refreshes a fixed list of level buttons and pages them in chapters of ten by array index (0–9,
 * 10–19, 20–29), hiding every other button.
 */
using UnityEngine;
using System.Collections;

public class LevelButtonsInitializer : MonoBehaviour {
	
	private int selectedLevel;
	public LevelButtonController[] levels;
	public bool isEscapeLevel;
	// Use this for initialization
	void Start () {
	
		refreshLevels();
	}

	public void refreshLevels()
	{
		foreach(LevelButtonController controller in levels){
			controller.refreshLevel();

				
		}


	}
	
	/// <summary>
	/// Shows the first ten buttons one at a time, 0.2 seconds apart, so the rest are hidden only
	/// after about two seconds.
	/// </summary>
	IEnumerator Call_1_Wait(){
		int i=0;
		while(i < levels.Length)
		{
			if(i<10)
			{
				levels[i].gameObject.SetActive(true);
				yield return new WaitForSeconds(0.2f);
			}
			else{
				levels[i].gameObject.SetActive(false);
			}
			i++;
		}
	}
	public void Chapter1Call ()
	{
		for(int i=0;i<levels.Length;i++)
		{
			if(i<10)
			{
				levels[i].gameObject.SetActive(true);
			}
			else{levels[i].gameObject.SetActive(false);}
			
		}
	}
	public void Chapter2Call ()
	{
		for(int i=0;i<levels.Length;i++)
		{
			if(i<20 && i>=10)
			{
				levels[i].gameObject.SetActive(true);
			}
			else{levels[i].gameObject.SetActive(false);}
			
		}
	}
	public void Chapter3Call ()
	{
		for(int i=0;i<levels.Length;i++)
		{
			if(i<30 && i>=20)
			{
				levels[i].gameObject.SetActive(true);
			}
			else{levels[i].gameObject.SetActive(false);}
			
		}
	}
	
	
}
