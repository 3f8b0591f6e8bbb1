/*
 * Drives a third-person player from a virtual joystick and from UI button handlers, turning the
 * body toward camera-relative stick input and feeding Animator parameters for walking, ladders,
 * ropes, crawling, sneaking and attacks. Update reads the stick each frame and starts a coroutine
 * that turns the player toward the input direction. Public handlers, called from outside this
 * class, switch animation states, show or hide UI buttons, and share the flags isSneak,
 * isAttacking, ROTATE_SPEED and the static Constants and CheckCollide fields. The golf-cart
 * methods parent the player to the cart and back, and while is_inCart is set Update only pins the
 * player to the seat offset. Many actions run as timed sequences through Invoke, LeanTween and
 * coroutines, so their steps finish after the call returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Controller3DExample : MonoBehaviour
{
    /// <summary>
    /// Passed as the t argument of Quaternion.Lerp, which clamps t to 0..1, so 2 snaps the body to
    /// the target in one frame, 0.2 closes 20% of the gap per frame and the crawl value 0.01 closes
    /// only 1%.
    /// </summary>
    public float ROTATE_SPEED = 2f;
    public float movementSpeed = 5f;
    public float runThreshold = 1f;

    private int no_of_taps = 0;
    private int AttackID = 1;
    /// <summary>
    /// Sneak state toggled by OnObjectSneakStart and cleared by the other action handlers; while
    /// set, the capsule on capsuleC is shortened and the follow point lowered.
    /// </summary>
    public bool isSneak = false;

    public GameObject guiding_arrow;
    public GameObject CameraPivot;
    public GameObject CameraAngle;
    public AudioSource footsteps;
    public Vector3 gravity;
    public CNAbstractController MovementJoystick;
    public GameObject HandAnim;
    public CNJoystick playerjoystick;
    CharacterController _characterController;
    public Transform _mainCameraTransform;
    Transform _transformCache;
    Transform _playerTransform;
    public Animator playerAnim;
    public Transform characterControllerCenterSource;
    public Vector3 centerFixOffset;

    public bool isDead = false;
    public Transform ClimbDownPoint;

	public GameObject capsuleC;
	/// <summary>
	/// Static, so it is shared by every instance; set once the first level-2 jump has been made.
	/// </summary>
	public static bool readyForHandJump=false;

    public bool is_sink_in_hand = false;
    public float pValue;
    public bool isChange=false;

    /// <summary>
    /// Capsule on capsuleC, fetched in Start; sneaking sets its height to 2.34 and leaving sneak
    /// restores 9.54.
    /// </summary>
    private CapsuleCollider cp;

    void Awake()
    {
        isUp = false;
        // The hand hint slides to local x -100 and back every 0.5 seconds, and LeanTween's
        // estimated time keeps it moving when the time scale is changed.
        if (HandAnim != null)
        {
            LeanTween.moveLocalX(HandAnim, -100.0f, 0.5f).setLoopPingPong().setUseEstimatedTime(true);
        }
        // The stored preference is one-based, so 1 is subtracted; a retry with the promotional
        // tank takes the discounted weapon's id instead.
        int itemEquipped = PreferenceManager.getItemEquipped() - 1;
        if (Constants.retryWithPromoTank && Constants.discountedWeaponInfo != null)
        {
            itemEquipped = Constants.discountedWeaponInfo.id - 1;
        }
    }

    public static bool buttonPress = false;
    void Start()
    {
        isSneak = false;                
        GetComponent<CheckCollide>().isCrawl = false;
        // Seat offset under the cart; setparent applies it and Update re-applies it every frame
        // while is_inCart is set.
        player_pos = new Vector3(-0.334f, 0f, 0.374f);
        cp = capsuleC.GetComponent<CapsuleCollider>();
        _characterController = GetComponent<CharacterController>();
        // The camera transform is cached here because CommonMovementMethod needs it each frame to
        // turn stick input into world directions.
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _transformCache = GetComponent<Transform>();
        _playerTransform = transform;
    }

    public tk2dUIProgressBar SuperMoveBar;
    public Follow CameraFollowObject;
    public GameObject follow;
    public bool CanTakeSelfiOrPic = false;
    public GameObject PicCam;

    private bool isTrigger = false;
    public GameObject sneakButton;
    public GameObject jumpButton;
    public GameObject crawlButton;
    public GameObject pelvisCollider;

    private void setTriggerTrue()
    {
        isTrigger = true;
    }

    private void setTriggerFalse()
    {
        isTrigger = false;
    }

    /// <summary>
    /// Scans every object tagged "cash" and keeps the one with the smallest squared distance, which
    /// orders the same as true distance without a square root. Returns null when no object carries
    /// the tag. OnLadderUp moves the player onto the result.
    /// </summary>
    public GameObject FindClosestEnemy()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("cash");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
        return closest;
    }

    public int noOfJumps = 0;
    /// <summary>
    /// Each frame: skip while attacking or dead, read and dead-zone the stick, drive the ladder
    /// animation or turn the body, then set the walk state, footsteps, camera follow and the
    /// Translate blend, and clamp height at 0. In the cart only the seat offset is applied.
    /// </summary>
    void Update()
    {
        if (!is_inCart)
        {
            //Input
            if (isAttacking || isDead)
            {
                return;
            }
            float xMovement = MovementJoystick.GetAxis("Horizontal");
            float yMovement = MovementJoystick.GetAxis("Vertical");
            // The camera follow is enabled at the start of every frame and disabled again further
            // down when the stick is below runThreshold, so it stays on only while the player is
            // moving.
            CameraFollowObject.State = Follow.ObjecState.ENABLED;
            if (JamJoystick)
            {
                // StopPlayerAnim sets this flag, so all stick input reads as zero until
                // ReLivePlayerAnim clears it.
                xMovement = yMovement = 0;
            }
            // The dead zone applies only when both axes are small: (0.1, 0.15) becomes zero, but
            // (0.1, 0.3) is kept whole, with its small x included.
            if (Mathf.Abs(xMovement) < 0.2f && Mathf.Abs(yMovement) < 0.2f)
            {
                xMovement = 0;
                yMovement = 0;
            }
            Vector3 movement = new Vector3(xMovement, 0, yMovement);
            // isChange is true when the sign of yMovement differs from the sign of pValue. For
            // example pValue 1 with yMovement -0.5 gives true, pValue 0 with yMovement 0.5 gives
            // true, and pValue 1 with yMovement 0.7 gives false.
            if (pValue > 0 && yMovement > 0)
            {
                isChange = false;
            }
            else if (pValue < 0 && yMovement < 0)
            {
                isChange = false;
            }
            else if (pValue == 0 && yMovement == 0)
            {
                isChange = false;
            }
            else
            {
                isChange = true;
            }
            // On a ladder the vertical axis picks ladderUp or ladderDown and the body is not
            // turned; with the stick at rest, all ladder flags are cleared and gravity is turned
            // off so the player hangs in place.
            if (playerAnim.GetBool("ClimbLadderUp"))
            {
                if (yMovement == 0)
                {
                    playerAnim.SetBool("ladderChange", false);
                    playerAnim.SetBool("ladderUp", false);
                    playerAnim.SetBool("ladderDown", false);
                    GetComponent<Rigidbody>().useGravity = false;
                }
                if (isChange)
                {
                    if (yMovement < 0)
                    {
                        playerAnim.SetBool("ladderUp", false);
                        playerAnim.SetBool("ladderDown", true);
                    }
                    else if (yMovement > 0)
                    {
                        playerAnim.SetBool("ladderUp", true);
                        playerAnim.SetBool("ladderDown", false);
                    }
                    // Cleared so one direction change sets the ladder flags once, until the next
                    // Update works the value out again.
                    isChange = false;
                }
            }
            else
            {
                CommonMovementMethod(movement);
            }
            // runThreshold of 1 compares the raw stick vector, so only pushes of unit length or
            // more, such as full straight ahead or a full diagonal, count as moving; below that,
            // footsteps stop and the follow camera is disabled.
            if (movement.magnitude >= runThreshold)
            {
                if (!footsteps.isPlaying)
                {
                    footsteps.Play();
                    footsteps.loop = true;
                }
                playerAnim.SetInteger("State", 1);
            }
            else
            {
                footsteps.Stop();
                playerAnim.SetInteger("State", 0);
                CameraFollowObject.State = Follow.ObjecState.DISABLED;
            }

            // interval starts at 0 and nothing in this class changes it, so this branch runs each
            // frame.
            if (interval % 10 == 0)
            {
                // The blend input is the stick's full magnitude, e.g. (0.3, 0.4) gives 0.5 and
                // "Translate" 3.0.
                float xFixedMove = Mathf.Sqrt(movement.z * movement.z + movement.x * movement.x);
                // Magnitudes from 0 to 0.4 are sent as 0, so Translate is either 0 or at least
                // 2.4; a full diagonal gives about 1.414 × 6 ≈ 8.49.
                if (xFixedMove > 0 && xFixedMove < 0.4f)
                {
                    xFixedMove = 0;
                }
                playerAnim.SetFloat("Translate", xFixedMove * (6));
            }

            // A negative height is undone by a world-space move up of -y, putting the player back
            // at exactly y = 0.
            if (transform.position.y < 0f)
            {
                transform.Translate(0, -transform.position.y, 0, Space.World);
            }
        }
        else
        {
            // The player is parented to the cart in setparent, so resetting the local position
            // each frame keeps it fixed in the seat whatever the animation does.
            gameObject.transform.localPosition = player_pos;
        }
    }

    private bool is_inCart = false;
    Vector3 player_pos;
    /// <summary>
    /// Takes a 2D input where y means forward and maps it onto the z axis before the shared
    /// camera-relative turning.
    /// </summary>
    void MoveWithEvent(Vector3 inputMovement)
    {
        Vector3 movement = new Vector3(inputMovement.x, 0, inputMovement.y);
        CommonMovementMethod(movement);
    }

    /// <summary>
    /// Turns the input into camera space, drops the vertical part a tilted camera would add, and
    /// normalizes, so the target is a flat unit vector. A zero input stays zero and makes
    /// RotateCoroutine exit at once.
    /// </summary>
    void CommonMovementMethod(Vector3 movement)
    {
        movement = _mainCameraTransform.TransformDirection(movement);
        movement.y = 0;
        movement.Normalize();
        FaceDirection(movement);
    }

    private int interval = 0;

    /// <summary>
    /// Stopping by name ends the rotation started by the previous call, so only the latest
    /// direction is followed; Update calls this every frame the player is not on a ladder.
    /// </summary>
    public void FaceDirection(Vector3 direction)
    {
        StopCoroutine("RotateCoroutine");
        StartCoroutine("RotateCoroutine", direction);
    }

    /// <summary>
    /// Lerps toward the look rotation once per frame and stops when the forward vector is close
    /// enough. For unit vectors, a squared difference of 0.2 means 2 − 2cosθ ≤ 0.2, so cosθ ≥ 0.9,
    /// which is within about 26 degrees.
    /// </summary>
    IEnumerator RotateCoroutine(Vector3 direction)
    {
        if (direction == Vector3.zero)
        {
            yield break;
        }

        Quaternion lookRotation = Quaternion.LookRotation(direction);

        while (true)
        {
            // Each pass lerps from the current rotation, so with ROTATE_SPEED 0.2 the remaining
            // angle shrinks by a fifth per frame: 100 degrees becomes 80, then 64.
            _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookRotation, ROTATE_SPEED);

            yield return null;

            Vector3 diffVector = direction - _playerTransform.forward;
            if (diffVector.sqrMagnitude <= 0.2f)
            {
                break;
            }
        }
    }


    float stepper;

    public bool isAttacking = false;
    /// <summary>
    /// Slides the photo camera's viewport in from x = -0.3. Each frame moves x a fraction stepper
    /// of the remaining gap to 0, and stepper grows by frame time, so the slide ends after about
    /// one second.
    /// </summary>
    IEnumerator TweenCamera()
    {
        stepper = 0;
        Camera cam = PicCam.GetComponent<Camera>();
        cam.rect = new Rect(-0.3f, cam.rect.y, cam.rect.width, cam.rect.height);
        PicCam.SetActive(true);
        while (stepper <= 1f)
        {
            cam.rect = new Rect(Mathf.Lerp(cam.rect.x, 0.0f, stepper), cam.rect.y, cam.rect.width, cam.rect.height);
            stepper += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Starts the super move: with the photo option on, it first sets up the follow camera, hides
    /// the joystick and the checkpoint, and slides the photo camera in. It then sets attack type 3,
    /// drains the bar and ends the attack after one second through EnableButtons. While isAttacking
    /// is set, Update skips all input.
    /// </summary>
    public void OnSuperMoveStart()
    {
        GameObject selfieDirection = GameObject.FindGameObjectWithTag("selfieDirection");
        if (CanTakeSelfiOrPic)
        {
            // This local hides the field of the same name, so the object found by tag is the one
            // whose ScaleAnimation is turned off; the field's object is hidden at the end of the
            // method.
            GameObject HandAnim = GameObject.FindGameObjectWithTag("HandAnim");
            if (HandAnim)
            {
                HandAnim.SetActive(false);
                ScaleAnimation scaleAnimation = HandAnim.GetComponentInParent<ScaleAnimation>();
                scaleAnimation.enabled = false;
            }
            Camera _playerCamera = CameraPivot.GetComponentInChildren<Camera>();
            SmoothFollow sm = _playerCamera.GetComponent<SmoothFollow>();
            sm.distance = 1.96f;
            sm.height = 1.16f;
            sm.isGolfCart = false;
            sm.enabled = true;
            if (selfieDirection != null)
            {
                gameObject.GetComponent<LookAtStickMAn>().enabled = true;
            }
            StartCoroutine(TweenCamera());
            playerjoystick.gameObject.SetActive(false);
            GameObject.FindGameObjectWithTag("checkPt").SetActive(false);
        }
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 3);
        // Invoke runs EnableButtons one second later, which ends the attack through
        // OnSuperMoveEnd.
        Invoke("EnableButtons", 1f);
        StartCoroutine(EnableSuperMove());
        playerjoystick.enabled = false;
        HandAnim.SetActive(false);
    }

    /// <summary>
    /// Called one second after OnSuperMoveStart. The joystick is re-enabled only if its object is
    /// still active, so after the photo branch, which deactivates that object, the joystick stays
    /// off.
    /// </summary>
    public void EnableButtons()
    {
        OnSuperMoveEnd();
        if (playerjoystick.gameObject.activeSelf)
        {
            playerjoystick.enabled = true;
        }
    }

    public void OnSuperMoveEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    /// <summary>
    /// Raises the static push flag for two seconds; OnPushEnd clears it through Invoke.
    /// </summary>
    public void OnPush()
    {
        playerAnim.SetTrigger("Push");
        Constants.PushButtonPressed = true;
        Invoke("OnPushEnd", 2f);
    }

    public void OnPushEnd()
    {
        Constants.PushButtonPressed = false;
    }

    public void OnPullEnd()
    {
        Constants.PullButtonPressed = false;
    }

    public Transform climbUpPoint;
    /// <summary>
    /// Turns off the nav agent and the joystick, plays the climb and lifts the player 0.5 units
    /// over 3 seconds; climbforward then carries on once the lift is done.
    /// </summary>
    public void OnClimb()
    {
        GetComponent<NavMeshAgent>().enabled = false;
        playerjoystick.enabled = false;
        playerAnim.SetTrigger("Climb");
        LeanTween.moveLocalY(this.gameObject, this.gameObject.transform.localPosition.y + 0.5f, 3f);
        StartCoroutine(climbforward());
    }

    /// <summary>
    /// The first wait matches the 3-second lift in OnClimb. The player then turns 0.5 seconds
    /// toward ClimbDownPoint's yaw and moves there over one second, and the joystick is enabled as
    /// that move starts rather than when it ends.
    /// </summary>
    public IEnumerator climbforward()
    {
        yield return new WaitForSeconds(3);
		LeanTween.rotateY(this.gameObject, ClimbDownPoint.rotation.eulerAngles.y, 0.5f);
        yield return new WaitForSeconds(0.5f);
        LeanTween.move(this.gameObject, ClimbDownPoint.position, 1f);
        playerjoystick.enabled =true;
    }

    public void OnWrench()
    {
        playerAnim.SetTrigger("Wrench");
    }

    public void OnFile()
    {
        // The file animation plays only inside a door collider with file cuts left; otherwise the
        // tap does nothing.
        if (Constants.InDoorCollider && Constants.FileCutRemains > 0)
            playerAnim.SetTrigger("File");
    }

    public void HitWithRod()
    {
        playerAnim.SetTrigger("Rod");
    }

    public void OnJump()
    {
        playerAnim.SetTrigger("Jump");
        GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().JumpTutorialEnd();
    }

    public void HitWithHammer()
    {
        playerAnim.SetTrigger("Hammer");
    }

    /// <summary>
    /// Three seconds after the call, all Rigidbody constraints on the door are removed so physics
    /// can move it, and the card button or the key button is hidden, depending on which one is
    /// equipped.
    /// </summary>
    IEnumerator DoorUnlocked(GameObject DoorToUnlocK)
    {
        yield return new WaitForSeconds(3f);
        DoorToUnlocK.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        if (Constants.CardEquiped)
        {
            GameObject.FindGameObjectWithTag("CardButton_main").SetActive(false);
        }
        else
            GameObject.FindGameObjectWithTag("KeyButton").SetActive(false);
        Constants.firsttimedoorunlocked = true;
    }

    public void LetMeDriveGolfCart()
    {
        playerjoystick.gameObject.SetActive(false);
    }

    public void GetOutFromtheCart()
    {
        gameObject.GetComponent<Animator>().SetBool("PlayerDriving", false);
        CameraAngle.GetComponent<SmoothFollow>().target = GameObject.FindGameObjectWithTag("smoothFollowCam").transform;
    }

    /// <summary>
    /// Reverses setparent: clears the cart flags so Update moves the player again, reparents it
    /// under the player-position object, places it at the drive point facing yaw 90, re-enables
    /// every collider on this object, restores field of view 60 and moves the guiding arrow back
    /// above the head.
    /// </summary>
    public void getOutFromCart_E()
    {
        is_inCart = false;
        Constants.is_inCart = false;
        GameObject go= GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
        gameObject.transform.parent = go.transform;
        gameObject.transform.position = GameObject.FindGameObjectWithTag("drivePt").transform.position;
		Vector3 rotation = new Vector3 (0, 90, 0);
		gameObject.transform.rotation = Quaternion.Euler (rotation);
		Collider[] colliders = gameObject.GetComponents<Collider>();
		foreach (Collider c in colliders) {
			c.enabled = true;
		}
        CameraAngle.GetComponent<Camera>().fieldOfView = 60f;
		guiding_arrow.transform.localPosition = new Vector3 (0, 2.59f, 0);
        StartCoroutine(stopCam());
    }

    /// <summary>
    /// Runs 0.1 seconds after leaving the cart; it turns off SmoothFollow and sets a fixed camera
    /// pose. When the cart touched the escape area, it sends the nav agent to the escape
    /// checkpoint.
    /// </summary>
    IEnumerator stopCam()
    {
        yield return new WaitForSeconds(0.1f);
        CameraAngle.GetComponent<SmoothFollow>().enabled = false;
        CameraAngle.transform.localPosition = new Vector3(0.0f, 3.74f, -5.19f);
        Vector3 rot = new Vector3(14.75f, 90.0f, 0.0f);
        CameraAngle.transform.rotation = Quaternion.Euler(rot);
        if (Constants.is_cart_touched_escape)
        {
            gameObject.GetComponent<NavMeshAgent>().destination = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT).transform.position;
            gameObject.GetComponent<Animator>().SetBool("movingForTakeSelfie", true);
        }
        playerjoystick.gameObject.SetActive(true);
    }

    /// <summary>
    /// The parenting in setparent runs 0.05 seconds later through Invoke rather than at once.
    /// </summary>
    public void enableDriving_E()
    {
        Invoke("setparent", 0.05f);
    }

    void setparent()
    {
        // Setting is_inCart first makes Update pin the player to player_pos under the cart from
        // the next frame on.
        is_inCart = true;
        GameObject go = GameObject.FindGameObjectWithTag("PlayerGolfCart");
        gameObject.transform.parent = go.transform;
        gameObject.transform.localPosition = player_pos;
        guiding_arrow.transform.localPosition = new Vector3(0.51f, 3.88f, -1.98f);
        Constants.is_inCart = true;
        CameraAngle.GetComponent<Camera>().fieldOfView = 77f;
        CameraAngle.GetComponent<SmoothFollow>().enabled = true;
        CameraAngle.GetComponent<SmoothFollow>().target = GameObject.FindGameObjectWithTag("GolfCamPosition").transform;
        playerjoystick.gameObject.SetActive(true);
    }

    /// <summary>
    /// The action buttons share one pattern. A tap first leaves crawl, once CheckCollide no longer
    /// allows crawling, or leaves sneak, once CheckCollide.isSneak is clear, and shows the matching
    /// button again. Only when neither state applies does the button's own action run.
    /// </summary>
    public void OnJumpStart()
    {
        if (playerAnim.GetBool("Crawl") && !GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            jumpButton.SetActive(true);
            CheckCollide.isNowCrawling = false;
		}
        else if (isSneak)
        {
            if (!GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
				jumpButton.SetActive(true);
                // 9.54 is the standing capsule height; sneaking uses 2.34.
                cp.height = 9.54f;
                playerAnim.speed = 1;
            }
        }
        else
        {
            playerAnim.SetTrigger("Jump");
            // Counts jumps only on level 2, and the tutorial flags are set only on the first one,
            // when noOfJumps becomes 1.
            if (Constants.Selected_Level == 2)
            {
                noOfJumps++;
                if (noOfJumps == 1)
                {
                    tutorialScripts.jumpCrossed = true;
					readyForHandJump = true;
                }
            }
        }
    }

	public void OnHandJumpStart(){
        if (playerAnim.GetBool("Crawl") && !GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            CheckCollide.isNowCrawling = false;
        }
        else if (isSneak)
        {
            if (!GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
                GetComponent<CheckCollide>().HandJumpButton.SetActive(true);
                cp.height = 9.54f;
                playerAnim.speed = 1;
            }
        }
        else if (GetComponent<CheckCollide>().rightHandAnim)
        {
            playerAnim.SetTrigger("RightHandJump");
        }
        else
        {
            playerAnim.SetTrigger("HandJump");
        }
	}
    private bool isUp = false;
    public void OnLadderUp()
    {
        if (playerAnim.GetBool("Crawl") && !GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            CheckCollide.isNowCrawling = false;
        }
        else if (isSneak)
        {
            if (!GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
                GetComponent<CheckCollide>().ladder.SetActive(true);
                cp.height = 9.54f;
                playerAnim.speed = 1;
            }
        }
        else
        {
            // Toggles the ladder state. Entering snaps the player onto the nearest "cash"-tagged
            // object, and leaving turns gravity back on, which Update turns off while the stick
            // rests on the ladder.
            if (playerAnim.GetBool("ClimbLadderUp"))
            {
                GetComponent<Rigidbody>().useGravity = true;
                playerAnim.SetBool("ClimbLadderUp", false);
            }
            else
            {
                playerAnim.SetBool("ClimbLadderUp", true);
                gameObject.transform.position = FindClosestEnemy().transform.position; 
                isUp = true;
            }
        }
    }

    public void OnRopeBalance()
    {
        if(playerAnim.GetBool("Crawl") && !GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            CheckCollide.isNowCrawling = false;
        }
        else if (isSneak)
        {
            if (!GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
                GetComponent<CheckCollide>().RopeClimbButton.SetActive(true);
                cp.height = 9.54f;
                playerAnim.speed = 1;
            }
        }
        else
        {
            playerAnim.SetBool("ropeBalance", true);
            isUp = true;
        }
    }

	public void OnRopeUp(){
        if (playerAnim.GetBool("Crawl") && !GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            CheckCollide.isNowCrawling = false;
        }
        else if (isSneak)
        {
            if (!GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
                GetComponent<CheckCollide>().rope.SetActive(true);
                cp.height = 9.54f;
                playerAnim.speed = 1;
            }
        }
        else
        {
            // When no object carries the "ladderCollider" tag, the facing step is skipped and the
            // climb still starts.
            GameObject go = GameObject.FindGameObjectWithTag("ladderCollider");
            if (go != null)
            {
                go.GetComponent<RopeCollider>().lookAt(this.gameObject);
            }
            playerAnim.SetBool("RopeClimbUp", true);
		}
	}

    public void OnObjectClimbStart()
    {
        if(playerAnim.GetBool("Crawl") && !GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            CheckCollide.isNowCrawling = false;
        }
        else if (isSneak)
        {
            playerAnim.SetBool("sneak", false);
            follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
            cp.enabled = true;
            isSneak = false;
            sneakButton.SetActive(false);
            GetComponent<CheckCollide>().rope.SetActive(true);
            cp.height = 9.54f;
            playerAnim.speed = 1;
            GetComponent<CheckCollide>().setActiveTrue(GetComponent<CheckCollide>().ClimbOnObstacleButton);
        }
        else
        {
            playerAnim.SetTrigger("ClimbOnObject");
        }
    }

    public void OnObjectSneakStart()
    {
        // Level-3 tutorial step: a counter below 10 is raised to 10 and sneak-out is armed, a
        // counter of 11 or more becomes 12, and exactly 10 is left as it is.
        if(Constants.Selected_Level == 3 && Constants.tutorialIncremental < 10) {
            Constants.tutorialIncremental = 10;
            incrementTutorial.ReadySneakOut = true;
        }
        else if(Constants.Selected_Level == 3 && Constants.tutorialIncremental >= 11)
        {
            Constants.tutorialIncremental = 12;
        }
        if(playerAnim.GetBool("Crawl") && !GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            CheckCollide.isNowCrawling = false;
        }
        else
        {
            // Toggles sneak: entering it lowers the follow point, shortens the capsule and speeds
            // the animator to 1.75; leaving waits until CheckCollide.isSneak is clear.
            if (!isSneak)
            {
                playerAnim.SetBool("sneak", true);
                isSneak = true;
                playerAnim.speed = 1.75f;
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, -1f, follow.transform.localPosition.z);
                cp.height = 2.34f;
            }
            else if (isSneak && !GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
                jumpButton.SetActive(true);
                cp.height = 9.54f;
                playerAnim.speed = 1;
            }
        }       
    }

    public void OnObjectCrawlStart()
    {
        // When CheckCollide allows crawling, the crawl starts with ROTATE_SPEED 0.01, so turning
        // becomes very slow, and animator speed 2; other states leave crawl and restore 0.2 and 1.
        if(GetComponent<CheckCollide>().isCrawl)
        {
            ROTATE_SPEED = 0.01f;
            playerAnim.SetBool("Crawl", true);
            playerAnim.speed = 2;
            CheckCollide.isNowCrawling = true;
        }
        else if (isSneak)
        {
            if (!GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
                GetComponent<CheckCollide>().crawlButton.SetActive(true);
                cp.height = 9.54f;
                playerAnim.speed = 1;
            }
        }
        else if (!GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            jumpButton.SetActive(true);
            CheckCollide.isNowCrawling = false;
        }
    }

    public void OnRopeClimbStart()
    {
        if(playerAnim.GetBool("Crawl") && !GetComponent<CheckCollide>().isCrawl)
        {
            playerAnim.SetBool("Crawl", false);
            crawlButton.SetActive(false);
            ROTATE_SPEED = 0.2f;
            playerAnim.speed = 1;
            CheckCollide.isNowCrawling = false;
        }
        else if (isSneak)
        {
            if (!GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
                GetComponent<CheckCollide>().rope.SetActive(true);
                cp.height = 9.54f;
                playerAnim.speed = 1;
            }
        }
        else
        {
            GameObject go = GameObject.FindGameObjectWithTag("ladderCollider");
            if (go != null) {
                go.GetComponent<RopeCollider>().lookAt(this.gameObject);
            }
            // CheckCollide places the player on the rope before the climb flag is set, so the
            // climb animation starts from that position.
            GetComponent<CheckCollide>().setRopePosition();
            playerAnim.SetBool("RopeClimbUp", true);
        }
    }

    /// <summary>
    /// Ends a rope climb by clearing RopeClimbUp, except when sneaking, where it leaves sneak
    /// instead once CheckCollide allows it.
    /// </summary>
    public void OnRopeClimbFinish()
    {
        if (isSneak)
        {   
            if (!GetComponent<CheckCollide>().isSneak)
            {
                playerAnim.SetBool("sneak", false);
                follow.transform.localPosition = new Vector3(follow.transform.localPosition.x, 1f, follow.transform.localPosition.z);
                cp.enabled = true;
                isSneak = false;
                sneakButton.SetActive(false);
                jumpButton.SetActive(true);
                cp.height = 9.54f;
                playerAnim.speed = 1;
                CheckCollide.isNowCrawling = false;
            }
        }
        else
        {
            playerAnim.SetBool("RopeClimbUp", false);
        }
    }

    public void OnAtackStart()
    {
        playerAnim.SetTrigger("Jump");
    }
    public void OnStabAtackStart()
    {
        // The tap counter is reset to 0 whenever attacks are enabled, so it only grows while
        // Constants.AttackEnabled is off.
        no_of_taps++;
        if (Constants.AttackEnabled)
        {
            isAttacking = true;
            UpdateAttackStateMachine();
            playerAnim.SetInteger("AttackType", 5);
            no_of_taps = 0;
        }
    }
    public void OnStrangleAtackStart()
    {
        // Strangling starts only when the child KillEnemyRange has an enemy in range; the same
        // constant sets the animation type and is passed to KillEnemy.
        if (playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().EnemyInKillRange != null)
        {
            isAttacking = true;
            UpdateAttackStateMachine();
            playerAnim.SetInteger("AttackType", KillEnemyRange.STRANGLED);
            playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().KillEnemy(KillEnemyRange.STRANGLED);
        }
    }
    public void OnPunchAtackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 1);
    }
    public void OnKickAtackStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 4);
    }
    public void OnKickAtackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }
    /// <summary>
    /// Only clears the static buttonPress flag; isAttacking and the animator are left as they are.
    /// </summary>
    public void OnAtackEnd()
    {
        buttonPress = false;
    }
    public void OnStrangleAtackEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }
    public void OnDownDefenseStart()
    {
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 2);
    }
    public void OnDownDefenseEnd()
    {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    /// <summary>
    /// Supermove Bar UI
    /// </summary>
    IEnumerator EnableSuperMove()
    {
        int j = 0;
        float barValue = 1f;
        while (j <= 100)
        {
            SuperMoveBar.Value = barValue;
            barValue -= 0.06f;
            j += 6;
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Random.Range with ints excludes 100, so 51 to 99 (49 of 100 values) return 1, the punch
    /// type, and 0 to 50 return 4, the kick type.
    /// </summary>
    public int RandomKick()
    {
        return (Random.Range(0, 100) > 50 ? 1 : 4);
    }
    
    /// <summary>
    /// Copies isAttacking into the Attacking bool after logging AttackVal; every attack start and
    /// end calls it, so the animator flag follows the field.
    /// </summary>
    private void UpdateAttackStateMachine()
    {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);
    }

    bool JamJoystick = false;
    /// <summary>
    /// Stops the player from moving and plays the salute; the stick stays zeroed until
    /// ReLivePlayerAnim is called.
    /// </summary>
    public void StopPlayerAnim()
    {
        JamJoystick = true;
        playerAnim.SetTrigger("Salute");
    }

    public void ReLivePlayerAnim()
    {
        JamJoystick = false;
    }
}
