/*
 * Coordinates the whole 2D UI flow and the AR stadium sequence from one component that every panel
 * reaches through the static instance. Awake publishes the instance and does a one-time
 * PlayerPrefs wipe. Start looks up the panel components and then branches on the loaded level
 * index. Level 2 opens the scoring, team-selection or menu panel. Level 1 opens the AR-or-gameplay
 * choice. Any other level plays the splash kick animation and then loads ARScene. In the AR scene,
 * tracking callbacks, registrationDone and CountDownDone share a set of private flags that decide
 * when the stadium, its animation and the countdown appear, pause or resume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Controller2D : MonoBehaviour
{
	
	#region Public_Static_Variables

	/// <summary>
	/// Assigned in Awake, so other components can use it from their Start onward; if several of
	/// these exist, the last one to run Awake wins.
	/// </summary>
	[HideInInspector]
	public static Controller2D instance;

	#endregion

	#region  Script_Instances 
	[HideInInspector]
	public tutorialPanelScript tutorialPanelIsntance;
	[HideInInspector]
	public menuPanelScript menuPanelInstance;
	[HideInInspector]
	public facebookPanelScript facebookPanelInstance;
	[HideInInspector]
	public popUpPanelScript popUpPanelInstance;
	[HideInInspector]
	public loaderPanelScript loaderPanelInstance;
	[HideInInspector]
	public teamSelectionPanelScript teamSelectionPanelInstance;
	[HideInInspector]
	public scoringSystemPanelScript scoringSystemPanelInstance;
	[HideInInspector]
	public leaderBoardPanelScript leaderBoardPanelInstance;
	[HideInInspector]
	public scoringPanelScript scoringPanelInstance;
	[HideInInspector]
	public gameFinishedScript gameFinishedPanelInstance;
    [HideInInspector]
    public pausePanelScript pausePanelInstance;
	[HideInInspector]
	public startGameStadiumScript startGameStadiumPanelInstance;
	[HideInInspector]
	public breakLetsPlayPopUpScript breakBonusScreenPanelInstance;
	[HideInInspector]
	public soundControllerScript soundControllerInstance;
	[HideInInspector]
	public choiceARandGameplayScript choiceArAndGameplayInstance;
	[HideInInspector]
	public termsAndConditionsPanelscript termsAndConditionInstance;
	[HideInInspector]
	public registrationPanelScript registrationPanelScriptInstance;
	[HideInInspector]
	public iXHighScoreBinding ixHighScoreBindingInstance;
	[HideInInspector]
	public iXHSEventsListener ixHighScoreEventListnerInstance;
	[HideInInspector]
	public facebookManagerScript facebookMangerScriptInstance;
	
	#endregion 

	public bool NOTtoLoadARSceneTestPurpose = false;
	[HideInInspector]
	public bool canTargetBeScannedVuforia;
    /// <summary>
    /// Scan state shared by the tracking callbacks. isScanStillOn follows the current tracking
    /// status. hasStadiumPartStarted and isfbRegisDone become true in registrationDone.
    /// isScanOnlyTemporarilyStopped marks a loss that is waiting on the 0.08 s recheck.
    /// isScannedOnce selects the first-show path over the re-show path.
    /// </summary>
    private bool isScannedOnce, isCountDownDone, isfbRegisDone, isStadiumOnScreen, hasStadiumPartStarted, isScanStillOn, isScanOnlyTemporarilyStopped;
    /// <summary>
    /// The ARCamera culling mask saved just before the stadiumAnim layer is OR-ed in, and restored
    /// when tracking is truly lost.
    /// </summary>
    private int oldMask;
	/// <summary>
	/// The target from the latest scanFinishedAR, kept so that registrationDone can hide every
	/// other target if registration finishes while this one is still tracked.
	/// </summary>
	private GameObject imageTargetNotToBeDisabled;

	//PUBLIC ACCESS
	public bool isLeaderBoardNotTobeShown = true;

	#region  Public_GameObjects 

	/// <summary>
	/// disableAllOtherImageTargets deactivates every entry except one, so every entry must be
	/// non-null.
	/// </summary>
	public GameObject[] ImageTargets;
	public GameObject playerKickAnim;
	public Animation mainMenuAnimation;
	public GameObject menu_Logo_Break;
	public GameObject solidBall, breakBall;
	public GameObject breakBonusPlayScreen;
	public GameObject ArPointDevicePanel;

	public GameObject ArPartObject;
	public GameObject stadiumPart;
	public Animation stadiumAnim;

	public GameObject inGamePart;
	public GameObject twoDUIPart;


	//2d parts

	public GameObject choiceARAndGameplayPanel;
	public GameObject startGamePopUpPanel;
	public GameObject tutorialPanel;
	public GameObject menuPanel;
	public GameObject facebookPanel;
	public GameObject popUpPanel;
	public GameObject loaderPanel;
	public GameObject teamSelectionPanel;
	public GameObject scoringSystemPanel;
	public GameObject leaderBoardPanel;
	public GameObject scoringPanel;
	public GameObject gameFinishedPanel;
	public GameObject tutorialInGame;
	public GameObject pausePanel;
	public GameObject termsAndConditionPanel;
	public GameObject registrationPanel;
	public GameObject splashScrenBreakFreeLogo;
	public GameObject splashScreenCrunchLogo;


	public GameObject ixHighScoreBindingPrefab;
	public GameObject ixHighScoreEventListnerPrefab;
	public GameObject facebookManagerScriptObject;

	public Goalie goalieScript;
	public Player playerScript;

	#endregion

	void Awake()
	{
		instance = this;
		
		// The flag is written after DeleteAll because DeleteAll would erase it; written first, the
		// wipe would repeat on every launch.
		if(playerPrefsController.getNewVersionPlayerPrefDeleteDone() == 0)
		{
			Debug.Log("resetting new Version");
			PlayerPrefs.DeleteAll();
			playerPrefsController.setNewVersionPlayerPrefDeleteDone(1);
		}
		
	}

	void Start()
	{
		// This must run first, because every branch below calls the panel instances it fills.
		initializeScriptInstance();
		initializePlayerDetails();
		

		if(Application.loadedLevel == 2)//start menu on back from AR tracking camera
		{
			Debug.Log(playerPrefsController.getPlayerFbInfo());
			Debug.Log(playerPrefsController.getPlayerName());



			if(playerPrefsController.getisGameToBePlayedOnRestart() == 1)
			{
				scoringPanelInstance.enableDisableScoringPanel(true);
			}
			else
			{
				if(playerPrefsController.getIfTeamSelected() == 0)
				{
					initiateJerseyOfCustomisePlayer();
				}
				
				// Returning from AR marks Facebook init as done and opens team selection or the
				// menu; the flag is cleared so a later load takes the plain menu path.
				if(playerPrefsController.getIsComingFromARScene() == 1)
				{
					facebookMangerScriptInstance.isFacebookInitDone = true;

					if(playerPrefsController.getIfTeamSelected() == 0)
					{
						teamSelectionPanelInstance.enableDisableteamSelectionPanel(true);
					}
					else
					{
						menuPanelInstance.enableDisableMenuPanel(true);
					}
					
					playerPrefsController.setIsComingFromARScene(0);
				}
				else
				{
					facebookMangerScriptInstance.isFacebookInitDone = false;// redundance for debugging
					menuPanelInstance.enableDisableMenuPanel(true);
				}
			}
		}	
		else if(Application.loadedLevel == 1)
		{
			// The choice panel is shown 0.1 s after Start instead of at once.
			Invoke("startScanPart",0.1f);
		}
		else
		{
			StartCoroutine(startSplashScreens());
		}
		playerPrefsController.setisGameToBePlayedOnRestart(0);
	}
	IEnumerator startSplashScreens()
	{
		// Waits one frame before enabling the kick animation object.
		yield return null;
		playerKickAnim.SetActive(true);
		StartCoroutine(playKickAnim());			

	}

	void enableDisableCrunchSplash(bool isEnabled)
	{
		NGUITools.SetActive(splashScreenCrunchLogo, isEnabled);
	}
	void enableDisableBreakFreeSplash(bool isEnabled)
	{
		NGUITools.SetActive(splashScrenBreakFreeLogo, isEnabled);
	}
	/// <summary>
	/// Waits for the length of the Animation's default clip after starting "solidBall", swaps to
	/// the broken ball and its clip with the logo, then after another 3.25 s destroys the animation
	/// object and loads ARScene.
	/// </summary>
	IEnumerator playKickAnim()
	{
                soundControllerInstance.playPlayerKickAnimMusic(1f);
		mainMenuAnimation.animation.Play("solidBall");
		yield return new WaitForSeconds(mainMenuAnimation.clip.length);

		solidBall.SetActive(false);
		breakBall.SetActive(true);
		mainMenuAnimation.animation.Play("breakball");

		enableDisableBreakFreeSplash(true);


		yield return new WaitForSeconds(3.25f);
		
		Destroy(playerKickAnim);
		loadARScene();
	}
	void startScanPart()
	{
		twoDUIPart.SetActive(true);
		choiceArAndGameplayInstance.enableDisableChoiceARAndGamePlayPanel(true);
	}
	/// <summary>
	/// Hides the stadium, shows the point-at-target prompt and sets the scan flag.
	/// </summary>
	public void startCameraAndScan()
	{
		stadiumPart.SetActive(false);
		ArPointDevicePanel.SetActive(true);
		canTargetBeScannedVuforia = true;
	}

	void render2DUI()
	{
		twoDUIPart.SetActive(true);
		ArPointDevicePanel.SetActive(true);
		
	}

	/// <summary>
	/// The camera lookups by name return null if those objects are absent, and calling camera on
	/// null then throws.
	/// </summary>
	void refreshCamera()
	{
		ArPartObject.SetActive(true);
		ArPartObject.transform.FindChild("ARCamera").camera.Render();
		GameObject.Find("BackgroundCamera(Clone)").camera.Render();
		GameObject.Find("TextureBufferCamera").camera.Render();

	}
	/// <summary>
	/// Destroying the popup's colliders first stops further taps from reaching this method again.
	/// </summary>
	public void tapToStartClicked()
	{
		breakBonusScreenPanelInstance.disableAllColliders();
		registrationDone();
	}

	public void disableAllOtherImageTargets(GameObject noToDisableObject)
	{
		for(int i= 0; i < ImageTargets.Length; i++)
		{

			if(ImageTargets[i]!= noToDisableObject)
			{
				ImageTargets[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Before registration, the first found target only triggers tapToStartClicked. Because
	/// isScanStillOn is already true at that point, registrationDone takes its stadium-start
	/// branch. After registration, the first find starts the stadium and later finds re-show it.
	/// </summary>
	public void scanFinishedAR(GameObject imageTarget)
	{
		imageTargetNotToBeDisabled = imageTarget;
		isScanStillOn = true;
		if(hasStadiumPartStarted == true)
		{
			// While a loss is pending, a find only sets isScanStillOn, which makes the pending
			// callScanStoppedAfterFewSecs skip its work.
			if(isScanOnlyTemporarilyStopped == false)
			{
				
	            if(isScannedOnce == false)
				{
					isScannedOnce = true;
					ArPointDevicePanel.SetActive(false);
					soundControllerInstance.playStadiumIntroMusic(1f);
					NGUITools.soundVolume = 1f;
					stadiumPart.SetActive(true);
					disableAllOtherImageTargets(imageTarget);
					
					
					oldMask = ArPartObject.transform.FindChild("ARCamera").camera.cullingMask;
					// This adds the stadiumAnim layer bit to the saved mask. For example, if that
					// layer is 8, 1 << 8 = 256 is OR-ed in and every existing layer stays visible.
					ArPartObject.transform.FindChild("ARCamera").camera.cullingMask = 1 << LayerMask.NameToLayer("stadiumAnim") | oldMask;
					
					StartCoroutine(stadiumAnimFinished());
				}
				else
				{
					ArPointDevicePanel.SetActive(false);
					NGUITools.soundVolume = 1f;
					
					ArPartObject.transform.FindChild("ARCamera").camera.cullingMask = 1 << LayerMask.NameToLayer("stadiumAnim") | oldMask;
					
					// Once the countdown has finished, re-finding the target no longer restarts
					// the balls or the countdown.
					if(isCountDownDone == false)
					{
						resumeAnim();
					}
				}
				isStadiumOnScreen = true;
			}
		}
		else
		{
			if(isScannedOnce == false)
			{
				isScannedOnce = true;
				ArPointDevicePanel.SetActive(false);

				tapToStartClicked();
			}
		}
	}

	/// <summary>
	/// After the stadium clip's length has passed, this starts the balls and the countdown only if
	/// the target is still in view. In level 1 it otherwise shows and initialises the panel without
	/// starting the countdown.
	/// </summary>
	IEnumerator stadiumAnimFinished()
	{
		yield return new WaitForSeconds(stadiumAnim.clip.length);
		
		if(isStadiumOnScreen == true)
		{
			ControllerStadiumtemp.instance.startStadumBalls();
			
			startGameStadiumPanelInstance.enableDisableStadiumPanel(true, false);
			startGameStadiumPanelInstance.Init();
			startGameStadiumPanelInstance.StartCountdown();

		}
		else if(Application.loadedLevel == 1)
		{
			//this if is for showing stadium UI interface even if target is not visible.
			startGameStadiumPanelInstance.enableDisableStadiumPanel(true, false);
			startGameStadiumPanelInstance.Init();
			
		}
	}
	/// <summary>
	/// Before registration a loss only clears isScanStillOn. After registration, handling is
	/// delayed 0.08 s so that a brief tracking flicker is ignored.
	/// </summary>
	public void scanStoppedAR()
	{
		isScanStillOn = false;
		if(hasStadiumPartStarted == true)
		{
			isScanOnlyTemporarilyStopped = true;
			Invoke("callScanStoppedAfterFewSecs", 0.08f);
		}
	}
	public void callScanStoppedAfterFewSecs()
	{
		
		// The recheck acts only if the target was not found again during the delay.
		if(isScanStillOn == false && hasStadiumPartStarted == true)
		{
			isScanOnlyTemporarilyStopped = false;
			
			if(isCountDownDone == false)
			{
				ArPointDevicePanel.SetActive(true);	
			}
			
			
			// The mask and volume are restored only if the stadium had been shown, since oldMask
			// is saved only then.
			if(isScannedOnce == true)
			{
				ArPartObject.transform.FindChild("ARCamera").camera.cullingMask = oldMask;
				NGUITools.soundVolume = 0;
			}
			
			
			isStadiumOnScreen = false;
			
			if(isfbRegisDone == true)
			{
				ControllerStadiumtemp.instance.TimerFinish();
				startGameStadiumPanelInstance.pauseCountDown();
			}
		}
	}
	/// <summary>
	/// Apart from setting isfbRegisDone, this acts only in level 1. If the target is tracked, it
	/// runs the same stadium start as a first scan. Otherwise it resets isScannedOnce and shows the
	/// prompt, so the next scanFinishedAR takes the first-show path.
	/// </summary>
	public void registrationDone()
	{
		isfbRegisDone = true;
	
		if(Application.loadedLevel == 1)
		{
			if(breakBonusScreenPanelInstance.gameObject.activeInHierarchy == true)
			{
				breakBonusScreenPanelInstance.enableDisableBreakPopUpAfterScan(false);
			}
		
			hasStadiumPartStarted = true;

			if(isScanStillOn == true)
			{
				isStadiumOnScreen = true;
				isScannedOnce = true;
				ArPointDevicePanel.SetActive(false);
				
				stadiumPart.SetActive(true);
				soundControllerInstance.playStadiumIntroMusic(1f);
				NGUITools.soundVolume = 1f;
				disableAllOtherImageTargets(imageTargetNotToBeDisabled);
				
				oldMask = ArPartObject.transform.FindChild("ARCamera").camera.cullingMask;
				ArPartObject.transform.FindChild("ARCamera").camera.cullingMask = 1 << LayerMask.NameToLayer("stadiumAnim") | oldMask;
				
				StartCoroutine(stadiumAnimFinished());
			}
			else
			{
				isScannedOnce = false;
				ArPointDevicePanel.SetActive(true);
			}
			
		}
	}
	/// <summary>
	/// The countdown and balls resume only after registration.
	/// </summary>
	public void resumeAnim()
	{
		if(isfbRegisDone == true)
	    {
			startGameStadiumPanelInstance.resumeCountDown();
			ControllerStadiumtemp.instance.startStadumBalls();
        }
	}
	/// <summary>
	/// isCountDownDone stops later losses from showing the prompt and later finds from resuming.
	/// The static pointsEarned is stored as the latest final score before the panel switches to its
	/// second mode.
	/// </summary>
	public void CountDownDone()
	{
		ArPointDevicePanel.SetActive(false);
		isCountDownDone = true;
		ControllerStadiumtemp.instance.TimerFinish();
		playerPrefsController.setLatestFinalScore(startGameStadiumScript.pointsEarned);
		startGameStadiumPanelInstance.enableDisableStadiumPanel(true, true);

	}
	public void onStartGameAfterStadiumClick()
	{
		startGameStadiumPanelInstance.enableDisableStadiumPanel(false, false);

		// The value 1 makes the next level-2 Start take the returning-from-AR branch.
		playerPrefsController.setIsComingFromARScene(1);
		loadGameplay();
	}
	public void startGameplayIfARisNotChosen()
	{
		loaderPanelInstance.enableDisableLoaderPanel(true);
		// The value 0 leads the next level-2 Start to open the menu with Facebook init marked not
		// done.
		playerPrefsController.setIsComingFromARScene(0);

		loadGameplay();
	}


	void Update()
	{
	}
	void initializePlayerDetails()
	{
		// Copies the saved player details into the Constants statics for other scripts to read.
		Constants.playerName = playerPrefsController.getPlayerName() ;
		Constants.playerJerseyLabel = playerPrefsController.getPlayerJerseyNumber() ;
		Constants.playerCountryValue = playerPrefsController.getPlayerCountry() ;
		Constants.playerFbInfo = playerPrefsController.getPlayerFbInfo();
	}

	void initializeScriptInstance()
	{
		tutorialPanelIsntance = tutorialPanel.GetComponent<tutorialPanelScript>();
		menuPanelInstance = menuPanel.GetComponent<menuPanelScript>();
		facebookPanelInstance = facebookPanel.GetComponent<facebookPanelScript>();
		popUpPanelInstance = popUpPanel.GetComponent<popUpPanelScript>();
		loaderPanelInstance =  loaderPanel.GetComponent<loaderPanelScript>();
		teamSelectionPanelInstance = teamSelectionPanel.GetComponent<teamSelectionPanelScript>();
		scoringSystemPanelInstance = scoringSystemPanel.GetComponent<scoringSystemPanelScript>();
		leaderBoardPanelInstance = leaderBoardPanel.GetComponent<leaderBoardPanelScript>();
		scoringPanelInstance = scoringPanel.GetComponent<scoringPanelScript>();
		gameFinishedPanelInstance = gameFinishedPanel.GetComponent<gameFinishedScript>();
        pausePanelInstance = pausePanel.GetComponent<pausePanelScript>();
		startGameStadiumPanelInstance = startGamePopUpPanel.GetComponent<startGameStadiumScript>();


		// These components exist only in level 1; elsewhere they stay null, so tapToStartClicked,
		// startScanPart and registrationDone's popup check need level 1.
		if(Application.loadedLevel == 1)
		{
			choiceArAndGameplayInstance = choiceARAndGameplayPanel.GetComponent<choiceARandGameplayScript>();
			breakBonusScreenPanelInstance = breakBonusPlayScreen.GetComponent<breakLetsPlayPopUpScript>();
		}



		termsAndConditionInstance = termsAndConditionPanel.GetComponent<termsAndConditionsPanelscript>();
		// The sound controller must sit on this same GameObject.
		soundControllerInstance = transform.GetComponent<soundControllerScript>();
		ixHighScoreBindingInstance = ixHighScoreBindingPrefab.GetComponent<iXHighScoreBinding>();	
		ixHighScoreEventListnerInstance = ixHighScoreEventListnerPrefab.GetComponent<iXHSEventsListener>();
		facebookMangerScriptInstance = facebookManagerScriptObject.GetComponent<facebookManagerScript>();
		registrationPanelScriptInstance = registrationPanel.GetComponent<registrationPanelScript>();
	}

	public void removeGoalieIfCongratsFunction()
	{
		goalieScript.gameObject.SetActive(false);
	}
	/// <summary>
	/// The goalie is hidden 1.5 s later than removeGoalieIfCongratsFunction hides it; this must be
	/// started with StartCoroutine.
	/// </summary>
	public IEnumerator removeGoalieIfCongrats()
	{
		yield return new WaitForSeconds(1.5f);
		goalieScript.gameObject.SetActive(false);		
	}


	/// <summary>
	/// This returns false only for NotReachable; any other reachability value counts as online.
	/// </summary>
	public bool checkInternet()
	{
		
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Loads by scene name, so the scene must be included in the build.
	/// </summary>
	public void loadARScene()
	{
		Application.LoadLevelAsync("ARScene");
	}
	public void loadGameplay()
	{
		Application.LoadLevelAsync("onlyGamePlay");
	}

	/// <summary>
	/// Submits the jersey name and number through the team panel to set defaults when no team has
	/// been chosen.
	/// </summary>
	public void initiateJerseyOfCustomisePlayer()
	{
		teamSelectionPanelInstance.onJerseyNameSubmit();
		teamSelectionPanelInstance.onJerseyNumberSubmit();
	}
}
