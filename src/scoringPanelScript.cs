/*
 * Runs one scoring round. OnEnable shows the tutorial when no best score is stored, resets the
 * countdown and timer, and records the static instance before Init. Init seeds both scores from
 * the carried score and starts the countdown with ball input off. When the countdown ends, input
 * is enabled and the round timer starts; when the timer ends, GameflowManager.GameFinished is
 * called. The static AddPoints raises both scores, spawns a "+N" indicator and rechecks the trophy
 * display, and the game-finished panel later reads finalScore.
 */
using UnityEngine;

public class scoringPanelScript : MonoBehaviour {
	[HideInInspector]
	public static int currentScore = 0;
	[HideInInspector]
	public static int finalScore = 0;

	public UILabel lblScore;

	public StartCountdown countdown;
	public CountdownTimer timer;
	public Ball ball;
	public GameObject scoreUpIndicator;
	public GameObject boosterSprite;
	public GameObject scoringBoardBronzeTrophy,scoringBoardSilverTrophy,scoringBoardGoldenTrophy,scoringBoardGoldenBall;
	public GameObject playerJerseyNameObjectGamePlay,playerJerseyNumberObjectGameplay,playerJerseyGameplay;
	public Texture[] playerTexture; 

	/// <summary>
	/// Lets the static AddPoints reach this panel's labels and indicator. It must be set before
	/// Init, which reads instance.lblScore.
	/// </summary>
	private static scoringPanelScript instance;

	/// <summary>
	/// Handlers are added on every enable and removed on disable, so each round has one of each.
	/// </summary>
	void OnEnable()
	{
		// A stored best of 0 is taken as a first play, and the in-game tutorial is shown;
		// CountdownFinished hides it.
		if(playerPrefsController.getPlayerHighestSubmittedScore()==0)
			NGUITools.SetActive(Controller2D.instance.tutorialInGame, true);
		
		countdown.initializeCountdown();
		timer.intiaLizeTimerLabel();
		instance = this;
		Init ();
		// Handlers are attached after Init. Removing them in OnDisable with new delegates works
		// because delegate equality compares the target and the method.
		countdown.countdownFinish += new StartCountdown.OnCountdownFinish(CountdownFinished);
		timer.countdownFinish += new CountdownTimer.OnCountdownFinish(TimerFinished);
	}

	void OnDisable()
	{
		countdown.countdownFinish -= new StartCountdown.OnCountdownFinish(CountdownFinished);
		timer.countdownFinish -= new CountdownTimer.OnCountdownFinish(TimerFinished);
	}

	void disableInGameTutorial()
	{
		NGUITools.SetActive(Controller2D.instance.tutorialInGame, false);
	}

	void Update () 
	{
	}
	
	public void CountdownFinished()
	{
		disableInGameTutorial();
		timer.StartCountdown();
		// Only inputEnabled changes here; Init already set inputAccepted to true, so the ball
		// responds as soon as the countdown ends.
		ball.inputEnabled = true;
	}

	public void TimerFinished()
	{
		GameflowManager.instance.stopCrowdAmbienceSound();
		GameflowManager.GameFinished();
	}

	public void enableDisableScoringPanel(bool toBeEnabled)
	{
		NGUITools.SetActive (this.gameObject, toBeEnabled);
	}
	
	public void Init ()
	{
 		// Both scores start from the carried score, which is 0 after any finished round because
 		// both result paths store 0.
 		currentScore = playerPrefsController.getLatestFinalScore();
		finalScore = playerPrefsController.getLatestFinalScore();
		
		// The trophy is checked before the countdown, so a carried score above a threshold shows
		// its trophy from the start.
		calculateTrophy();
		countdown.BeginCountdown ();
		timer.Init();
		ball.inputEnabled = false;
		ball.inputAccepted = true;
		
		// The "0" format prints the integer with no decimals, so 12 shows as "12".
		instance.lblScore.text = currentScore.ToString( "0" );
		playerSetNameAndNumber();
		GameflowManager.instance.playCrowdAmbienceSound();
	}
	
