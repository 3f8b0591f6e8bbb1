/*
 * Checks the menu's level selection against saved progress. Menu stores an escape level, loads the
 * scene and runs one frame so the buttons can read it, and Shown reports whether a named state
 * child of a level button is active.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static bool Shown(string button, string state) { return Child(button, state).activeSelf; }

	static void Menu(int escapeLevel)
	{
		PreferenceManager.setEscapeLevel(escapeLevel);
		Engine.LoadScene("Menu");
		Engine.Frame();
	}

	[Fact]
	public void LevelButtonsShowSavedProgressStarsAndScreenshot()
	{
		PreferenceManager.setLevelStars(1, 2);
		byte[] png = { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 3, 32, 0, 0, 1, 224 };
		// A file named screen_2.png in the save folder is expected to become the texture on level
		// 2's Active state.
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "screen_2.png"), png);
		Menu(3);

		Assert.True(Shown("1", "Active") && Shown("1", "Star1") && Shown("1", "Star2"));
		Assert.False(Shown("1", "Star3") || Shown("1", "Locked"));
		Assert.Equal(800, Child("2", "Active").GetComponent<tk2dSprite>().texture.width);
		// Escape level 3 marks button 3 Selected; buttons above it show Locked.
		Assert.True(Shown("3", "Selected") && !Shown("3", "Active"));
		Assert.True(Shown("4", "Locked") && !Shown("4", "Active"));
	}

	[Fact]
	public void ChaptersUnlockByProgressAndShowTheirTenButtons()
	{
		// Progress 15 opens chapter 2 and its button group; 25 opens chapter 3 as well.
		Menu(15);
		Assert.True(Find("Chapter2").activeSelf && !Find("Chapter2Locked").activeSelf && !Find("Chapter1Locked").activeSelf);
		Assert.True(Find("Chapter3Locked").activeSelf && Find("Group2").activeSelf && !Find("Group3").activeSelf);

		LevelButtonsInitializer levels = Find<LevelButtonsInitializer>("LevelButtons");
		levels.Chapter2Call();
		Assert.True(Find("11").activeSelf && Find("20").activeSelf && !Find("10").activeSelf && !Find("21").activeSelf);
		levels.Chapter3Call();
		Assert.True(Find("21").activeSelf && !Find("11").activeSelf);

		// Call_1_Wait reveals buttons 1 to 10 one after another: only 1 at once, up to 3 but not 5
		// by 0.5 s, all ten by 2.5 s.
		levels.SendMessage("Call_1_Wait");
		Assert.True(Find("1").activeSelf && !Find("2").activeSelf);
		Engine.Run(0.5f);
		Assert.True(Find("3").activeSelf && !Find("5").activeSelf);
		Engine.Run(2);
		Assert.True(Find("10").activeSelf && !Find("21").activeSelf);

		Menu(25);
		Assert.False(Find("Chapter1Locked").activeSelf || Find("Chapter2Locked").activeSelf || Find("Chapter3Locked").activeSelf);
		Assert.True(Find("Chapter3").activeSelf && Find("Group3").activeSelf);
	}

	[Fact]
	public void PlayingALevelCarriesItToTheGameplayScene()
	{
		Menu(5);
		// Playing passes through LoadingScene for one frame; riot mode goes to hintMode instead.
		Find("4").SendMessage("OnPlayPressed");
		Engine.Frame();
		Assert.Equal("LoadingScene", Engine.sceneName);
		Engine.Frame();
		Assert.Equal("School escape", Engine.sceneName);
		Assert.Equal(4, Constants.Selected_Level);
	}

	[Fact]
	public void RiotLevelsGoStraightToHintMode()
	{
		Menu(1);
		Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
		Find("1").SendMessage("OnPlayPressed");
		Engine.Frame();
		Assert.Equal("hintMode", Engine.sceneName);
	}
}
