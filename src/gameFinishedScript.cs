/*
 * Shows the end-of-round result panel. The first time the panel is enabled after being hidden,
 * setScores reads the static scoringPanelScript.finalScore and picks one outcome: game over, a
 * trophy tier or the golden ball. That choice sets the sounds, player and goalie animations and
 * visible buttons, clears the stored round state and raises the stored best score. The button
 * handlers then return to the menu, share, submit through registration, or start another round.
 * OnDisable clears the once-flag so the next showing evaluates the score again.
 */
using UnityEngine;

public class gameFinishedScript : MonoBehaviour
{
	public UILabel scoreLabel;
	public GameObject GameOverComponent, TrophyWonComponent, GoldenBallWonComponent;
	public GameObject bronzeTrophy, silverTrophy, goldTrophy;
	public GameObject submitScoreButton, shareScoreButton, playAgainButton;
	public GameObject goldenBallBestNewScore,trophyBestnewScore;
	/// <summary>
	/// Set when setScores runs and cleared only in OnDisable, so enabling an already visible panel
	/// does not replay the result sounds or re-evaluate the score.
	/// </summary>
	private bool isGameFinishedPanelActivatedOnce;
	public Ball ball;

	/// <summary>
	/// Both jingles are stopped here because setScores starts one of them, and they would keep
	/// playing after the panel is hidden.
	/// </summary>
	void OnDisable()
	{
		Controller2D.instance.soundControllerInstance.playMusicWinJingle(false);
		Controller2D.instance.soundControllerInstance.playMusicLosejingle(false);
		isGameFinishedPanelActivatedOnce = false;
	}
	void Update ()
	{
		
	}