	public static void AddPoints ( int points )
	{
		currentScore += points;
		finalScore += points;
	
		// A clone of the template indicator is made active under the template's parent, so every
		// call adds one new "+N" label and the template stays unchanged.
		GameObject go = (GameObject) GameObject.Instantiate( instance.scoreUpIndicator );
		go.GetComponent<UILabel>().text = "+" + points; 
		go.SetActive(true);
		go.transform.parent = instance.scoreUpIndicator.transform.parent;
		
		instance.lblScore.text = currentScore.ToString( "0" );
		Controller2D.instance.scoringPanelInstance.calculateTrophy();
	}

	public void enableBoosterSprite()
	{
		Controller2D.instance.soundControllerInstance.playPrireTroBall();
		Debug.Log("enableBooster Sprite called");
		NGUITools.SetActive (boosterSprite, true);
		Invoke("onBoosterSpriteTweened",1.2f);
	}

	public void onBoosterSpriteTweened()
	{
		NGUITools.SetActive (boosterSprite, false);
	}

	public void onPausePanelClick()
	{
		Controller2D.instance.soundControllerInstance.playBackButtonOrPauseButton();
		ball.inputEnabled = false;
		// A timeScale of 0 freezes time-driven play until the pause panel resets it to 1.
		Time.timeScale = 0f;
		Controller2D.instance.pausePanelInstance.enableDisablePausePanel(true);
	}



	/// <summary>
	/// Only the highest tier reached is checked. Its board sprite is turned on, with the
	/// congratulations sound, only if it is not already active, so repeated calls within one tier
	/// play the sound once. Reaching a higher tier does not hide the lower tier's sprite.
	/// </summary>
	public void calculateTrophy()
	{
		if (scoringPanelScript.finalScore >= Constants.goldenBallMinScore) 
		{
			if(!scoringBoardGoldenBall.activeInHierarchy)
			{
				scoringBoardGoldenBall.SetActive(true);
				Controller2D.instance.soundControllerInstance.playCongratulationsSound();
			}
		} 
		else if(scoringPanelScript.finalScore >= Constants.goldTrophyMinScore)
		{

			if(!scoringBoardGoldenTrophy.activeInHierarchy)
			{
				scoringBoardGoldenTrophy.SetActive(true);
				Controller2D.instance.soundControllerInstance.playCongratulationsSound();

			}
		}
		else if(scoringPanelScript.finalScore >= Constants.silverTrophyMinScore)
		{
	
			if(!scoringBoardSilverTrophy.activeInHierarchy)
			{
				scoringBoardSilverTrophy.SetActive(true);
				Controller2D.instance.soundControllerInstance.playCongratulationsSound();
			}
		}
		else if(scoringPanelScript.finalScore >= Constants.bronzeTrophyMinScore)
		{
			if(!scoringBoardBronzeTrophy.activeInHierarchy)
			{
				scoringBoardBronzeTrophy.SetActive(true);
				Controller2D.instance.soundControllerInstance.playCongratulationsSound();

			}
		}
	}

	public void playerSetNameAndNumber()
	{
		// The stored country value indexes playerTexture, so it must be within that array's
		// length.
		playerJerseyGameplay.renderer.material.SetTexture(0,playerTexture[playerPrefsController.getPlayerCountry()]);
		playerJerseyNameObjectGamePlay.GetComponent<AddTextToTexture>().text = playerPrefsController.getPlayerName();
		// The text is set before CreateAndAddTextToTexture is called, so the texture is built from
		// the new value.
		playerJerseyNameObjectGamePlay.GetComponent<AddTextToTexture>().CreateAndAddTextToTexture();
		playerJerseyNumberObjectGameplay.GetComponent<AddTextToTexture>().text = playerPrefsController.getPlayerJerseyNumber().ToString();
		playerJerseyNumberObjectGameplay.GetComponent<AddTextToTexture>().CreateAndAddTextToTexture();
	}
}
