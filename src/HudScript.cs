/*
 * Runs the in-level HUD of a Unity scene: it tallies cash and health pickups, runs a countdown
 * with a draining clipped bar, and handles pause, resume, fail, win and revive, plus the buttons
 * that leave the level. A level starts when onMissionContinuePressed hides the mission screen and,
 * outside survival mode, starts the two timer coroutines. It ends through gameOver or lvlComplete,
 * each of which schedules delayed work with Invoke and a coroutine before showing the
 * levelFailComplete panel. The levelOver field and the static Constants flags isGameOver and
 * IsGamePause are shared by these paths and decide whether a late timer or a delayed pause still
 * acts. Leaving the level loads LoadingScene or a named scene, after an optional interstitial ad
 * and, for replays, an energy check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Timers;

public class HudScript : MonoBehaviour
{
    public GameObject cartButton,pauseBtn;
    public SkinnedMeshRenderer person_cap_mesh, person_body_mesh;
    public GameObject player;
    public TextMesh txtCash;
    public TextMesh txtCoin;
    public TextMesh txtLvl;

    public TextMesh txtEnemyCount;
    public TextMesh txtEscapeCount;
    public TextMesh missionDetail;
    public TextMesh missionDetail1;

    private bool reviveloadflag = false;

    public GameObject HealthBar,PowerBar;

    public tk2dSprite hBarSprite;
    public bool missionStarted = false;

    public GameObject levelFailComplete,hudItems,gameItems;
    float currentPower=1;
   
    public GameObject PropPositions, CriticalShot;
    public GameObject SuperMove, KickButton;
    public AudioSource plusBtnSound,FollowMe;
    public StickManSpawnManager spawnManager;
    /// <summary>
    /// Cash picked up in this level only. lvlComplete adds it, with any CashBonus values, to the
    /// stored total.
    /// </summary>
    int collectedCash = 0;
    public AnimateTweenUsingPositionArray RateUs,LevelUp,MissionScreen,EquipPanel;
    public GameObject cameraEffect,cameraEffect2;
    public GameObject jumpButton, GunBuuton,fistbutton;
    public AnimateTweenUsingPositionArray pausePanel_;
    public tk2dCamera hudCamera;
    public tk2dClippedSprite TimerSprite;

    /// <summary>
    /// Countdown length in seconds. startTimer's yellow and red thresholds are half and a quarter
    /// of it, by integer division: 60 gives 30 and 15.
    /// </summary>
    public int timeToComplete = 60;
    public TextMesh timerText;
    public AudioSource playerWin;
    public AudioSource playerLoose;
    public AudioSource BGMusic;
    public tk2dUIProgressBar healthBar;
    public GameObject timepanel;
    public TextMesh levelUpScreenVal;
    public AudioSource levelUpSound;
    public bool GameCompleteEarned = false;
    /// <summary>
    /// Set on a win or a loss and cleared by OnRevivePressed. startTimer reads it so that a
    /// countdown ending later does not fail the level again.
    /// </summary>
    private bool levelOver = false;
    public GameObject fireButtons;
    #region MopubDelegates
    public static event Action OnRefillBtnPressed;

    #endregion MopubDelegates



    public void setLevelOver()
    {
        levelOver = true;
    }

    public bool getLevelOver()
    {
        return levelOver;
    }


    public string zoneId;
    public tk2dSprite OverLay;
    
    /// <summary>
    /// Resets the static per-level state each time the HUD is enabled. isGameOver starts true, and
    /// only showLvlCompleteAfterDelay clears it. Survival mode hides the time panel, matching
    /// onMissionContinuePressed, which starts no countdown in that mode.
    /// </summary>
    private void OnEnable()
    {
       
        Constants.IsGamePause = false;
        Constants.isPlayPressed = true;

        if(Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL){
            timepanel.SetActive(false);

        }

        // The super move button appears only once its tutorial preference equals 1.
        if(PreferenceManager.getSuperMoveTutorial() == 1){
            SuperMove.SetActive(true);
        }
        
        AdManager.LoadMopub();

        

        Constants.cashcollected = 0;
        Constants.lastSurvKilled = 0;
        Constants.isGameOver = true;
    }
    /// <summary>
    /// Clears all rigidbody constraints on every object tagged Level4Door, so physics can move the
    /// doors. Each tagged object needs a Rigidbody, or the access throws.
    /// </summary>
    void UnlockLevel4doors()
    {
        GameObject[] jailDoors = GameObject.FindGameObjectsWithTag("Level4Door");
        foreach (GameObject jailDoor in jailDoors)
        {
            jailDoor.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Controls stay hidden until onMissionContinuePressed. That method moves the mission screen
    /// from position 0 to position 1 and shows hudItems.
    /// </summary>
    void Start()
    {
        UpdateCash();
        
        hudItems.SetActive(false);    
        MissionScreen.MoveToPostion(0);
    }

    /// <summary>
    /// Adds to both the local tally and the static Constants.cashcollected: 0 + 25 shows 25.
    /// </summary>
    public void onCashPicked(int val)
    {
        collectedCash = collectedCash + val;
        Constants.cashcollected = Constants.cashcollected + val;
        UpdateCash();
    }

    /// <summary>
    /// Heals only a living player below full health, capped at TotalHealth: health 80 with
    /// TotalHealth 100 and val 30 gives 100. A dead or full player is unchanged, but the bar is
    /// redrawn either way.
    /// </summary>
    public void onHealthPicked(int val)
    {
        HealthController player_health = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
        if(player_health.health!=0 && player_health.health< player_health.TotalHealth)
            player_health.health = Mathf.Min(player_health.health + val, player_health.TotalHealth);
        updateHealthBar(player_health.health / player_health.TotalHealth);
        
    }

    /// <summary>
    /// Seconds left. startTimer counts it down and onTimePicked raises it.
    /// </summary>
    int TimeToComplete_Timer;
    /// <summary>
    /// Fraction of the timer bar drained per scaled second, set by TimerProgress and onTimePicked.
    /// </summary>
    float rate;
    public void onTimePicked(int val)
    {
        // Adds seconds to the running countdown. The drain rate is recomputed so that what is left
        // of the bar lasts the new total: a full bar and 60 + 10 give a rate of 1/70 per second.
        // The bar is not refilled.
        TimeToComplete_Timer += val;
        rate = i_timerBar / (TimeToComplete_Timer * 1.0f);
    }

    /// <summary>
    /// Health at or below zero fails the level. In survival mode this run's kill count is saved,
    /// and the best is raised when beaten: a best of 12 and a run of 15 store 15.
    /// </summary>
    public void onPlayerHit(float health, float MaxHealth)
    {
        updateHealthBar(health / MaxHealth);
        if (health <= 0)
        {
            gameOver();
            if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
            {
                PreferenceManager.setSurvLast(Constants.lastSurvKilled);
                if (PreferenceManager.getSurvLast() > PreferenceManager.getSurvivalMax())
                {
                    PreferenceManager.setSurvivalMax(PreferenceManager.getSurvLast());
                }
            }
        }
    }

    /// <summary>
    /// Shows the seconds left as mm:ss once per second: 75 reads "01:15". The loop runs while the
    /// counter is at least 0, so "00:00" is shown before it exits. The counter is decremented after
    /// display, so each colour check uses the next second.
    /// </summary>
    IEnumerator startTimer()
    {
        TimeToComplete_Timer = timeToComplete;
        bool Yellow_Red = true;
        ScaleAnimation scaleAnim =  timerText.GetComponent<ScaleAnimation>();
        while (TimeToComplete_Timer >= 0)
        {
            int mins = (TimeToComplete_Timer / 60);
            int secs = TimeToComplete_Timer % 60;
            timerText.text = mins.ToString("00") + ":" + secs.ToString("00");
            TimeToComplete_Timer--;
            // With 60 seconds the text turns yellow and pulses gently when the counter reaches 30.
            // Yellow_Red then stays false, so this branch runs once.
            if (TimeToComplete_Timer <= timeToComplete / 2 && Yellow_Red)
            {
                timerText.color = Color.yellow;
                Yellow_Red = false;

                scaleAnim.enabled = true;
                scaleAnim.intensity = 0.5f;
                scaleAnim.limit = 0.1f;
               
            }
            else if (TimeToComplete_Timer <= timeToComplete / 4 && !Yellow_Red)
            {
                timerText.color = Color.red;

                scaleAnim.enabled = true;
                scaleAnim.intensity = 1f;
                scaleAnim.limit = 0.2f;
            }
            else
            {
               
                // Reached above half time and on ticks between the yellow and red thresholds: the
                // pulse is switched off.
                timerText.GetComponent<ScaleAnimation>().enabled = false;
            }


            // WaitForSeconds uses scaled time, so the 0.2 slow motion of the fail and win
            // sequences slows the countdown too.
            yield return new WaitForSeconds(1f);
            

        }

        // A win sets isGameOver to false in showLvlCompleteAfterDelay, and a loss sets levelOver,
        // so a timer that runs out after either does not fail the level again.
        if (Constants.isGameOver && !levelOver)
        {
            gameOver();
        }
        
    }
    /// <summary>
    /// Fraction of the timer bar left, from 1 down to 0. onTimePicked reads it.
    /// </summary>
    float i_timerBar = 1;
    /// <summary>
    /// Drains the bar each frame by deltaTime times rate: at rate 1/60 it empties after 60 scaled
    /// seconds. The clip width equals the fraction left. It runs alongside startTimer and is not
    /// linked to it.
    /// </summary>
    IEnumerator TimerProgress()
    {
        rate = 1.0f / (timeToComplete * 1f);
        i_timerBar = 1.0f;
        while (i_timerBar > 0)
        {
            i_timerBar -= Time.deltaTime * rate;

            TimerSprite.ClipRect = new Rect(0, 0, i_timerBar, 1);

            yield return 0;
        }
    }

    public void updateHUD()
    {
    }

    /// <summary>
    /// Works only after the mission has started. The panel moves in now, but GamePauseCoroutine
    /// freezes the game 0.9 s later.
    /// </summary>
    public void OnPausePressed()
    {
        if (missionStarted)
        {
            Constants.IsGamePause = true;
            hudItems.SetActive(false);
            pausePanel_.MoveToPostion(0);
            StartCoroutine(GamePauseCoroutine());
        }
    }

    IEnumerator GamePauseCoroutine()
    {
        yield return new WaitForSeconds(0.9f);
        // A resume within the 0.9 s clears IsGamePause, and the game is not paused after all.
        if (Constants.IsGamePause)
            Methods.pauseGame();

    }

    /// <summary>
    /// Controls return 0.9 s after a resume, and only if a mission is running.
    /// </summary>
    IEnumerator GameResumeCoroutine()
    {
        yield return new WaitForSeconds(0.9f);
        if (missionStarted)
        {
            hudItems.SetActive(true);
        }
    }
    
    /// <summary>
    /// The game resumes at once, while the controls wait for GameResumeCoroutine.
    /// </summary>
    public void OnResumePressed()
    {
        Constants.IsGamePause = false;
        if (pausePanel_ != null)
        {
            pausePanel_.MoveToPostion(1);
        }
        StartCoroutine(GameResumeCoroutine());
        Methods.resumeGame();
    }
    /// <summary>
    /// Hides the win/fail panel through LevelWinFail, restores time scale 1 (the fail spin leaves
    /// it at 0.2) and music volume 0.69, and sets the mode back to ESCAPE. onMenuPressedRoutine is
    /// started by its string name, so renaming the method breaks the call.
    /// </summary>
    public void OnMenuPressed()
    {

        FindObjectOfType<LevelWinFail>().HideLevelWinFailTapdaq();
        resetTimeScale();
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 1f * 0.69f;

            Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;

            Methods.resumeGame();

            StartCoroutine("onMenuPressedRoutine");
    }

    private void hideWinFail()
    {
       
    }

    /// <summary>
    /// Shows the interstitial if it is loaded, otherwise waits one fixed update. Both exits set the
    /// target to "Menu" and load LoadingScene. The promo branch also clears retryWithPromoTank and
    /// marks hasPlayedWithPromo.
    /// </summary>
    IEnumerator onMenuPressedRoutine() {
        hideWinFail();
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
            showAd();
        }
        else
        {
            yield return new WaitForFixedUpdate();
        }

        if (Constants.retryWithPromoTank == true)
        {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;
            SwitchScreenScript.Target = "Menu";
            Application.LoadLevel("LoadingScene");
            yield break;
        }
        SwitchScreenScript.Target = "Menu";
        Application.LoadLevel("LoadingScene");
    }

    public void onNextPressed()
    {
        FindObjectOfType<LevelWinFail>().HideLevelWinFailTapdaq();
        resetTimeScale();
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 1f * 0.69f;
        Methods.resumeGame();
       
        // After level 3 the selected level is advanced to 4 here and the player goes to the menu.
        // After level 20 the menu is loaded without advancing.
        if (Constants.Selected_Level == 3)
        {
            Constants.Selected_Level++;
            StartCoroutine("onMenuPressedRoutine");
            return;
            
        }

        if (Constants.Selected_Level == 20)
        {
            StartCoroutine("onMenuPressedRoutine");
        }
        else
        {
            StartCoroutine("onNextPressedRoutine");
        }
    }
    
    /// <summary>
    /// Advances Selected_Level by one, then spends energy and loads the next scene: hintMode in
    /// riot mode, else LoadingScene with whatever target it already holds. Without enough energy
    /// the player goes to the menu and no energy is spent.
    /// </summary>
    IEnumerator onNextPressedRoutine() {
        hideWinFail();
       

        yield return new WaitForEndOfFrame();
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
            showAd();
        }
        else
        {
            yield return new WaitForFixedUpdate();
        }
        Constants.Selected_Level = Constants.Selected_Level + 1;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionComplete:Continue");

            if (EnergyManager.HasEnoughEnergyToPlay() == true)
            {
                EnergyManager.UseEnergy();
                if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
                {
                    Application.LoadLevel("hintMode");
                }
                else
                {
                    Application.LoadLevel("LoadingScene");
                }
            }
            else
            {               
                SwitchScreenScript.Target = "Menu";
                Application.LoadLevel("LoadingScene");

            }

    }

    private void showAd()
    {
        AdManager.ShowMopub();
    }

    /// <summary>
    /// Shows this level's cash only, not the stored total.
    /// </summary>
    void UpdateCash()
    {
        Methods.UpdateText(txtCash, collectedCash.ToString());
    }



    #region Health Function
    // change value from 0 to 1 to get full health
    public void updateHealthBar(float hp)
    {
        // Inverted: hp 0.75 sets the bar to 0.25, and hp 0 fills it.
        healthBar.Value = 1 - hp;
    }
    #endregion Health Function

    #region GameOver
    /// <summary>
    /// Music volume is restored after 5 s and player control is cut after 0.5 s. Both are Invoke by
    /// name and in scaled time, so during the 0.2 slow motion they take five times longer in real
    /// time.
    /// </summary>
    public void gameOver()
    {
        Methods.resumeGame();
        playerLoose.Play();
        Invoke("ResumeBgMusic", 5f);
        StartCoroutine(showGameoverAfterDelay());
        Invoke("playermovementdisabled", 0.5f);
    }

    IEnumerator showGameoverAfterDelay()
    {
        // Every enemy must carry an AIController. hudOverride is set so they stop acting, and
        // OnRevivePressed clears it again.
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject Enemy in Enemies)
        {
            Enemy.GetComponent<AIController>().hudOverride = true;
            Enemy.GetComponent<AIController>().isAlert = false;
            Enemy.GetComponent<AIController>().OnAttackEnd();

        }
        

        // With levelOver and isGameOver both true, startTimer skips its own gameOver call when it
        // ends.
        setLevelOver();
        Constants.isGameOver = true;
        hudItems.SetActive(false);
        // Slow-motion death shot: cameraEffect2 is detached and spun -500 degrees about Y while
        // time runs at 0.2, and resetTimeScale restores 1 when the tween completes. The 0.1 s wait
        // is scaled, so about 0.5 real seconds.
        if (cameraEffect2 != null)
        {
            cameraEffect2.transform.parent = null;
            Time.timeScale = 0.2f;
            cameraEffect2.SetActive(true);
            LeanTween.rotateY(cameraEffect2, -500, 1f).onComplete += resetTimeScale;
            yield return new WaitForSeconds(0.1f);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }
        
        levelFailComplete.gameObject.SetActive(true);
        levelFailComplete.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);

        // The selected level number is part of each analytics event name.
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Fail");
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Fail");
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Castle", "MissionFail", "Mission" + Constants.Selected_Level, 0);
        

    }

    /// <summary>
    /// Like OnMenuPressed, but it sets time scale directly, keeps the current game mode and replays
    /// the level through onRetryPressedRoutine.
    /// </summary>
    void onRetryPressed()
    {

        FindObjectOfType<LevelWinFail>().HideLevelWinFailTapdaq();
        Time.timeScale = 1;

        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 1f * 0.69f;
        Methods.resumeGame();
       
            StartCoroutine("onRetryPressedRoutine");
      

    }

    /// <summary>
    /// A promo retry goes to the menu. Otherwise energy is spent and riot mode loads hintMode,
    /// while other modes reload the "School escape" scene directly. Without energy the player goes
    /// to the menu.
    /// </summary>
    IEnumerator onRetryPressedRoutine() {
        hideWinFail();
        if (MoPubManager.INTERSTITIAL_AD_STATE == MoPubManager.INTERSTITIAL_STATES.LOADED)
        {
                showAd();
        }
        else
        {
            yield return new WaitForFixedUpdate();
        }
        if (Constants.retryWithPromoTank == true)
        {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;
            SwitchScreenScript.Target = "Menu";
            Application.LoadLevel("LoadingScene");
            yield break;
        }
        if (EnergyManager.HasEnoughEnergyToPlay() == true)
        {
            EnergyManager.UseEnergy();
            if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            {
                Application.LoadLevel("hintMode");
            }
            else
            {
                Application.LoadLevel("School escape");
            }
        }
        else
        {

            SwitchScreenScript.Target = "Menu";
            Application.LoadLevel("LoadingScene");

        }
    }
    #endregion GameOver

    public void setMissionDetailText(string txt)
    {
        
	Methods.UpdateText(missionDetail, txt);
    // Level 5 reads "Night  5", with two spaces.
    Methods.UpdateText(missionDetail1, "Night"+"  "+ Constants.Selected_Level);
    }

    /// <summary>
    /// Begins play: missionStarted enables OnPausePressed and GameResumeCoroutine.
    /// </summary>
    public void onMissionContinuePressed()
    {
        Constants.BeginPressed = true;
        missionStarted = true;

        MissionScreen.MoveToPostion(1);
        hudItems.SetActive(true);
        // On levels 1 to 3 the pause button stays hidden until that level's tutorial preference
        // equals 1.
        if (Constants.Selected_Level == 1 && PreferenceManager.getMovementtutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        else if (Constants.Selected_Level == 2 && PreferenceManager.getJumpTutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        else if (Constants.Selected_Level == 3 && PreferenceManager.getSneakTutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        // Survival has no time limit: its time panel is hidden and no countdown runs.
        if (Constants.SelectedGameMode != Constants.GAME_MODE.SURVIVAL)
        {
            StartCoroutine(TimerProgress());
            StartCoroutine(startTimer());
        }

    }


    public void playfollowme()
    {
        Methods.playSound(FollowMe);
    }

    /// <summary>
    /// Called by Invoke with a string name from gameOver and lvlComplete. The player needs
    /// Controller3DExample and an Animator, and Translate 0 stops the walk blend.
    /// </summary>
    public void playermovementdisabled()
    {
        
        player.GetComponent<Controller3DExample>().enabled = false;
        player.GetComponent<Animator>().SetFloat("Translate", 0);

    }

 

    /// <summary>
    /// Deactivates every object tagged FootSound. It is invoked by name 2 s after a win.
    /// </summary>
    public void DisableAllEnemies(){

        GameObject[] footsound = GameObject.FindGameObjectsWithTag("FootSound");
        foreach(GameObject foot in footsound){
        foot.SetActive(false);
        }
    }
    #region LevelComplete
    /// <summary>
    /// Stars are saved first. Bonus values of every object still tagged CashBonus are added before
    /// the cash is saved: a stored 500, 40 collected and two bonuses of 10 give 560.
    /// </summary>
    public void lvlComplete(bool isescapelevel)
    {
        PreferenceManager.setLevelStars(Constants.Selected_Level, Constants.StarsEarned);
        Invoke("DisableAllEnemies", 2f);

        playerWin.Play();


        Invoke("ResumeBgMusic", 3f);
        Invoke("playermovementdisabled", 0.5f);
        int previousAmount = PreferenceManager.getPlayerCash();
        GameObject[] pickedCashBonus = GameObject.FindGameObjectsWithTag("CashBonus");
        hudItems.SetActive(false);

        foreach (GameObject cashBonus in pickedCashBonus)
        {
            collectedCash = collectedCash + cashBonus.GetComponent<Bonus>().value;
        }
        PreferenceManager.setPlayerCash(previousAmount + collectedCash);

        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Success");
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Success");
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Castle", "MissionComplete", "Mission" + Constants.Selected_Level, 0);
      
        if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
        {


            // Progress moves only when the finished level is the highest unlocked one: a stored 7
            // becomes 8 after level 7, and replaying level 5 changes nothing.
            if (PreferenceManager.getEscapeLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setEscapeLevel(PreferenceManager.getEscapeLevel() + 1);
            }
        }
        else if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
        {
            if (PreferenceManager.getRiotLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setRiotLevel(PreferenceManager.getRiotLevel() + 1);
                
            }
        }
        StartCoroutine(showLvlCompleteAfterDelay(isescapelevel));
    }
    #endregion LevelComplete

    /// <summary>
    /// Clearing isGameOver stops startTimer from failing a won level. With the camera effect,
    /// rotateCamera shows the panel later. Otherwise this coroutine waits 1 s, checks for a
    /// level-up, shows the panel and freezes the player's animator.
    /// </summary>
    IEnumerator showLvlCompleteAfterDelay(bool isescapelevel)
    {
        setLevelOver();
        Constants.isGameOver = false;
        hudItems.SetActive(false);
        
        if (cameraEffect != null && Constants.shouldRotateCamera)
        {

            cameraEffect.SetActive(true);
            RotateCameraInvoker();
            yield return new WaitForSeconds(0.1f);
            player.GetComponent<Animator>().SetInteger("State", 20);
        }
        else
        {
            yield return new WaitForSeconds(1f);
       
            // A level of 0 is skipped. A level of 3 with an XP level of 4 calls
            // ShowLevelUpScreen(4) and stores 4, so it fires once.
            if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
            {
                ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
                Constants.level = PreferenceManager.getXP_LEVEL();
            }

            levelFailComplete.gameObject.SetActive(true);
            levelFailComplete.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);

            player.GetComponent<Animator>().enabled = false;

        }

    }
    /// <summary>
    /// Used as the LeanTween completion callback in the fail spin and by the menu and next buttons.
    /// </summary>
    void resetTimeScale()
    {
        Time.timeScale = 1;
    }
    void SlowZoom()
    {
        // Tilts cameraEffect to 11.26 degrees on X over 0.5 s, then starts the slow spin.
        LeanTween.rotateX(cameraEffect, 11.26f, 0.5f).onComplete += RotateCameraInvoker;
    }

    void RotateCameraInvoker()
    {
        StartCoroutine(rotateCamera());  
    }

    /// <summary>
    /// Time stays at 0.2 after this coroutine ends. Its waits are scaled, so 0.1 s and 1 s take
    /// about 0.5 and 5 real seconds. The leave-level buttons restore time scale 1.
    /// </summary>
    IEnumerator rotateCamera()
    {
        Time.timeScale = 0.2f;
        iTween.RotateBy(cameraEffect, iTween.Hash("y", 0.6f, "time", 3f));
        yield return new WaitForSeconds(0.1f);
        if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
        {
            ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
            Constants.level = PreferenceManager.getXP_LEVEL();
        }
        yield return new WaitForSeconds(1f);
        levelFailComplete.gameObject.SetActive(true);
        levelFailComplete.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
    }
    
    #region Panel Functions

    /// <summary>
    /// Unlike OnPausePressed, it pauses at once, ignores missionStarted and also hides the fire
    /// buttons.
    /// </summary>
    public void onBackPause()
    {
        Methods.pauseGame();        
        hudItems.SetActive(false);
        pausePanel_.MoveToPostion(0);
        fireButtons.SetActive(false);
    }

    void OnLevelUpContinuePressed()
    {
      
            LevelUp.MoveToPostion(1, false, 0f,()=>{});
       
    }
    /// <summary>
    /// Only offers the rating panel: when the player has not yet rated and the level is 4 or more.
    /// </summary>
    void ShowLevelUpScreen(int level)
    {

        if (!PreferenceManager.HasRatedUs && level >= 4)
        {

            RateUs.MoveToPostion(0);
        }
       
    }


    /// <summary>
    /// Null-checked, unlike the button handlers, so it also works when invoked after the music
    /// object is gone.
    /// </summary>
    public void ResumeBgMusic()
    {
        GameObject bgm = GameObject.FindGameObjectWithTag("BackGroundMusic");
        if (bgm)
        {
            bgm.GetComponent<AudioSource>().volume = 1f * 0.69f;

        }
    }

    void RateUsYES()
    {

        // Once set, ShowLevelUpScreen never offers the rating panel again.
        PreferenceManager.HasRatedUs = true;

        Application.OpenURL("");

    }

    /// <summary>
    /// "No" also stops future offers, while RateUsLATER only hides the panel, so it can come back
    /// at the next level-up.
    /// </summary>
    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1);

    }

    void RateUsLATER()
    {
        RateUs.MoveToPostion(1);
    }

    #endregion Panel Functions

    /// <summary>
    /// Clears the revive flag 3 scaled seconds after a revive.
    /// </summary>
    IEnumerator disableLaserFence() {
        yield return new WaitForSeconds(3);
        Constants.is_player_revive = false;
    }

    /// <summary>
    /// Brings the dead player back at health 100. onPlayerHit(100, 100) redraws a full bar without
    /// failing. Controls, colliders, the CharacterController and weapon physics are turned back on,
    /// and enemies resume by clearing hudOverride. cameraEffect2 must exist here, whereas
    /// showGameoverAfterDelay checks it for null.
    /// </summary>
    void OnRevivePressed() {
        hideWinFail();
        showAd();
        player.GetComponent<Animator>().SetInteger("State", 0);
                            player.GetComponent<Animator>().SetTrigger("Revive");
                            player.GetComponent<HealthController>().health = 100f;
                            onPlayerHit(100f, 100f);
                            cameraEffect2.SetActive(false);
                            levelFailComplete.SetActive(false);
                            hudItems.SetActive(true);
        
        player.GetComponent<AttackAnimationEventReciever>().weapon.GetComponent<Rigidbody>().isKinematic = false;

        player.GetComponent<Controller3DExample>().enabled = true;
        player.GetComponent<Controller3DExample>().ReLivePlayerAnim();
                            player.GetComponent<Controller3DExample>().isDead = false;
                            // The level goes on, so a countdown that runs out fails it again.
                            levelOver = false;
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject Enemy in Enemies)
        {
            Enemy.GetComponent<AIController>().hudOverride = false;
        }
                            Constants.is_player_revive = true;
                            Collider[] collider = player.GetComponents<Collider>();
        foreach (Collider col in collider)
        {
            col.enabled = true;
        }
                            player.GetComponent<CharacterController>().enabled = true;
                            StartCoroutine(disableLaserFence());
        

                            // A fresh ad is loaded 10 scaled seconds later through Invoke by name.
                            Invoke("loadAd",10);
    }

    void loadAd() {
        AdManager.LoadMopub();
    }

    void ShowReviveAd()
    {
    }

    /// <summary>
    /// Frees every MainControlDoors object as UnlockLevel4doors does, then plays the object tagged
    /// JailDoorSound, which must exist.
    /// </summary>
    void OpenJailDoors()
    {
        GameObject[] jailDoors = GameObject.FindGameObjectsWithTag("MainControlDoors");
        foreach (GameObject jailDoor in jailDoors)
        {
            jailDoor.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
        GameObject.FindGameObjectWithTag("JailDoorSound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// After 0.1 s, hides and shows the player's body and cap meshes five times at 0.5 s each,
    /// about 5 s in all. The CharacterController is off for the whole blink.
    /// </summary>
    IEnumerator Wait_Blinker()
    {
        yield return new WaitForSeconds(0.1f);
        int counter = 5;
        player.GetComponent<CharacterController>().enabled = false;
        while (counter > 0)
        {
            Debug.Log("Wait");
          
            person_body_mesh.enabled = false;
            person_cap_mesh.enabled = false;
            yield return new WaitForSeconds(0.5f);
            person_body_mesh.enabled = true;
            person_cap_mesh.enabled = true;
            yield return new WaitForSeconds(0.5f);
            counter--;
        }
        player.GetComponent<CharacterController>().enabled = true;
    }

    void stopLaserBuzzSound()
    {
        // Stops the AudioSource on every object tagged LaserFence, and each one must have one.
        GameObject[] touchedLaserFence = GameObject.FindGameObjectsWithTag("LaserFence");
        foreach (GameObject laserFence in touchedLaserFence)
        {
            laserFence.GetComponent<AudioSource>().Stop();
        }
    }
}
