/*
 * Tests the player controller inside the simulated engine. Each test first builds a scene with
 * Mission or Gameplay. It then feeds input, either through Stick or by calling the controller's
 * button handlers directly, and advances time with Engine.Frame or Engine.Run. Finally it asserts
 * on animator parameters, static Constants flags, components and transforms. Several results
 * depend on static values such as Constants.Selected_Level, Constants.InDoorCollider or
 * Constants.AttackEnabled, so these are set before the call under test.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	/// <summary>
	/// Touches the joystick at the given axis values and then runs exactly one frame, so the
	/// controller gets a frame to read the input before the caller asserts.
	/// </summary>
	static void Stick(float x, float y)
	{
		Find<CNJoystick>("Joystick").Touch(x, y);
		Engine.Frame();
	}

	/// <summary>
	/// Fetched anew on each access rather than cached, so every read goes to the animator of the
	/// object named Player at that moment.
	/// </summary>
	static Animator PlayerAnim { get { return Anim("Player"); } }

	[Fact]
	public void StickTurnsThePlayerInCameraSpaceWithWalkBlendFootstepsAndGroundClamp()
	{
		Mission();
		Controller3DExample player = Player();
		// The follow script is turned off so the camera keeps the fixed 90 degree yaw set next,
		// and the stick direction is read relative to that camera.
		Camera.main.GetComponent<SmoothFollow>().enabled = false;
		Camera.main.transform.rotation = Quaternion.Euler(0, 90, 0);
		// At (0.5, 0.5) the controller is expected to stay in State 0, with footsteps silent and
		// the camera follow object disabled.
		Stick(0.5f, 0.5f);
		Assert.Equal(0, PlayerAnim.GetInteger("State"));
		Assert.False(player.footsteps.isPlaying);
		Assert.Equal(Follow.ObjecState.DISABLED, player.CameraFollowObject.State);

		// Straight up on the stick, with the camera yawed 90 degrees, should face the player along
		// world +X. It also sets Translate to 6 and State to 1, starts the footsteps and enables
		// the camera follow object.
		Stick(0, 1);
		Assert.True(Vector3.Distance(player.transform.forward, new Vector3(1, 0, 0)) < 0.01f);
		Assert.Equal(6, PlayerAnim.GetFloat("Translate"), 3);
		Assert.Equal(1, PlayerAnim.GetInteger("State"));
		Assert.True(player.footsteps.isPlaying);
		Assert.Equal(Follow.ObjecState.ENABLED, player.CameraFollowObject.State);

		// The player is placed 2 below the ground and one frame is run; y must be back at 0 within
		// three decimals.
		player.transform.position = new Vector3(0, -2, 0);
		Engine.Frame();
		Assert.Equal(0, player.transform.position.y, 3);
	}

	[Fact]
	public void DeadzoneClearsOnlyWhenBothAxesAreSmallAndLightPushesShowNoWalk()
	{
		Mission();
		// (0.15, 0.1) and (0.25, 0.25) both give Translate 0. (0.1, 0.5) gives about 3.06 even
		// though x is small, so the deadzone clears input only when both axes are small.
		Stick(0.15f, 0.1f);
		Assert.Equal(0, PlayerAnim.GetFloat("Translate"));
		Stick(0.25f, 0.25f);
		Assert.Equal(0, PlayerAnim.GetFloat("Translate"));
		Stick(0.1f, 0.5f);
		Assert.Equal(3.06f, PlayerAnim.GetFloat("Translate"), 2);
	}

	[Fact]
	public void OnALadderTheStickOnlyPicksUpOrDown()
	{
		Mission();
		// Setting ClimbLadderUp puts the controller in ladder mode, where a downward push sets
		// ladderDown and leaves ladderUp false.
		PlayerAnim.SetBool("ClimbLadderUp", true);
		Stick(0, -0.5f);
		Assert.True(PlayerAnim.GetBool("ladderDown") && !PlayerAnim.GetBool("ladderUp"));
		// Releasing the stick clears ladderDown, and the player's Rigidbody is expected to keep
		// gravity off.
		Stick(0, 0);
		Assert.False(PlayerAnim.GetBool("ladderDown") || Find<Rigidbody>("Player").useGravity);
	}

	[Fact]
	public void JumpOnLevelTwoCountsForTheTutorialAndOtherButtonsTriggerTheirMoves()
	{
		// Level 2 is set before Gameplay so the jump counts for the tutorial. OnJumpStart sets the
		// Jump bool, tutorialScripts.jumpCrossed and the static readyForHandJump, and OnJump then
		// stores the jump tutorial as 1.
		Constants.Selected_Level = 2;
		Gameplay();
		Controller3DExample player = Player();
		player.OnJumpStart();
		Assert.True(PlayerAnim.GetBool("Jump") && tutorialScripts.jumpCrossed && Controller3DExample.readyForHandJump);
		player.OnJump();
		Assert.Equal(1, PreferenceManager.getJumpTutorial());
		// rightHandAnim is set first so that OnHandJumpStart drives the RightHandJump parameter
		// checked below.
		player.GetComponent<CheckCollide>().rightHandAnim = true;
		player.OnHandJumpStart();
		player.OnWrench();
		player.HitWithHammer();
		player.HitWithRod();
		player.OnObjectClimbStart();
		player.OnRopeBalance();
		Assert.True(PlayerAnim.GetBool("RightHandJump") && PlayerAnim.GetBool("Wrench") && PlayerAnim.GetBool("Hammer")
			&& PlayerAnim.GetBool("Rod") && PlayerAnim.GetBool("ClimbOnObject") && PlayerAnim.GetBool("ropeBalance"));

		// OnFile has no effect until Constants.InDoorCollider is true, the flag the lock trigger
		// sets in PuzzleTests.
		player.OnFile();
		Assert.False(PlayerAnim.GetBool("File"));
		Constants.InDoorCollider = true;
		player.OnFile();
		Assert.True(PlayerAnim.GetBool("File"));

		// OnPush raises Constants.PushButtonPressed, and the flag has cleared by 2.1 seconds of
		// simulated time.
		player.OnPush();
		Assert.True(Constants.PushButtonPressed);
		Engine.Run(2.1f);
		Assert.False(Constants.PushButtonPressed);
	}

	[Fact]
	public void SneakShrinksThePlayerAndAnActionEndsItOnlyOutsideASneakZone()
	{
		Gameplay();
		Controller3DExample player = Player();
		GameObject zone = Find("SneakZone");
		CapsuleCollider capsule = Find<CapsuleCollider>("Capsule");
		// Sneaking shrinks the capsule to height 2.34, sets animator speed to 1.75 and drops the
		// follow point's local y to -1. After three seconds the main camera has settled near y =
		// 2.
		player.OnObjectSneakStart();
		Assert.True(PlayerAnim.GetBool("sneak"));
		Assert.Equal(2.34f, capsule.height);
		Assert.Equal(1.75f, PlayerAnim.speed);
		Assert.Equal(-1, player.follow.transform.localPosition.y);
		Engine.Run(3);
		Assert.Equal(2, Camera.main.transform.position.y, 1);

		// Inside the sneak zone, another action such as a jump leaves sneak on. After
		// OnTriggerExit, the hand jump ends sneak instead of starting HandJump: it hides the sneak
		// button, shows HandJumpButton and restores capsule height 9.54 and animator speed 1.
		Engine.Touch(player.gameObject, zone);
		player.OnJumpStart();
		Assert.True(player.isSneak);
		Engine.Touch(player.gameObject, zone, "OnTriggerExit");
		player.OnHandJumpStart();
		Assert.False(player.isSneak || player.sneakButton.activeSelf || PlayerAnim.GetBool("HandJump"));
		Assert.True(Find("HandJumpButton").activeSelf);
		Assert.Equal(9.54f, capsule.height);
		Assert.Equal(1, PlayerAnim.speed);
	}

	[Fact]
	public void CrawlOnlyInACrawlZoneAndLeavingTheZoneEndsIt()
	{
		Gameplay();
		Controller3DExample player = Player();
		GameObject zone = Find("CrawlZone");
		// Outside a crawl zone OnObjectCrawlStart does nothing. Entering the zone shows the crawl
		// button, and a second call starts the crawl, sets the static CheckCollide.isNowCrawling
		// and lowers ROTATE_SPEED to 0.01.
		player.OnObjectCrawlStart();
		Assert.False(PlayerAnim.GetBool("Crawl"));
		Engine.Touch(player.gameObject, zone);
		Assert.True(player.crawlButton.activeSelf);
		player.OnObjectCrawlStart();
		Assert.True(PlayerAnim.GetBool("Crawl") && CheckCollide.isNowCrawling);
		Assert.Equal(0.01f, player.ROTATE_SPEED);
		// After leaving the zone, the next action (ladder up) ends the crawl and clears the flag
		// without starting a ladder climb, and ROTATE_SPEED returns to 0.2.
		Engine.Touch(player.gameObject, zone, "OnTriggerExit");
		player.OnLadderUp();
		Assert.False(PlayerAnim.GetBool("Crawl") || CheckCollide.isNowCrawling || PlayerAnim.GetBool("ClimbLadderUp"));
		Assert.Equal(0.2f, player.ROTATE_SPEED);
	}

	[Fact]
	public void LadderRopeAndClimbMoveThePlayer()
	{
		Gameplay();
		Controller3DExample player = Player();
		// The first OnLadderUp starts the climb and moves the player to LadderTop at (0, 3, 0). A
		// second call ends the climb and turns gravity back on.
		Make("LadderTop", "cash").transform.position = new Vector3(0, 3, 0);
		player.OnLadderUp();
		Assert.True(PlayerAnim.GetBool("ClimbLadderUp"));
		Assert.Equal(new Vector3(0, 3, 0), player.transform.position);
		player.OnLadderUp();
		Assert.False(PlayerAnim.GetBool("ClimbLadderUp"));
		Assert.True(Find<Rigidbody>("Player").useGravity);

		// OnRopeClimbStart moves the player onto the rope at (0, 2, 5), and OnRopeClimbFinish
		// clears RopeClimbUp.
		GameObject rope = Make("Rope", "ladderCollider");
		rope.AddComponent<RopeCollider>();
		rope.transform.position = new Vector3(0, 2, 5);
		player.OnRopeClimbStart();
		Assert.Equal(rope.transform.position, player.transform.position);
		Assert.True(PlayerAnim.GetBool("RopeClimbUp"));
		player.OnRopeClimbFinish();
		Assert.False(PlayerAnim.GetBool("RopeClimbUp"));

		// OnClimb disables the joystick and nav agent. Within five seconds the player is at
		// ClimbDownPoint and the joystick is enabled again.
		player.ClimbDownPoint.position = new Vector3(2, 1, 3);
		player.OnClimb();
		Assert.False(player.playerjoystick.enabled || player.GetComponent<NavMeshAgent>().enabled);
		Engine.Run(5);
		Assert.True(player.playerjoystick.enabled);
		Assert.Equal(new Vector3(2, 1, 3), player.transform.position);
	}

	[Fact]
	public void AttacksHoldTheStickAndStrangleKillsTheEnemyInRange()
	{
		Mission();
		Controller3DExample player = Player();
		// A punch sets AttackType 1 and Attacking. While the attack lasts, even a full stick push
		// leaves the footsteps silent.
		player.OnPunchAtackStart();
		Assert.Equal(1, PlayerAnim.GetInteger("AttackType"));
		Assert.True(PlayerAnim.GetBool("Attacking"));
		Stick(1, 1);
		Assert.False(player.footsteps.isPlaying);
		// OnKickAtackEnd clears isAttacking even though the attack began as a punch.
		player.OnKickAtackEnd();
		Assert.False(player.isAttacking);

		// Strangle stays at AttackType 1 until the enemy is inside KillRange. Once the enemy is in
		// range it uses AttackType 6, drops the enemy's health to zero or below, disables its
		// AIController and writes 1 to Constants.lastSurvKilled.
		HealthController enemy = Find<HealthController>("Enemy1");
		player.OnStrangleAtackStart();
		Assert.Equal(1, PlayerAnim.GetInteger("AttackType"));
		Engine.Touch(Find("KillRange"), enemy.gameObject);
		player.OnStrangleAtackStart();
		Assert.Equal(6, PlayerAnim.GetInteger("AttackType"));
		Assert.True(enemy.health <= 0);
		Assert.False(enemy.GetComponent<AIController>().enabled);
		Assert.Equal(1, Constants.lastSurvKilled);
		StaysPut(enemy.gameObject);
	}

	[Fact]
	public void StabOnlyWhileAttacksAreEnabledAndSaluteJamsTheStick()
	{
		Mission();
		Controller3DExample player = Player();
		// With Constants.AttackEnabled false the stab leaves AttackType at 0; once enabled, it
		// sets 5.
		Constants.AttackEnabled = false;
		player.OnStabAtackStart();
		Assert.Equal(0, PlayerAnim.GetInteger("AttackType"));
		Constants.AttackEnabled = true;
		player.OnStabAtackStart();
		Assert.Equal(5, PlayerAnim.GetInteger("AttackType"));
		player.OnDownDefenseEnd();

		// After StopPlayerAnim, a full push only raises Salute and Translate stays 0. After
		// ReLivePlayerAnim, the same push gives Translate above 8.
		player.StopPlayerAnim();
		Stick(1, 1);
		Assert.True(PlayerAnim.GetBool("Salute"));
		Assert.Equal(0, PlayerAnim.GetFloat("Translate"));
		player.ReLivePlayerAnim();
		Stick(1, 1);
		Assert.True(PlayerAnim.GetFloat("Translate") > 8);
	}

	[Fact]
	public void SuperMoveDrainsItsBarAndGivesTheStickBackAfterASecond()
	{
		Gameplay();
		Controller3DExample player = Player();
		// The super move sets AttackType 3, disables the joystick and fills SuperMoveBar to 1.
		// After 1.1 s the joystick is back and isAttacking is cleared; one more second drains the
		// bar to about 0.04.
		player.OnSuperMoveStart();
		Assert.Equal(3, PlayerAnim.GetInteger("AttackType"));
		Assert.False(player.playerjoystick.enabled);
		Assert.Equal(1, player.SuperMoveBar.Value);
		Engine.Run(1.1f);
		Assert.True(player.playerjoystick.enabled && !player.isAttacking);
		Engine.Run(1);
		Assert.Equal(0.04f, player.SuperMoveBar.Value, 3);
	}

	[Fact]
	public void SelfieSuperMoveHidesTheStickAndTurnsThePlayerToTheCamera()
	{
		Gameplay();
		Controller3DExample player = Player();
		// These objects, including the ScaleAnimation on the HandPulse parent, are set up for the
		// selfie branch, which CanTakeSelfiOrPic selects in OnSuperMoveStart.
		Make("SelfieDirection", "selfieDirection").transform.position = new Vector3(5, 0, 0);
		GameObject checkPoint = Make("CheckPoint", "checkPt");
		Make("Hand", "HandAnim", Make("HandPulse")).transform.parent.gameObject.AddComponent<ScaleAnimation>();
		player.CanTakeSelfiOrPic = true;
		// The selfie branch shows PicCam, enables LookAtStickMAn, hides the joystick and checkPt,
		// and sets the follow distance to 1.96. After 1.1 s the player faces +X toward
		// SelfieDirection and, unlike the plain super move, the joystick stays disabled.
		player.OnSuperMoveStart();
		Assert.True(player.PicCam.activeSelf && player.GetComponent<LookAtStickMAn>().enabled);
		Assert.False(player.playerjoystick.gameObject.activeSelf || checkPoint.activeSelf);
		Assert.Equal(1.96f, Camera.main.GetComponent<SmoothFollow>().distance);
		Engine.Run(1.1f);
		Assert.True(Vector3.Distance(player.transform.forward, new Vector3(1, 0, 0)) < 0.01f);
		Assert.False(player.playerjoystick.enabled);
	}

	[Fact]
	public void GolfCartTakesThePlayerInAndLetsHimOut()
	{
		Gameplay();
		// The drive point's collider, the obstacle and the enemy collider all start off, so the
		// test can see movePlayer switch each of them on.
		GameObject cart = Make("Cart", "PlayerGolfCart");
		cart.transform.position = new Vector3(10, 0, 0);
		GameObject golfCam = Make("GolfCam", "GolfCamPosition");
		GameObject drive = Make("DrivePoint", "drivePt");
		drive.transform.position = new Vector3(8, 0, 0);
		drive.AddComponent<BoxCollider>().enabled = false;
		GameObject obstacle = Make("Obstacle");
		obstacle.SetActive(false);
		drive.AddComponent<cartDrive>().navMash_obst = new[] { obstacle };
		golfCartPrefab golf = cart.AddComponent<golfCartPrefab>();
		golf.DrivePoint = drive;
		golf.EnemyColRef = Make("EnemyCollider");
		golf.EnemyColRef.AddComponent<BoxCollider>().enabled = false;
		GameObject player = Find("Player");
		// The agent is enabled so movePlayer can walk the player to the drive point at (8, 0, 0)
		// within three seconds.
		player.GetComponent<NavMeshAgent>().enabled = true;

		golf.movePlayer(player);
		Assert.True(obstacle.activeSelf && drive.GetComponent<Collider>().enabled && golf.EnemyColRef.GetComponent<Collider>().enabled);
		Assert.True(PlayerAnim.GetBool("PlayerFollowing") && Constants.movinfForcart);
		Engine.Run(3);
		Assert.Equal(drive.transform.position, player.transform.position);

		// The agent is turned off before boarding. enableDriving_E parents the player to the cart,
		// sets Constants.is_inCart, sets the field of view to 77 and points SmoothFollow at
		// GolfCamPosition.
		player.GetComponent<NavMeshAgent>().enabled = false;
		Player().enableDriving_E();
		Engine.Run(0.1f);
		Assert.True(player.transform.parent == cart.transform && Constants.is_inCart);
		Assert.Equal(77, Camera.main.fieldOfView);
		Assert.Equal(golfCam.transform, Camera.main.GetComponent<SmoothFollow>().target);
		// The cart moves from x = 10 to 20 and the player moves with it to (19.666, 0, 0.374), not
		// to 18, so boarding also placed him at an offset inside the cart.
		cart.transform.position = new Vector3(20, 0, 0);
		Engine.Frame();
		Assert.Equal(new Vector3(19.666f, 0, 0.374f), player.transform.position);

		// Getting out reparents the player under PlayerPosition at the drive point, clears
		// is_inCart and restores field of view 60. Within 0.2 s SmoothFollow is switched off.
		Player().getOutFromCart_E();
		Assert.True(player.transform.parent == Find("PlayerPosition").transform && !Constants.is_inCart);
		Assert.Equal(drive.transform.position, player.transform.position);
		Assert.Equal(60, Camera.main.fieldOfView);
		Engine.Run(0.2f);
		Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
	}

	[Fact]
	public void TheCartHitsAnEnemyWithItsSpeedOnlyWhileDriven()
	{
		Mission();
		HealthController enemy = Find<HealthController>("Enemy1");
		// The hit box is a child of the enemy and carries sticmanHitWithcart; the cart's Rigidbody
		// moves at speed 30 along -z.
		GameObject hitBox = Make("HitBox", null, enemy.gameObject);
		hitBox.AddComponent<BoxCollider>();
		hitBox.AddComponent<sticmanHitWithcart>();
		GameObject cart = Make("Cart", "PlayerGolfCart");
		cart.AddComponent<BoxCollider>();
		cart.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -30);
		Engine.Frame();
		// While Constants.is_inCart is false, a touch does no damage. Once it is true, a speed-30
		// hit takes health from 100 to 70 and sets cartHit, and a speed-100 hit leaves health at
		// exactly 0 rather than -30.
		Engine.Touch(hitBox, cart);
		Assert.Equal(100, enemy.health);
		Constants.is_inCart = true;
		Engine.Touch(hitBox, cart);
		Assert.Equal(70, enemy.health);
		Assert.True(enemy.GetComponent<Animator>().GetBool("cartHit"));
		cart.rigidbody.velocity = new Vector3(0, 0, -100);
		Engine.Touch(hitBox, cart);
		Assert.Equal(0, enemy.health);
		StaysPut(enemy.gameObject);
	}
}
