/*
 * Polls the saved escape level every frame and shows the chapter buttons and groups up to the
 * level's chapter: up to 10 (zero and negatives included) is chapter one, 11–20 adds chapter two,
 * and 21–30 adds chapter three. Each branch runs once, until its flag is cleared, and levels above
 * 30 change nothing.
 */
using UnityEngine;

public class ChaptersButton : MonoBehaviour {

public GameObject Chapter_1_EnabledButton;
public GameObject Chapter_1_DisabledButton;
public GameObject Chapter_2_EnabledButton;
public GameObject Chapter_2_DisabledButton;
public GameObject Chapter_3_EnabledButton;
public GameObject Chapter_3_DisabledButton;
public GameObject Group1;
public GameObject Group2;
public GameObject Group3;
private int CurrentLevel = 0;
private bool chap1=true;
private bool chap2=true;
private bool chap3=true;
// Use this for initialization
void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		CurrentLevel = PreferenceManager.getEscapeLevel();
		if(CurrentLevel <= 10 && chap1)
		{
			Chapter_1_DisabledButton.SetActive (false);
			Chapter_1_EnabledButton.SetActive (true);
			Group1.SetActive(true);
			// Each group gets its own local z: -0.1, -0.2 and -0.3 for chapters one to three.
			Group1.transform.localPosition = new Vector3(Group1.transform.localPosition.x,Group1.transform.localPosition.y,-0.1f);
			chap1=false;
			Group2.SetActive(false);
			Group3.SetActive(false);
		}
		else if(CurrentLevel>10 && CurrentLevel<=20 &&chap2)
		{
			Chapter_1_DisabledButton.SetActive (false);
			Chapter_1_EnabledButton.SetActive (true);
			Chapter_2_DisabledButton.SetActive (false);
			Chapter_2_EnabledButton.SetActive (true);
			Group1.SetActive(true);
			Group2.SetActive(true);
			Group2.transform.localPosition = new Vector3(Group2.transform.localPosition.x,Group2.transform.localPosition.y,-0.2f);
			chap2=false;
			Group3.SetActive(false);
		}
		else if(CurrentLevel>20 && CurrentLevel<=30 && chap3)
		{
			Chapter_1_DisabledButton.SetActive (false);
			Chapter_1_EnabledButton.SetActive (true);
			Chapter_2_DisabledButton.SetActive (false);
			Chapter_2_EnabledButton.SetActive (true);
			Chapter_3_DisabledButton.SetActive (false);
			Chapter_3_EnabledButton.SetActive (true);
			Group1.SetActive(true);
			Group2.SetActive(true);
			Group3.SetActive(true);
			Group3.transform.localPosition = new Vector3(Group3.transform.localPosition.x,Group3.transform.localPosition.y,-0.3f);
			// Clearing chap2 here stops a later level of 11–20 from rerunning the second branch.
			// chap1 stays set, so a level of 10 or less would rerun the first branch and hide
			// groups 2 and 3.
			chap2=false;
			chap3=false;
		}	

	}
}
