/*
 * Drives the gameplay HUD through mission screen, countdown, pause, pick-ups, damage, results,
 * rating prompts, revive and level events. Each test starts from Gameplay, which loads the scene
 * and runs one frame, or Mission, which also presses continue. It then calls HudScript members
 * directly or by message name, advances the clock with Engine.Run, and asserts on HUD objects,
 * Constants statics and progress saved through PreferenceManager and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	[Fact]
	public void MissionScreenThenHudWithCountdownAndTimerBar()
	{
		HudScript hud = Gameplay();
		// The countdown is not yet running behind the mission screen, so this second is not taken
		// from the minute shown after continue.
		Engine.Run(1);
		Assert.False(hud.hudItems.activeSelf);
		Assert.Equal(Vector3.zero, hud.MissionScreen.transform.localPosition);
		hud.setMissionDetailText("Find the code");
		Assert.Equal("Find the code", hud.missionDetail.text);
		Assert.Equal("Night  1", hud.missionDetail1.text);

		hud.onMissionContinuePressed();
		Assert.True(hud.hudItems.activeSelf);
		Assert.Equal("01:00", hud.timerText.text);
		Engine.Run(1.1f);
		Assert.Equal("00:59", hud.timerText.text);
		Engine.Run(1);
		Assert.Equal("00:58", hud.timerText.text);
		// 2.1 s have passed since continue, leaving 57.9 of 60; 57.9 / 60 = 0.965, so the bar's
		// clip width tracks the share of time left.
		Assert.InRange(hud.TimerSprite.ClipRect.width, 0.96f, 0.97f);
	}

	[Fact]
	public void CountdownTurnsYellowAtHalfRedAtQuarterAndRunningOutLoses()
	{
		HudScript hud = Gameplay();
		// A 4-second limit brings both colour changes within the first seconds; the yellow stage
		// also switches on the text's ScaleAnimation.
		hud.timeToComplete = 4;
		hud.onMissionContinuePressed();
		Assert.Equal(Color.white, hud.timerText.color);
		Engine.Run(1.1f);
		Assert.Equal(Color.yellow, hud.timerText.color);
		Assert.True(hud.timerText.GetComponent<ScaleAnimation>().enabled);
		Engine.Run(1);
		Assert.Equal(Color.red, hud.timerText.color);
		Assert.False(hud.levelFailComplete.activeSelf);
		// Four more seconds outlast the rest of the limit, so the display stops at 00:00 and the
		// fail panel opens.
		Engine.Run(4);
		Assert.Equal("00:00", hud.timerText.text);
		Assert.True(hud.levelFailComplete.activeSelf && hud.getLevelOver());
	}

	[Fact]
	public void AWinStopsTheCountdownFromFailingTheLevel()
	{
		HudScript hud = Gameplay();
		hud.timeToComplete = 2;
		hud.onMissionContinuePressed();
		hud.lvlComplete(true);
		Engine.Run(6);
		Assert.False(hud.playerLoose.isPlaying || Find("FailCameraEffect").activeSelf);
	}

	[Fact]
	public void PauseWaitsForThePanelAndResumeBringsTheHudBack()
	{
		HudScript hud = Gameplay();
		hud.OnPausePressed();
		Assert.False(Constants.IsGamePause);
		hud.onMissionContinuePressed();
		hud.OnPausePressed();
		Assert.False(hud.hudItems.activeSelf);
		Engine.Run(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Vector3.zero, hud.pausePanel_.transform.localPosition);

		hud.OnResumePressed();
		Assert.Equal(1, Time.timeScale);
		Engine.Run(1);
		Assert.True(hud.hudItems.activeSelf && !Constants.IsGamePause);

		// onBackPause stops time at once; leaving for the menu afterwards must put timeScale back
		// to 1.
		hud.onBackPause();
		Assert.Equal(0, Time.timeScale);
		Assert.False(hud.fireButtons.activeSelf);
		hud.OnMenuPressed();
		Engine.Run(0.1f);
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PickUpsAddCashHealthAndTime()
	{
		HudScript hud = Mission();
		hud.onCashPicked(10);
		hud.onCashPicked(5);
		Assert.Equal("15", hud.txtCash.text);
		Assert.Equal(15, Constants.cashcollected);

		HealthController health = Find<HealthController>("Player");
		health.health = 50;
		hud.onHealthPicked(20);
		Assert.Equal(70, health.health);
		// Value reads as the share of 100 health missing: 1 - 70 / 100 = 0.3, compared to three
		// decimals; at 0 health a pick-up heals nothing.
		Assert.Equal(0.3f, hud.healthBar.Value, 3);
		health.health = 0;
		hud.onHealthPicked(20);
		Assert.Equal(0, health.health);

		hud.onTimePicked(10);
		Engine.Run(1.1f);
		// Ten extra seconds on the minute, less the 1.1 s run, leave 68.9, shown as 01:09.
		Assert.Equal("01:09", hud.timerText.text);
	}

	[Fact]
	public void GunFireLowersTheHealthBarAndALethalShotFailsTheLevel()
	{
		HudScript hud = Mission();
		GameObject enemy = Find("Enemy1");
		// Euler(0, -90, 0) turns forward (0, 0, 1) into (-1, 0, 0), so the enemy at x = 10 faces
		// back along -x; a 30-damage shot leaves 70 health, and the later 80 is lethal.
		enemy.transform.position = new Vector3(10, 0, 0);
		enemy.transform.rotation = Quaternion.Euler(0, -90, 0);
		enemy.SendMessage("OnGunFired", 30f);
		Assert.Equal(70, Find<HealthController>("Player").health);
		Assert.Equal(0.3f, hud.healthBar.Value, 3);

		enemy.SendMessage("OnGunFired", 80f);
		Engine.Run(3);
		Assert.True(hud.levelFailComplete.activeSelf);
		Assert.False(hud.hudItems.activeSelf || Player().enabled);
		Assert.True(enemy.GetComponent<AIController>().hudOverride);
	}

	[Fact]
	public void SurvivalDeathSavesTheKillsAndOnlyABetterBest()
	{
		Constants.SelectedGameMode = Constants.GAME_MODE.SURVIVAL;
		HudScript hud = Gameplay();
		// The 1-second limit is not in effect in survival: the time panel is hidden and three
		// seconds pass with no fail.
		hud.timeToComplete = 1;
		hud.onMissionContinuePressed();
		Assert.False(hud.timepanel.activeSelf);
		Engine.Run(3);
		Assert.False(hud.levelFailComplete.activeSelf);
		// Two deaths with 3 kills, then 2: the last run is saved each time, the best only when
		// higher.
		Constants.lastSurvKilled = 3;
		hud.onPlayerHit(0, 100);
		Constants.lastSurvKilled = 2;
		hud.onPlayerHit(-5, 100);
		Assert.Equal(2, PreferenceManager.getSurvLast());
		Assert.Equal(3, PreferenceManager.getSurvivalMax());
	}

	[Fact]
	public void LevelCompleteSavesStarsAndCashWithBonusesAndUnlocksTheNextLevel()
	{
		PreferenceManager.setPlayerCash(100);
		HudScript hud = Mission();
		// Saved 100 + picked 10 + the CashBonus-tagged Bonus worth 25 = 135.
		Make("Bonus", "CashBonus").AddComponent<Bonus>().value = 25;
		hud.onCashPicked(10);
		Constants.StarsEarned = 2;
		hud.lvlComplete(true);
		Assert.Equal(2, PreferenceManager.getEscapeLevel());
		Assert.Equal(135, PreferenceManager.getPlayerCash());
		Assert.Equal(1, PreferenceManager.getLevelStars(1, 2));
		Assert.Equal(0, PreferenceManager.getLevelStars(1, 3));
		Assert.False(hud.hudItems.activeSelf);
		Engine.Run(1.2f);
		Assert.True(hud.levelFailComplete.activeSelf);
		Assert.False(Anim("Player").enabled);
	}

	[Fact]
	public void OnlyTheHighestLevelUnlocksAndEarnedStarsStay()
	{
		PreferenceManager.setEscapeLevel(3);
		PreferenceManager.setLevelStars(1, 3);
		Constants.StarsEarned = 1;
		// Finishing level 1 with escape progress at 3 keeps 3, and the three stars saved earlier
		// survive a one-star finish.
		Gameplay().lvlComplete(true);
		Assert.Equal(3, PreferenceManager.getEscapeLevel());
		Assert.Equal(1, PreferenceManager.getLevelStars(1, 3));

		Constants.SelectedGameMode = Constants.GAME_MODE.RIOT;
		Gameplay().lvlComplete(false);
		Assert.Equal(2, PreferenceManager.getRiotLevel());
	}

	[Fact]
	public void AHigherXpLevelFromLevelFourAsksForARating()
	{
		PlayerPrefs.SetInt("XP_LEVEL", 4);
		HudScript hud = Mission();
		Constants.level = 3;
		// XP level 4 saved against a current level of 3: the win raises Constants.level to 4 and
		// the rating panel is centred within 2 s.
		hud.lvlComplete(true);
		Engine.Run(2);
		Assert.Equal(Vector3.zero, hud.RateUs.transform.localPosition);
		Assert.Equal(4, Constants.level);
	}

	[Fact]
	public void RateUsAnswersAndLevelUpContinue()
	{
		HudScript hud = Gameplay();
		hud.RateUs.transform.localPosition = Vector3.zero;
		hud.SendMessage("RateUsLATER");
		Engine.Run(1);
		Assert.False(PreferenceManager.HasRatedUs);
		Assert.Equal(hud.RateUs.positions[1], hud.RateUs.transform.localPosition);
		hud.SendMessage("RateUsNO");
		Assert.True(PreferenceManager.HasRatedUs);

		hud.LevelUp.transform.localPosition = Vector3.zero;
		hud.SendMessage("OnLevelUpContinuePressed");
		Engine.Frame();
		Assert.Equal(hud.LevelUp.positions[1], hud.LevelUp.transform.localPosition);
	}

	[Fact]
	public void NextSpendsEnergyAndLoadsTheNextLevel()
	{
		SwitchScreenScript.Target = "School escape";
		HudScript hud = Mission();
		hud.lvlComplete(true);
		Engine.Run(1.2f);
		hud.onNextPressed();
		Engine.Run(0.1f);
		Assert.Equal("School escape", Engine.sceneName);
		Assert.Equal(2, Constants.Selected_Level);
		Assert.Equal(4, PlayerPrefs.GetInt("Energy", 0));
	}

	[Theory]
	[InlineData("onRetryPressed", 5, 1, 1, "School escape")]
	[InlineData("OnMenuPressed", 5, 1, 1, "Menu")]
	[InlineData("onNextPressed", 0, 1, 2, "Menu")]
	[InlineData("onNextPressed", 5, 3, 4, "Menu")]
	public void ResultButtonsGoWhereTheLevelAndEnergyAllow(string button, int energy, int level, int nextLevel, string scene)
	{
		// Each row dies through onPlayerHit, waits for the result panel, presses one button and
		// checks the scene, the selected level and that timeScale is 1 again. Next moves
		// Selected_Level on in both its rows yet lands on Menu: once with no Energy, once leaving
		// level 3.
		PlayerPrefs.SetInt("Energy", energy);
		Constants.Selected_Level = level;
		HudScript hud = Mission();
		hud.onPlayerHit(0, 100);
		Engine.Run(1);
		hud.SendMessage(button);
		Engine.Run(0.1f);
		Assert.Equal(scene, Engine.sceneName);
		Assert.Equal(nextLevel, Constants.Selected_Level);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ReviveRestoresHealthControlAndTheHud()
	{
		HudScript hud = Mission();
		HealthController health = Find<HealthController>("Player");
		health.getHitWithDamage(150, 1, false);
		Engine.Run(6);
		health.getHitWithDamage(10, 1, false);
		Assert.Equal(0, health.health);
		Assert.False(Player().enabled);

		// Revive restores 100 health, so the missing share reads 0, and is flagged in
		// Constants.is_player_revive for about three seconds.
		hud.SendMessage("OnRevivePressed");
		Assert.Equal(100, health.health);
		Assert.Equal(0, hud.healthBar.Value);
		Assert.True(Player().enabled && hud.hudItems.activeSelf && !hud.levelFailComplete.activeSelf);
		Assert.False(Find("Enemy1").GetComponent<AIController>().hudOverride);
		Assert.True(Constants.is_player_revive);
		Engine.Run(3.1f);
		Assert.False(Constants.is_player_revive);
	}

	[Fact]
	public void LevelEventsOpenDoorsBlinkAndSilence()
	{
		HudScript hud = Mission();
		Rigidbody jailDoor = Make("JailDoor", "MainControlDoors").AddComponent<Rigidbody>();
		Rigidbody door4 = Make("Door4", "Level4Door").AddComponent<Rigidbody>();
		// Both doors start frozen; the OR of their constraints is None only if each was released.
		jailDoor.constraints = door4.constraints = RigidbodyConstraints.FreezeAll;
		AudioSource doorSound = Make("DoorSound", "JailDoorSound").AddComponent<AudioSource>();
		GameObject steps = Make("Steps", "FootSound");
		hud.SendMessage("OpenJailDoors");
		hud.SendMessage("UnlockLevel4doors");
		Assert.Equal(RigidbodyConstraints.None, jailDoor.constraints | door4.constraints);
		Assert.True(doorSound.isPlaying);
		hud.SendMessage("stopLaserBuzzSound");
		Assert.False(Find<AudioSource>("LaserFence1").isPlaying);
		hud.SendMessage("DisableAllEnemies");
		Assert.False(steps.activeSelf);
		hud.playfollowme();
		Assert.True(hud.FollowMe.isPlaying);

		// Blinking hides the body mesh and disables the character controller within 0.3 s; both
		// are back by 5.8 s.
		hud.SendMessage("Wait_Blinker");
		Engine.Run(0.3f);
		Assert.False(hud.person_body_mesh.enabled || Find<CharacterController>("Player").enabled);
		Engine.Run(5.5f);
		Assert.True(hud.person_body_mesh.enabled && Find<CharacterController>("Player").enabled);
	}
}
