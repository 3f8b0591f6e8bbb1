/*
 * Sets up one level-select button from saved progress by comparing the stored unlocked level
 * (escape or riot mode, picked by isEscapeLevel) with this button's level to show its active or
 * locked object. Unlocked escape buttons also load a saved screenshot, light their stars and mark
 * the current level. The static MaxUnlockedLevel is shared by every button.
 */
using UnityEngine;
using System.IO;

public class LevelButtonController : MonoBehaviour {

	public GameObject[] Active_Stars;
	public GameObject activeState;
	public GameObject lockedState;
	private LevelButtonsInitializer initHandler;
	public TextMesh missionNoTxt;
	public bool isEscapeLevel;
	public int level=1;
	public MainMenu menu;
	public static int MaxUnlockedLevel=1;
	public GameObject SelectedState;
	
	// Use this for initialization
	void Start () {

		refreshLevel();
	}
	
	public void refreshLevel()
	{
		if(isEscapeLevel)
		{
			if(PreferenceManager.getEscapeLevel()>= level){
				activeState.SetActive(true);
				lockedState.SetActive(false);
				string url = ScreenShotName(level);

				Texture2D texture = null;
				if (File.Exists(url)){
					byte[] fileData;
					fileData = File.ReadAllBytes(url);
					// LoadImage resizes the texture to the PNG's own size, so 800x480 is only a
					// starting size.
					texture = new Texture2D(800,480); 
					texture.LoadImage(fileData);
				}
				
				if(texture){
					tk2dSpriteFromTexture spiiteFromTex = activeState.GetComponent<tk2dSpriteFromTexture>();
					spiiteFromTex.texture = texture;
					spiiteFromTex.ForceBuild();
				
				} 
				else{
					activeState.gameObject.transform.localScale = new Vector3(1f,1f,1f);
				}
				
				// Active_Stars needs at least as many entries as the summed count; for example,
				// 1+1+1 lights indices 0 to 2.
				int totalStars = PreferenceManager.getLevelStars(level,1)+PreferenceManager.getLevelStars(level,2)+PreferenceManager.getLevelStars(level,3);
				for(int g=0;g<totalStars;g++)
				{
					Active_Stars[g].SetActive(true);
				}
				// An exact match marks the newest unlocked level, so the selected object replaces
				// the active one.
				if(PreferenceManager.getEscapeLevel()==level)
				{
					activeState.SetActive(false);
					SelectedState.SetActive(true);
				}
				// The GameObject name must parse as an integer, or int.Parse throws.
				if(int.Parse(gameObject.name)>MaxUnlockedLevel)
					MaxUnlockedLevel=int.Parse(gameObject.name);
			}
			else{
				activeState.SetActive(false);
				lockedState.SetActive(true);
			}
		}
		else
		{
			if(PreferenceManager.getRiotLevel()>= level){
				activeState.SetActive(true);
				lockedState.SetActive(false);
				if(int.Parse(gameObject.name)>MaxUnlockedLevel)
					MaxUnlockedLevel=int.Parse(gameObject.name);
			}
			else{
				activeState.SetActive(false);
				lockedState.SetActive(true);
			}
		}
	}

	string ScreenShotName(int levelNumber) {
		return string.Format("{0}/screen_{1}.png", 
		                     Application.persistentDataPath, 
		                    levelNumber );
	}
	
	
	void OnPlayPressed(){

		// The choice is stored before the scene loads so that gameplay can read it.
		Constants.Selected_Level = level;
		menu.loadGameplayScene();	
	}




}
