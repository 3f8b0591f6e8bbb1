/*
 * Tests world scripts that act without player input: enemy patrol and chasing, weapon colliders,
 * level-gated scenery, level 3 setup scripts, the tunnel transition and camera helpers. Tests
 * either load a scene with Gameplay or build the fewest objects a script needs and wire its public
 * fields. They then advance time with Engine.Frame or Engine.Run and compare positions, active
 * flags and animator parameters. Constants.Selected_Level and PreferenceManager values are set
 * before the first frame, when the level-gated scripts are expected to act.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void EnemiesPatrolBetweenTheirPointsTurnBackAndSeeThePlayer()
	{
		Gameplay();
		GameObject enemy = Find("Enemy1");
		// Enemy1 is at (6, 0, 8) by 1.9 s and at (6, 0, 16) by 4.5 s. At 6 s it is between them on
		// the way back, and by 8 s it is at (6, 0, 8) again.
		Engine.Run(1.9f);
		Assert.Equal(new Vector3(6, 0, 8), enemy.transform.position);
		Engine.Run(2.6f);
		Assert.Equal(new Vector3(6, 0, 16), enemy.transform.position);
		Engine.Run(1.5f);
		Assert.InRange(enemy.transform.position.z, 9, 15.5f);
		Engine.Run(2);
		Assert.Equal(new Vector3(6, 0, 8), enemy.transform.position);

		// Touching the player sets CollideToPlayer, and OnTriggerExit clears it.
		Engine.Touch(enemy, Find("Player"));
		Assert.True(enemy.GetComponent<EnemyPetrol>().CollideToPlayer);
		Engine.Touch(enemy, Find("Player"), "OnTriggerExit");
		Assert.False(enemy.GetComponent<EnemyPetrol>().CollideToPlayer);
	}

	[Fact]
	public void AnEnemyWithSetTargetWalksToThePlayer()
	{
		Make("Player", "Player").transform.position = new Vector3(10, 0, 0);
		GameObject chaser = Make("Chaser");
		Animator animator = chaser.AddComponent<Animator>();
		NavMeshAgent agent = chaser.AddComponent<NavMeshAgent>();
		// The agent starts disabled and is enabled within 2.1 s, when walking begins. The chaser
		// stops between x = 9 and 10, short of the player at 10, with is_walking cleared.
		agent.enabled = false;
		chaser.AddComponent<follow_player>().agent = agent;
		chaser.AddComponent<set_target>();
		Engine.Run(2.1f);
		Assert.True(agent.enabled && animator.GetBool("is_walking"));
		Engine.Run(3.5f);
		Assert.InRange(chaser.transform.position.x, 9, 10);
		Assert.False(animator.GetBool("is_walking"));
	}

	[Fact]
	public void WeaponCollidersSwitchOnAndOffByAnimationEvent()
	{
		weaponColliderHandler handler = Make("Soldier").AddComponent<weaponColliderHandler>();
		handler.weapons = new[] { Body("Knife") };
		// SendMessage calls the handlers by name, as an animation event would, and each call
		// toggles the knife's collider.
		handler.SendMessage("disable_weapon_collider");
		Assert.False(handler.weapons[0].GetComponent<Collider>().enabled);
		handler.SendMessage("enable_weapon_collider");
		Assert.True(handler.weapons[0].GetComponent<Collider>().enabled);
	}

	[Fact]
	public void SceneryLightsLavaEyeAndArrowsActOnTheirLevel()
	{
		Constants.Selected_Level = 2;
		GameObject player = Body("Player", "Player");
		turnLightsOn lights = Make("Lights").AddComponent<turnLightsOn>();
		// isNeedTurnOnonStart and lava.level both match Selected_Level 2. The five lights start
		// inactive so the timing of their switching can be checked.
		lights.isNeedTurnOnonStart = 2;
		lights.Lights_List = new GameObject[5];
		for (int i = 0; i < 5; i++)
			(lights.Lights_List[i] = Make("Light" + i)).SetActive(false);
		lavaActivatn lava = Body("Lava").AddComponent<lavaActivatn>();
		lava.GetComponent<Collider>().enabled = false;
		lava.level = 2;
		enable_guid_arrow guide = Make("Guide").AddComponent<enable_guid_arrow>();
		guide.arrow_group = Make("GuideArrows");
		guide.arrow_group.SetActive(false);
		GameObject bobbing = Make("Arrow");
		bobbing.AddComponent<point_arrow>();
		skulleyeanimat skull = Make("Skull").AddComponent<skulleyeanimat>();
		skull.eye = Make("Eye");
		skull.waittime = 0.5f;
		remove_arrow arrow = Body("ArrowTrigger").AddComponent<remove_arrow>();
		arrow.is_next_active = true;
		arrow.current_chunk = Make("Chunk1");
		arrow.next_chunk = Make("Chunk2");
		arrow.next_chunk.SetActive(false);

		// After one frame the eye is on and the guide arrows stay off. By 0.6 s the eye is off and
		// the arrow's local y is between 20 and 40. By 1.6 s the lava collider and the first light
		// are on but not the second, and by 4.1 s the fifth light is on.
		Engine.Frame();
		Assert.True(skull.eye.activeSelf);
		Assert.False(guide.arrow_group.activeSelf);
		Engine.Run(0.6f);
		Assert.False(skull.eye.activeSelf);
		Assert.InRange(bobbing.transform.localPosition.y, 20, 40);
		Engine.Run(1);
		Assert.True(lava.GetComponent<Collider>().enabled && lights.Lights_List[0].activeSelf);
		Assert.False(lights.Lights_List[1].activeSelf);
		Engine.Run(2.5f);
		Assert.True(lights.Lights_List[4].activeSelf);

		// By the next frame the trigger's component has been destroyed (a destroyed Unity object
		// compares as false), the current chunk is hidden and, since is_next_active is set, the
		// next chunk is shown.
		Engine.Touch(arrow.gameObject, player);
		Engine.Frame();
		Assert.False(arrow || arrow.current_chunk.activeSelf);
		Assert.True(arrow.next_chunk.activeSelf);
	}

	[Fact]
	public void SuperMoveIntroductionCriticalShotJetSkiEscapePointAndCamera()
	{
		// Level 3 is set before the first frame. That frame shows the super move hand, button and
		// enemies, disables the joystick and attack button, stores the super move tutorial as 1,
		// sets JetSky and starts a LeanTween on the shot.
		Constants.Selected_Level = 3;
		PreferenceManager.setEscapeLevel(3);
		supermoveintroduction intro = Make("Intro").AddComponent<supermoveintroduction>();
		intro.joystick = Make("Joystick").AddComponent<CNJoystick>();
		intro.AttackButton = Body("AttackButton").GetComponent<Collider>();
		intro.HandAnim = Make("Hand");
		intro.SuperMoveButton = Make("SuperMove");
		intro.supermoveEnemies = Make("SuperMoveEnemies");
		foreach (GameObject go in new[] { intro.HandAnim, intro.SuperMoveButton, intro.supermoveEnemies })
			go.SetActive(false);
		GameObject shot = Make("CriticalShot");
		shot.AddComponent<critical_shot>();
		Animator rider = Make("Rider").AddComponent<Animator>();
		rider.gameObject.AddComponent<jetsky_sitting_style>();
		level7EscapePoint escape = Make("Escape").AddComponent<level7EscapePoint>();
		escape.EscapePoint = Make("EscapePoint");
		escape.EscapePoint.SetActive(false);
		setCameraTarget cameraTarget = Make("CameraSwitch").AddComponent<setCameraTarget>();
		cameraTarget.camera = Make("OtherCamera");
		cameraTarget.camera.SetActive(false);

		Engine.Frame();
		Assert.True(intro.HandAnim.activeSelf && intro.SuperMoveButton.activeSelf && intro.supermoveEnemies.activeSelf);
		Assert.False(intro.joystick.enabled || intro.AttackButton.enabled);
		Assert.Equal(1, PreferenceManager.getSuperMoveTutorial());
		Assert.True(rider.GetBool("JetSky") && LeanTween.isTweening(shot));
		// At 0.5 s the shot's scale is between 1.3 and 1.42. By 3.1 s the tween has finished and
		// the scale is back at 1.
		Engine.Run(0.5f);
		Assert.InRange(shot.transform.localScale.x, 1.3f, 1.42f);
		Engine.Run(2.6f);
		Assert.False(LeanTween.isTweening(shot));
		Assert.Equal(1, shot.transform.localScale.x, 3);

		// Each call activates the object assigned to its field.
		escape.EnableEscapePoint();
		cameraTarget.enableCamera();
		Assert.True(escape.EscapePoint.activeSelf && cameraTarget.camera.activeSelf);
	}

	[Fact]
	public void TheTunnelJumpsThePlayerOnBehindAFade()
	{
		// FadeSound is created so the tunnel has a sound to play. The player sits under
		// PlayerPosition at local x 1.
		Make("FadeSound", "FadeSound").AddComponent<AudioSource>();
		GameObject holder = Make("PlayerPosition");
		GameObject player = Body("Player", "Player", holder);
		NavMeshAgent agent = player.AddComponent<NavMeshAgent>();
		player.transform.localPosition = new Vector3(1, 0, 0);
		tunnelpassgae tunnel = Body("Tunnel").AddComponent<tunnelpassgae>();
		tunnel.end_position_offset = new Vector3(0, 0, 50);
		tunnel.fadeIn = Make("Fade");
		tunnel.fadeIn.AddComponent<tk2dSprite>();
		tunnel.fadeIn.SetActive(false);
		Engine.Frame();
		// The touch shows the fade, plays the sound, disables the agent and moves the holder to
		// (0, 0, 50). By 0.4 s the agent is on again and the player is at (1, 0, 50), his local
		// offset plus the holder's position.
		Engine.Touch(tunnel.gameObject, player);
		Assert.True(tunnel.fadeIn.activeSelf && Find<AudioSource>("FadeSound").isPlaying);
		Assert.False(agent.enabled);
		Assert.Equal(new Vector3(0, 0, 50), holder.transform.position);
		Engine.Run(0.4f);
		Assert.True(agent.enabled);
		Assert.Equal(new Vector3(1, 0, 50), player.transform.position);
		// After 11 more seconds the fade object is inactive and its sprite alpha reads 255.
		Engine.Run(11);
		Assert.False(tunnel.fadeIn.activeSelf);
		Assert.Equal(255, tunnel.fadeIn.GetComponent<tk2dSprite>().color.a);
	}

	[Fact]
	public void CamerasFollowBehindTheTargetAndTransformsHoldTheirPose()
	{
		GameObject target = Make("Target");
		SmoothFollow follow = Make("Camera").AddComponent<SmoothFollow>();
		follow.target = target.transform;
		GameObject parent = Make("Parent");
		// The parent is yawed 45 degrees, yet after three seconds the marker faces world forward
		// at local scale 2.4.
		parent.transform.rotation = Quaternion.Euler(0, 45, 0);
		GameObject marker = Make("Marker", null, parent);
		marker.AddComponent<pointToCamera>();
		marker.AddComponent<maintainLocalScale>();
		// With the target at the origin, the camera settles at (0, 3, -10), 10 behind and 3 above,
		// looking slightly down along about (0, -0.29, 0.96).
		Engine.Run(3);
		Assert.True(Vector3.Distance(new Vector3(0, 3, -10), follow.transform.position) < 0.05f);
		Assert.True(Vector3.Distance(new Vector3(0, -0.29f, 0.96f), follow.transform.forward) < 0.01f);
		Assert.Equal(new Vector3(2.4f, 2.4f, 2.4f), marker.transform.localScale);
		Assert.True(Vector3.Distance(Vector3.forward, marker.transform.forward) < 0.001f);

		// When the target is yawed 90 degrees, the camera moves behind it to (-10, 3, 0) within
		// three seconds, so the follow offset turns with the target.
		target.transform.rotation = Quaternion.Euler(0, 90, 0);
		Engine.Run(3);
		Assert.True(Vector3.Distance(new Vector3(-10, 3, 0), follow.transform.position) < 0.1f);
	}
}
