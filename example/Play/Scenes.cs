// The host's part: the scenes that the scripts load by name, built in code and wired as the
// engine's scene files would wire them. The scene files and the art are not here.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Both gameplay names share one builder, and the loading scene holds only SwitchScreenScript,
	/// which loads its static Target on Start.
	/// </summary>
	public static void Register()
	{
		Engine.Register("Menu", Menu);
		Engine.Register("LoadingScene", () => Make("Loading").AddComponent<SwitchScreenScript>());
		Engine.Register("School escape", Gameplay);
		Engine.Register("hintMode", Gameplay);
	}

	/// <summary>
	/// The localPosition is zeroed after parenting so that a child sits on its parent's origin; a
	/// null tag leaves the tag as created, and the active flag is applied last.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		if (tag != null)
			go.tag = tag;
		go.SetActive(active);
		return go;
	}

	static TextMesh Text(string name, GameObject parent, string text = "", bool active = true)
	{
		TextMesh mesh = Make(name, parent, null, active).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static AudioSource Sound(string name, GameObject parent, string tag = null)
	{
		return Make(name, parent, tag).AddComponent<AudioSource>();
	}

	/// <summary>A panel that slides between shown (position 0) and hidden (position 1).</summary>
	static AnimateTweenUsingPositionArray Panel(string name, GameObject parent, bool active = true)
	{
		AnimateTweenUsingPositionArray panel = Make(name, parent, null, active).AddComponent<AnimateTweenUsingPositionArray>();
		panel.positions = new[] { Vector3.zero, new Vector3(0, 20, 0) };
		panel.transform.localPosition = panel.positions[1];
		return panel;
	}

	/// <summary>Level select: thirty escape levels in three chapters of ten.</summary>
	static void Menu()
	{
		// MainMenu is created first so that every level button can hold it as its menu.
		MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
		LevelButtonsInitializer levels = Make("LevelButtons").AddComponent<LevelButtonsInitializer>();
		levels.isEscapeLevel = true;
		levels.levels = new LevelButtonController[30];
		ChaptersButton chapters = Make("Chapters").AddComponent<ChaptersButton>();
		GameObject[] groups = new GameObject[3];
		// Each chapter adds an enabled button, inactive, and then a locked one, active, under
		// Chapters, so all chapters start out looking locked.
		for (int chapter = 1; chapter <= 3; chapter++)
		{
			groups[chapter - 1] = Make("Group" + chapter, levels.gameObject);
			Make("Chapter" + chapter, chapters.gameObject, null, false);
			Make("Chapter" + chapter + "Locked", chapters.gameObject);
		}
		chapters.Group1 = groups[0];
		chapters.Group2 = groups[1];
		chapters.Group3 = groups[2];
		// The indices rely on the loop's order: children 0, 2 and 4 are the enabled buttons, and
		// 1, 3 and 5 are the locked ones.
		chapters.Chapter_1_EnabledButton = chapters.transform.GetChild(0).gameObject;
		chapters.Chapter_1_DisabledButton = chapters.transform.GetChild(1).gameObject;
		chapters.Chapter_2_EnabledButton = chapters.transform.GetChild(2).gameObject;
		chapters.Chapter_2_DisabledButton = chapters.transform.GetChild(3).gameObject;
		chapters.Chapter_3_EnabledButton = chapters.transform.GetChild(4).gameObject;
		chapters.Chapter_3_DisabledButton = chapters.transform.GetChild(5).gameObject;
		for (int level = 1; level <= 30; level++)
		{
			// Integer division picks the group: level 10 gives 9 / 10 = 0, the first group, and
			// level 11 gives 1, the second.
			GameObject button = Make(level.ToString(), groups[(level - 1) / 10]);
			LevelButtonController controller = button.AddComponent<LevelButtonController>();
			controller.level = level;
			controller.isEscapeLevel = true;
			controller.menu = menu;
			// Of the three states only Locked starts active, so each button begins locked.
			controller.activeState = Make("Active", button, null, false);
			controller.activeState.AddComponent<tk2dSpriteFromTexture>();
			controller.lockedState = Make("Locked", button);
			controller.SelectedState = Make("Selected", button, null, false);
			controller.missionNoTxt = Text("MissionNo", button, level.ToString());
			controller.Active_Stars = new GameObject[3];
			for (int star = 0; star < 3; star++)
				controller.Active_Stars[star] = Make("Star" + (star + 1), button, null, false);
			// The slot is level - 1, so level 1 is element 0 and level 30 is element 29.
			levels.levels[level - 1] = controller;
		}
	}

	/// <summary>The gameplay scene: the HUD, the player with a crawl zone and a sneak zone, two
	/// patrolling enemies, the password panel with its computer room and laser fences, the gas
	/// cylinder and the bribe.</summary>
	static void Gameplay()
	{
		// Made without a parent and tagged, so it is a root object that can be found by its tag.
		Sound("BackGroundMusic", null, "BackGroundMusic").volume = 0.69f;
		GameObject hudObject = Make("HUD");
		HudScript hud = hudObject.AddComponent<HudScript>();

		GameObject playerPosition = Make("PlayerPosition", null, Constants.TAG_PLAYER_POSITION);
		// The player is a child of PlayerPosition and carries the player tag, which
		// HealthController checks before reporting a hit to the HUD.
		GameObject player = Make("Player", playerPosition, Constants.TANK3D_TAG_PLAYER);
		player.AddComponent<BoxCollider>();
		player.AddComponent<CharacterController>();
		player.AddComponent<Rigidbody>();
		Animator animator = player.AddComponent<Animator>();
		// The agent and LookAtStickMAn start disabled; once LookAtStickMAn is on, it turns the
		// player toward the object tagged "selfieDirection" every frame.
		player.AddComponent<NavMeshAgent>().enabled = false;
		player.AddComponent<HealthController>();
		player.AddComponent<LookAtStickMAn>().enabled = false;
		GameObject weapon = Make("Weapon", player);
		weapon.AddComponent<Rigidbody>();
		player.AddComponent<AttackAnimationEventReciever>().weapon = weapon;
		GameObject killRange = Make("KillRange", player);
		// KillRange sits one unit along the player's local z, and its trigger records an
		// enemy-tagged collider as EnemyInKillRange.
		killRange.transform.localPosition = new Vector3(0, 0, 1);
		killRange.AddComponent<BoxCollider>();
		killRange.AddComponent<KillEnemyRange>();
		hud.person_body_mesh = Make("Body", player).AddComponent<SkinnedMeshRenderer>();
		hud.person_cap_mesh = Make("Cap", player).AddComponent<SkinnedMeshRenderer>();
		Make("CameraTutorial", null, "CameraTutorial").AddComponent<tutorialScripts>();

		hud.player = player;
		hud.hudItems = Make("HudItems", hudObject);
		hud.txtCash = Text("Cash", hud.hudItems, "0");
		hud.timepanel = Make("TimePanel", hud.hudItems);
		hud.timerText = Text("Timer", hud.timepanel);
		// The pulse is off at first; enabling it makes the timer grow up to a tenth larger.
		hud.timerText.gameObject.AddComponent<ScaleAnimation>().enabled = false;
		hud.TimerSprite = Make("TimerBar", hud.timepanel).AddComponent<tk2dClippedSprite>();
		hud.HealthBar = Make("HealthBar", hud.hudItems);
		hud.healthBar = hud.HealthBar.AddComponent<tk2dUIProgressBar>();
		hud.pauseBtn = Make("PauseButton", hud.hudItems);
		hud.fireButtons = Make("FireButtons", hud.hudItems);
		hud.SuperMove = Make("SuperMoveButton", hud.hudItems, null, false);
		hud.MissionScreen = Panel("MissionScreen", hudObject);
		hud.missionDetail = Text("MissionDetail", hud.MissionScreen.gameObject);
		hud.missionDetail1 = Text("MissionNight", hud.MissionScreen.gameObject);
		hud.pausePanel_ = Panel("PausePanel", hudObject);
		hud.RateUs = Panel("RateUs", hudObject);
		hud.LevelUp = Panel("LevelUp", hudObject);
		// The result panel is both hidden and inactive, and its ResultAd child is the object that
		// LevelWinFail hides.
		AnimateTweenUsingPositionArray result = Panel("ResultPanel", hudObject, false);
		hud.levelFailComplete = result.gameObject;
		hudObject.AddComponent<LevelWinFail>().TapdaqAd = Make("ResultAd", result.gameObject);
		hud.playerWin = Sound("PlayerWin", hudObject);
		hud.playerLoose = Sound("PlayerLoose", hudObject);
		hud.FollowMe = Sound("FollowMe", hudObject);
		hud.cameraEffect2 = Make("FailCameraEffect", null, null, false);

		// The joystick sits under HudItems, so its GetAxis reads 0 whenever HudItems is inactive.
		CNJoystick joystick = Make("Joystick", hud.hudItems).AddComponent<CNJoystick>();
		Controller3DExample controller = player.AddComponent<Controller3DExample>();
		controller.playerAnim = animator;
		controller.MovementJoystick = joystick;
		// Both controller fields hold the same joystick, so a stick command reaches either one.
		controller.playerjoystick = joystick;
		controller.capsuleC = Make("Capsule", player);
		controller.capsuleC.AddComponent<CapsuleCollider>().height = 9.54f;
		controller.footsteps = Sound("Footsteps", player);
		controller.follow = Make("CameraFollow", player);
		controller.CameraFollowObject = controller.follow.AddComponent<Follow>();
		controller.CameraPivot = Make("CameraPivot");
		// Tagged "MainCamera" and made a child of the pivot; its SmoothFollow tracks the player's
		// CameraFollow child.
		controller.CameraAngle = Make("PlayerCamera", controller.CameraPivot, "MainCamera");
		controller.CameraAngle.AddComponent<Camera>();
		controller.CameraAngle.AddComponent<SmoothFollow>().target = controller.follow.transform;
		controller.PicCam = Make("PictureCamera", null, null, false);
		controller.PicCam.AddComponent<Camera>();
		controller.guiding_arrow = Make("GuidingArrow", player);
		controller.SuperMoveBar = Make("SuperMoveBar", hud.hudItems).AddComponent<tk2dUIProgressBar>();
		controller.HandAnim = Make("HandHint", hud.hudItems, null, false);
		controller.sneakButton = Make("SneakButton", hud.hudItems);
		controller.jumpButton = Make("JumpButton", hud.hudItems);
		controller.crawlButton = Make("CrawlButton", hud.hudItems, null, false);
		controller.ClimbDownPoint = Make("ClimbDownPoint").transform;
		CheckCollide zones = player.AddComponent<CheckCollide>();
		// The crawl button is shared with the controller, so entering a crawl zone activates the
		// very button that the controller holds.
		zones.crawlButton = controller.crawlButton;
		zones.HandJumpButton = Make("HandJumpButton", hud.hudItems, null, false);
		zones.ladder = Make("LadderButton", hud.hudItems, null, false);
		zones.RopeClimbButton = Make("RopeClimbButton", hud.hudItems, null, false);
		zones.rope = Make("RopeButton", hud.hudItems, null, false);
		zones.ClimbOnObstacleButton = Make("ClimbOnObstacleButton", hud.hudItems, null, false);
		// CheckCollide matches these zones by tag alone, so a trigger enter or exit with either
		// one sets or clears isCrawl or isSneak.
		Make("CrawlZone", null, Constants.TAG_CRAWL_ZONE).AddComponent<BoxCollider>();
		Make("SneakZone", null, Constants.TAG_SNEAK_ZONE).AddComponent<BoxCollider>();

		shoutScript bribe = Make("BribeButton", hud.hudItems).AddComponent<shoutScript>();
		bribe.ShoutSprite = Make("ShoutSprite", bribe.gameObject);
		// The bribe message is a child of the HUD root, not of the button, and it starts inactive.
		bribe.BribeText = Text("BribeText", hudObject, "Not enough cash", false).gameObject;
		bribe.Position = Make("IdlePosition").transform;
		// The idle position is a root object at world x = -8.
		bribe.Position.position = new Vector3(-8, 0, 0);
		for (int i = 1; i <= 2; i++)
			Enemy("Enemy" + i, new Vector3(6 * i, 0, 8), new Vector3(6 * i, 0, 16));

		AnimateTweenUsingPositionArray panelObject = Panel("PasswordPanel", hudObject);
		passwordpanel panel = panelObject.gameObject.AddComponent<passwordpanel>();
		panel.hud = hud;
		panel.Password = Text("Password", panelObject.gameObject);
		panel.Correct = Text("Correct", panelObject.gameObject, "Correct", false);
		panel.Wrong = Text("Wrong", panelObject.gameObject, "Wrong", false);
		panel.currentHint = Make("HintSerializer", null, "HintSerializer").AddComponent<HintsSerialActivation>();
		// Two hints, each with enemiesNeedtokilled left at 0.
		panel.currentHint.Hints = new[] { new HintsSerialActivation.Hint(), new HintsSerialActivation.Hint() };
		for (int digit = 0; digit <= 9; digit++)
			Make(digit.ToString(), panelObject.gameObject).AddComponent<passwordButton>().Password = panel.Password;
		// No field here keeps these sounds, so their tags are the only handle on them.
		Sound("WrongPassword", null, "WrongPassword");
		Sound("CorrectPassword", null, "CorrectPassword");
		Make("ComputerRoom", null, "ComputerRoom").AddComponent<BoxCollider>();
		for (int i = 1; i <= 2; i++)
		{
			// Both fences share the tag "LaserFence", and each buzz loops and starts playing at
			// once.
			GameObject fence = Make("LaserFence" + i, null, "LaserFence");
			fence.AddComponent<MeshRenderer>();
			AudioSource buzz = fence.AddComponent<AudioSource>();
			buzz.loop = true;
			buzz.Play();
		}

		gasCylinderScript gas = Make("GasCylinderButton", hud.hudItems).AddComponent<gasCylinderScript>();
		gas.gameObject.AddComponent<AudioSource>();
		gas.CylinderSprite = Make("CylinderSprite", gas.gameObject);
		// The bomb timer and its text start hidden under the HUD root.
		gas.timePanel = Make("BombTimer", hudObject, null, false);
		gas.Remtime = Text("BombTime", gas.timePanel);
		// The cylinder is loaded by name from Resources, and the cast gives null when no such
		// asset is found.
		gas.GasCylinder = (GameObject)Resources.Load("GasCylinder", typeof(GameObject));
		gas.ClockTick = new AudioClip();
		gas.Player = player;
	}

	/// <summary>An enemy that patrols between two points, with a gun and a sight trigger.</summary>
	static void Enemy(string name, Vector3 from, Vector3 to)
	{
		// KillEnemyRange and HealthController test this enemy tag, and the enemy starts at its
		// first patrol point.
		GameObject enemy = Make(name, null, Constants.TANK3D_TAG_ENEMY);
		enemy.transform.position = from;
		enemy.AddComponent<BoxCollider>();
		enemy.AddComponent<Animator>();
		enemy.AddComponent<NavMeshAgent>().enabled = false;
		enemy.AddComponent<AIController>();
		enemy.AddComponent<HealthController>();
		// Starts disabled, like the agent that it reads in Update.
		enemy.AddComponent<MoveToIdlePosition>().enabled = false;
		Make("Gun", enemy).AddComponent<EnemyShooting>();
		EnemyGunFire gun = enemy.AddComponent<EnemyGunFire>();
		gun.GunPos = Make("GunPos", enemy);
		// The gun position sits 0.6 units along the enemy's local z, and the muzzle starts
		// inactive.
		gun.GunPos.transform.localPosition = new Vector3(0, 0, 0.6f);
		gun.Muzzle = Make("Muzzle", enemy, null, false);
		EnemyPetrol patrol = enemy.AddComponent<EnemyPetrol>();
		patrol.turningStay = 1;
		// The patrol points are root objects named after the enemy, such as Enemy1Point1, placed
		// at from and to.
		patrol.points = new[] { Make(name + "Point1").transform, Make(name + "Point2").transform };
		patrol.points[0].position = from;
		patrol.points[1].position = to;
	}
}