	public void onMenuButtonClicked()
	{
		Controller2D.instance.menuPanelInstance.enableDisableMenuPanel(true);
		enableDisableGameFinishedPanel(false);
		Controller2D.instance.soundControllerInstance.playBackButtonOrPauseButton();
	}
	public void onShareButtonClicked()
	{
		Controller2D.instance.facebookMangerScriptInstance.startShareProcess();
		Controller2D.instance.soundControllerInstance.playGenericClick();
	}
	public void submitScoreButtonClicked()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		// A finalScore equal to or below the stored best is not sent; the player goes back to the
		// menu instead.
		if (playerPrefsController.getPlayerHighestSubmittedScore() < scoringPanelScript.finalScore) 
		{
			// A non-empty stored info string means registration is done, so the name is submitted
			// directly behind the loader. An empty string sends the player to the registration
			// panel, which submits the name itself after it gets a token.
			if (playerPrefsController.getPlayerFbInfo() != string.Empty) 
			{
				Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(true);
				Controller2D.instance.ixHighScoreBindingInstance.submitPlayerName();
			} 
			else 
			{
				enableDisableGameFinishedPanel(false);
				Controller2D.instance.registrationPanelScriptInstance.enableDisableRegPanel(true);
			}
		} 
		else 
		{
			Controller2D.instance.gameFinishedPanelInstance.enableDisableGameFinishedPanel(false);
			Controller2D.instance.menuPanelInstance.enableDisableMenuPanel(true);
		}
	}

	public void enableDisableGameFinishedPanel(bool toBeEnabled)
	{
		// For example, calling this with true twice in a row runs setScores only on the first
		// call, because the flag is already set on the second.
		if (toBeEnabled && !isGameFinishedPanelActivatedOnce) 
		{
			isGameFinishedPanelActivatedOnce = true;
			setScores();
		}

		// Activation happens after setScores, so the result objects are already chosen before the
		// panel becomes visible.
		NGUITools.SetActive (this.gameObject,toBeEnabled);
	}

	public void onPlayAgainClicked()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();

		// setScores always stores 1 here. After a finished round, Play Again therefore reloads
		// gameplay unless the menu's quit path has reset the flag to 0.
		if(playerPrefsController.getisGameToBePlayedOnRestart()==1){
			Controller2D.instance.loadGameplay();
		}else{
			Controller2D.instance.scoringPanelInstance.enableDisableScoringPanel(true);
			this.enableDisableGameFinishedPanel(false);
		}
		}
	/// <summary>
	/// Computes the result for scoringPanelScript.finalScore, stops ball input and stores the new
	/// best after picking a reward.
	/// </summary>
	void setScores()
	{
		// Ball input is switched off so that no points can be added after the result has been
		// shown.
		ball.inputEnabled = false;
		ball.inputAccepted = false;

		playerPrefsController.setisGameToBePlayedOnRestart(1);
		// The panel is reused between rounds, so the previous round's trophy, components and
		// buttons must be hidden before new ones are chosen.
		disableAllGameResultObjects ();
		scoreLabel.text = scoringPanelScript.finalScore.ToString();

		// A score of zero or below is always game over, whatever the stored values are.
		if(scoringPanelScript.finalScore>0){
			
			if(scoringPanelScript.finalScore >= Constants.goldenBallMinScore){
				setValuesIfTrophyWon();
				NGUITools.SetActive(GoldenBallWonComponent, true);
			}else if(playerPrefsController.getLatestFinalScore() > Constants.goldTrophyMinScore){
				Debug.Log("if(playerPrefsController.getLatestFinalScore() > Constants.goldTrophyMinScore)");
				if(scoringPanelScript.finalScore >= Constants.goldenBallMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(GoldenBallWonComponent, true);
				}else{
					setValuesIfGameOver();
				}
			}else if(playerPrefsController.getLatestFinalScore() > Constants.silverTrophyMinScore){
				Debug.Log("else if(playerPrefsController.getLatestFinalScore() > Constants.silverTrophyMinScore)");
				if(scoringPanelScript.finalScore >= Constants.goldenBallMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(GoldenBallWonComponent, true);
				}else if(scoringPanelScript.finalScore >= Constants.goldTrophyMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(goldTrophy, true);
					NGUITools.SetActive(TrophyWonComponent, true);
				}else{
					setValuesIfGameOver();
				}
			}else if(playerPrefsController.getLatestFinalScore() > Constants.bronzeTrophyMinScore){
				Debug.Log("else if(playerPrefsController.getLatestFinalScore() > Constants.bronzeTrophyMinScore)");
				if(scoringPanelScript.finalScore >= Constants.goldenBallMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(GoldenBallWonComponent, true);
				}else if(scoringPanelScript.finalScore >= Constants.goldTrophyMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(goldTrophy, true);
					NGUITools.SetActive(TrophyWonComponent, true);
				}else if(scoringPanelScript.finalScore >= Constants.silverTrophyMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(silverTrophy, true);
					NGUITools.SetActive(TrophyWonComponent, true);
				}else{
					setValuesIfGameOver();
				}	
			}else{
				Debug.Log("else just for bronze");
				if(scoringPanelScript.finalScore >= Constants.goldenBallMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(GoldenBallWonComponent, true);
				}else if(scoringPanelScript.finalScore >= Constants.goldTrophyMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(goldTrophy, true);
					NGUITools.SetActive(TrophyWonComponent, true);
				}else if(scoringPanelScript.finalScore >= Constants.silverTrophyMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(silverTrophy, true);
					NGUITools.SetActive(TrophyWonComponent, true);
				}else if(scoringPanelScript.finalScore >= Constants.bronzeTrophyMinScore){
					setValuesIfTrophyWon();
					NGUITools.SetActive(bronzeTrophy, true);
					NGUITools.SetActive(TrophyWonComponent, true);
				}else{
					setValuesIfGameOver();
				}
			}
		}else{
			setValuesIfGameOver();
		}

		// The stored best is raised only now, after setValuesIfTrophyWon has compared against it.
		if (scoringPanelScript.finalScore > playerPrefsController.getPlayerHighestSubmittedScore()) 
		{
			playerPrefsController.setPlayerHighestSubmittedScore(scoringPanelScript.finalScore);
		}
	}

	/// <summary>
	/// Called on a loss. It zeroes the carried score and the game-over flag, so the next Init
	/// starts from 0. Only Play Again is offered; submit and share stay hidden.
	/// </summary>
	void setValuesIfGameOver()
	{
		Controller2D.instance.soundControllerInstance.playBuzzerTimeUp();
		Controller2D.instance.soundControllerInstance.playMusicLosejingle(true);
		Controller2D.instance.playerScript.changePlayerPosOnGameEnd();
		Controller2D.instance.goalieScript.changeGoaliePosOnGameEnd();
		Controller2D.instance.playerScript.playPlayerDisappointAnim();
		Controller2D.instance.goalieScript.playGoalieHappyAnim();


		playerPrefsController.setLatestFinalScore(0);
		playerPrefsController.setIfGameOver(0);

		NGUITools.SetActive(playAgainButton, true);
		NGUITools.SetActive(GameOverComponent, true);
		NGUITools.SetActive(submitScoreButton, false);
		NGUITools.SetActive(shareScoreButton, false);

	}
	/// <summary>
	/// Called on any trophy or golden-ball win. It shows only the share button, and hides both Play
	/// Again and submit.
	/// </summary>
	void setValuesIfTrophyWon()
	{
		Controller2D.instance.playerScript.changePlayerPosOnGameEnd();
		Controller2D.instance.goalieScript.changeGoaliePosOnGameEnd();
		Controller2D.instance.soundControllerInstance.playCongratulationsSound();
		Controller2D.instance.soundControllerInstance.playMusicWinJingle(true);
		Controller2D.instance.playerScript.playPlayerHappyAnim();
		Controller2D.instance.goalieScript.playGoalieDisappointAnim();
		Controller2D.instance.removeGoalieIfCongratsFunction();
		// Both markers are hidden first and shown only when finalScore beats the stored best.
		// Because they persist between rounds, a marker from an earlier round would otherwise stay
		// visible.
		goldenBallBestNewScore.SetActive(false);
		trophyBestnewScore.SetActive(false);

		if (scoringPanelScript.finalScore > playerPrefsController.getPlayerHighestSubmittedScore()) 
		{
			goldenBallBestNewScore.SetActive(true);
			trophyBestnewScore.SetActive(true);

		}

		// As on a loss, the carried score is reset to 0, so a win does not carry its points into
		// the next round.
		playerPrefsController.setIfGameOver(0);
		playerPrefsController.setLatestFinalScore(0);
		
		NGUITools.SetActive(playAgainButton, false);
		NGUITools.SetActive(submitScoreButton, false);
		NGUITools.SetActive(shareScoreButton, true);

	}
	/// <summary>
	/// Clears every result object except the two best-score markers, which setValuesIfTrophyWon
	/// handles.
	/// </summary>
	void disableAllGameResultObjects()
	{
		NGUITools.SetActive(GameOverComponent, false);
		NGUITools.SetActive(TrophyWonComponent, false);
		NGUITools.SetActive(GoldenBallWonComponent, false);
		NGUITools.SetActive(bronzeTrophy, false);
		NGUITools.SetActive(silverTrophy, false);
		NGUITools.SetActive(goldTrophy, false);
		NGUITools.SetActive(submitScoreButton, false);
		NGUITools.SetActive(playAgainButton, false);
		NGUITools.SetActive(shareScoreButton, false);
	}
	/// <summary>
	/// Hides only the submit button and leaves every other result object as setScores set it.
	/// </summary>
	public void disableSubmitScoreButton()
	{
		NGUITools.SetActive(submitScoreButton,false);
	}
}
