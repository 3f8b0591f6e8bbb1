/*
 * Tests level puzzles: the lock and the file cutting a door, a key hint, a sliding door and lid,
 * the password keypad, the gas bomb, bribing a soldier and a scripted conversation. Most tests
 * build only the objects a script reads, with Make for plain objects and Body for objects that
 * carry a collider. They wire public fields by hand, drive triggers with Engine.Touch or
 * Engine.Collide, and advance time with Engine.Frame or Engine.Run. Many results pass through
 * static Constants and PreferenceManager values, so these are set before the step that reads them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	[Fact]
	public void TheKeyAtTheLockLetsTheFileCutTheDoorWithFire()
	{
		GameObject player = Body("Player", "Player");
		KeyAndLockPick lockPick = Body("Lock").AddComponent<KeyAndLockPick>();
		// OnTriggerStay with no key equipped leaves InDoorCollider false. Once
		// Constants.KeyEquipped is true, the same stay sets InDoorCollider and is_PlayerCollide,
		// and OnTriggerExit clears both.
		Engine.Touch(lockPick.gameObject, player, "OnTriggerStay");
		Assert.False(Constants.InDoorCollider);
		Constants.KeyEquipped = true;
		Engine.Touch(lockPick.gameObject, player, "OnTriggerStay");
		Assert.True(Constants.InDoorCollider && lockPick.is_PlayerCollide);
		Engine.Touch(lockPick.gameObject, player, "OnTriggerExit");
		Assert.False(Constants.InDoorCollider || lockPick.is_PlayerCollide);

		// FileCutSound is created so the cut's sound can be checked.
		AudioSource cutSound = Make("CutSound", "FileCutSound").AddComponent<AudioSource>();
		GameObject bar = Body("Bar");
		bar.AddComponent<HingeJoint>();
		bar.AddComponent<level1doorcut>();
		GameObject file = Body("File", Constants.TANK3D_TAG_File);
		Engine.Frame();
		// One file-tagged collision at (1, 2, 3) brings FileCutRemains to 0, plays the sound and
		// spawns a Fire_01 clone at the contact point. The HingeJoint is gone by the next frame
		// and the file is deactivated after 2.1 s.
		Engine.Collide(bar, file, new Vector3(1, 2, 3));
		Assert.Equal(0, Constants.FileCutRemains);
		Assert.True(cutSound.isPlaying);
		Assert.Equal(new Vector3(1, 2, 3), Find("Fire_01(Clone)").transform.position);
		Engine.Frame();
		Assert.False(bar.GetComponent<HingeJoint>());
		Engine.Run(2.1f);
		Assert.False(file.activeSelf);
	}

	[Fact]
	public void TheKeyHintShowsOnItsLevelForFiveSeconds()
	{
		GameObject player = Body("Player", "Player");
		keyPopup popup = Body("KeyHint").AddComponent<keyPopup>();
		popup.keymsg = Make("KeyMessage").AddComponent<TextMesh>();
		popup.keymsg.gameObject.SetActive(false);
		popup.keyicon = Make("KeyIcon");
		popup.HandAnim = Make("Hand");
		popup.HandAnim.SetActive(false);
		popup.msg = "Use the key";
		popup.msgLevel = 2;
		// The first frame copies msg into the text mesh. A touch does nothing while
		// Constants.Selected_Level differs from msgLevel 2.
		Engine.Frame();
		Assert.Equal("Use the key", popup.keymsg.text);
		Engine.Touch(popup.gameObject, player);
		Assert.False(popup.keymsg.gameObject.activeSelf);

		// On the matching level the touch shows the message and the hand, and the key icon scales
		// to 0.6 on x by 0.3 s. Five seconds later the message and hand are hidden and the icon's
		// iTween is removed.
		Constants.Selected_Level = 2;
		Engine.Touch(popup.gameObject, player);
		Assert.True(popup.keymsg.gameObject.activeSelf && popup.HandAnim.activeSelf);
		Engine.Run(0.3f);
		Assert.Equal(0.6f, popup.keyicon.transform.localScale.x, 2);
		Engine.Run(5);
		Assert.False(popup.keymsg.gameObject.activeSelf || popup.HandAnim.activeSelf || popup.keyicon.GetComponent<iTween>());
	}

	[Fact]
	public void TheSlidingDoorRisesWhileThePlayerIsFarAndTheLidOpensWhileHeIsIn()
	{
		GameObject player = Body("Player", "Player");
		// With the player 10 units away, the door's local y is between 0.5 and 0.99 after 1.5 s.
		// It reaches 1 within 1.1 s after the player moves to the origin.
		player.transform.position = new Vector3(10, 0, 0);
		GameObject door = Make("Door");
		door.AddComponent<doorslidingscript>();
		rotate_lid lid = Body("Lid").AddComponent<rotate_lid>();
		lid.pivot = Make("Pivot");
		lid.angle = 90;
		lid.time = 0.5f;
		Engine.Run(1.5f);
		Assert.InRange(door.transform.localPosition.y, 0.5f, 0.99f);
		player.transform.position = Vector3.zero;
		Engine.Run(1.1f);
		Assert.Equal(1, door.transform.localPosition.y, 3);

		// While the player is inside, the pivot turns to angle 90 over time 0.5, so 0.6 s is
		// enough. After exit it swings back to 0.
		Engine.Touch(lid.gameObject, player);
		Engine.Run(0.6f);
		Assert.Equal(90, lid.pivot.transform.localEulerAngles.y, 1);
		Engine.Touch(lid.gameObject, player, "OnTriggerExit");
		Engine.Run(0.6f);
		Assert.Equal(0, lid.pivot.transform.localEulerAngles.y, 1);
	}

	/// <summary>
	/// Sends OnNumberPressed to the object named after each digit, in the given order.
	/// </summary>
	static void Type(params string[] digits)
	{
		foreach (string digit in digits)
			Find(digit).SendMessage("OnNumberPressed");
	}

	[Fact]
	public void TheRightCodeSwitchesTheFencesOffAndCompletesTheLevel()
	{
		Mission();
		passwordpanel panel = Find<passwordpanel>("PasswordPanel");
		// Five digits are typed but the field holds 2580, so the input stops at four characters.
		// That code shows Correct, turns off LaserFence1 and the ComputerRoom collider, hides
		// Correct by 2.1 s, moves the hint to 1 and stores escape level 2.
		Type("2", "5", "8", "0", "9");
		Assert.Equal("2580", panel.Password.text);
		panel.SendMessage("CheckPassword");
		Assert.True(panel.Correct.gameObject.activeSelf);
		Assert.False(Find("LaserFence1").activeSelf || Find<BoxCollider>("ComputerRoom").enabled);
		Engine.Run(2.1f);
		Assert.False(panel.Correct.gameObject.activeSelf);
		Assert.Equal(1, panel.currentHint.currentHintnumber);
		Assert.Equal(2, PreferenceManager.getEscapeLevel());
	}

	[Fact]
	public void AWrongCodeShowsItsTextThenPausesAndTheCompareIgnoresCase()
	{
		Mission();
		passwordpanel panel = Find<passwordpanel>("PasswordPanel");
		// One digit followed by two back presses leaves the field empty; the extra back press on
		// an empty field causes no error.
		Type("1");
		panel.SendMessage("OnBackPressed");
		panel.SendMessage("OnBackPressed");
		Assert.Equal("", panel.Password.text);
		Type("1", "2");
		// A wrong code shows Wrong for less than 0.6 s and leaves Time.timeScale at 0.
		// BackFromPanel clears the field and restores the time scale to 1.
		panel.SendMessage("CheckPassword");
		Assert.True(panel.Wrong.gameObject.activeSelf);
		Engine.Run(0.6f);
		Assert.False(panel.Wrong.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		panel.SendMessage("BackFromPanel");
		Assert.Equal("", panel.Password.text);
		Assert.Equal(1, Time.timeScale);

		// With Constants.Password replaced, AbC1 and abc1 match, so the comparison ignores case.
		Constants.Password = "AbC1";
		panel.Password.text = "abc1";
		panel.SendMessage("CheckPassword");
		Assert.True(panel.Correct.gameObject.activeSelf);
	}

	[Fact]
	public void TheGasBombCountsDownAboveThePlayerAndKillsEveryEnemy()
	{
		HudScript hud = Gameplay();
		// The first UseCylinder shows no BombTimer; the use only takes effect after
		// onMissionContinuePressed has run.
		Find("GasCylinderButton").SendMessage("UseCylinder");
		Assert.False(Find("BombTimer").activeSelf);
		hud.onMissionContinuePressed();
		// The second use hides the sprite, sets the timer to 10 and drops a GasCylinder clone at
		// (0, 0.2, 0). After 5.5 s the timer reads 5. By 11.5 s every Enemy-tagged object has
		// health at or below zero, and the bomb, button and timer are hidden.
		Find("GasCylinderButton").SendMessage("UseCylinder");
		Assert.False(Find("CylinderSprite").activeSelf);
		Assert.Equal("10", Find<TextMesh>("BombTime").text);
		GameObject bomb = Find("GasCylinder(Clone)");
		Assert.Equal(new Vector3(0, 0.2f, 0), bomb.transform.position);
		Engine.Run(5.5f);
		Assert.Equal("5", Find<TextMesh>("BombTime").text);
		Engine.Run(6);
		Assert.True(Engine.Objects.Where(go => go.CompareTag("Enemy")).All(go => go.GetComponent<HealthController>().health <= 0));
		Assert.False(bomb.activeSelf || Find("GasCylinderButton").activeSelf || Find("BombTimer").activeSelf);
		StaysPut(Find("Enemy1"));
	}

	[Fact]
	public void EnoughCashBribesASoldierWhoWalksToHisPostAndStands()
	{
		// Cash is set before Mission. A successful bribe costs 50 (60 to 10), hides the button and
		// stops the soldier's patrol and AI; eight seconds later he stands at (-8, 0, 0) with
		// Translate 0.
		PreferenceManager.setPlayerCash(60);
		Mission();
		Engine.Run(2.1f);
		Find("BribeButton").SendMessage("OnShoutPressed");
		Assert.False(Find("BribeButton").activeSelf);
		Assert.Equal(10, PreferenceManager.getPlayerCash());
		GameObject soldier = Find("Enemy1");
		Assert.False(soldier.GetComponent<EnemyPetrol>().enabled || soldier.GetComponent<AIController>().enabled);
		Engine.Run(8);
		Assert.Equal(new Vector3(-8, 0, 0), soldier.transform.position);
		Assert.Equal(0, soldier.GetComponent<Animator>().GetFloat("Translate"));
	}

	[Fact]
	public void ShortOfCashShowsTheWarningForTwoSeconds()
	{
		// With 40, which is less than the 50 the bribe costs above, the cash is untouched, the
		// button stays visible and BribeText shows for about two seconds.
		PreferenceManager.setPlayerCash(40);
		Mission();
		Find("BribeButton").SendMessage("OnShoutPressed");
		Assert.True(Find("BribeText").activeSelf && Find("BribeButton").activeSelf);
		Assert.Equal(40, PreferenceManager.getPlayerCash());
		Engine.Run(2.1f);
		Assert.False(Find("BribeText").activeSelf);
	}

	[Fact]
	public void AConversationTypesItsMessageThenWalksThePlayerOnAndGivesControlBack()
	{
		Mission();
		// The door starts fully frozen so that ResumeGame releasing its constraints can be seen.
		Rigidbody door = Make("Door", "LockedDoor").AddComponent<Rigidbody>();
		door.constraints = RigidbodyConstraints.FreezeAll;
		conversationscript talk = Make("Talk").AddComponent<conversationscript>();
		talk.textmesh = Make("Bubble").AddComponent<TextMesh>();
		talk.Joystick = Find("Joystick");
		talk.Message = "Follow me";
		// After 1.6 s the talker sits at the first tween position and the joystick is off; five
		// seconds later the whole message has been typed out.
		talk.gameObject.AddComponent<AnimateTweenUsingPositionArray>().positions = new[] { Vector3.zero, Vector3.one };
		Engine.Frame();
		talk.SendMessage("StartConversation");
		Engine.Run(1.6f);
		Assert.Equal(Vector3.zero, talk.transform.localPosition);
		Assert.False(Find<CNJoystick>("Joystick").enabled);
		Engine.Run(5);
		Assert.Equal("Follow me", talk.textmesh.text);

		// ResumeGame unfreezes the door and disables the player controller. Within 2.1 s
		// PlayerPosition reaches local x 140, and the controller and joystick are enabled again.
		talk.SendMessage("ResumeGame");
		Assert.Equal(RigidbodyConstraints.None, door.constraints);
		Assert.False(Player().enabled);
		Engine.Run(2.1f);
		Assert.Equal(140, Find("PlayerPosition").transform.localPosition.x, 2);
		Assert.True(Player().enabled && Find<CNJoystick>("Joystick").enabled);
	}
}
