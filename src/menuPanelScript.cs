/*
 * Main menu. Each time it is enabled, it shows the stored player name and country flag if a team
 * was selected and refreshes the jersey through the scoring panel; otherwise it hides both. Each
 * button hides the menu and opens the matching panel. The back button quits the application.
 */
using UnityEngine;

public class menuPanelScript : MonoBehaviour {

	public UISprite countrySprite;
	public UILabel nameLabel;
	public GameObject quitButton;

	public string[] spriteNamesCountryWise;

	void OnEnable()
	{
		if (playerPrefsController.getIfTeamSelected () == 1) 
		{
			// The stored country value indexes spriteNamesCountryWise, so it must be within that
			// array's length.
			countrySprite.spriteName =   spriteNamesCountryWise[ playerPrefsController.getPlayerCountry()];
			nameLabel.text = playerPrefsController.getPlayerName();
			countrySprite.gameObject.SetActive(true);
			nameLabel.gameObject.SetActive(true);
			// Refreshes the gameplay jersey texture, name and number from the stored values
			// whenever the menu is shown.
			Controller2D.instance.scoringPanelInstance.playerSetNameAndNumber();
		}
		else
		{
			countrySprite.gameObject.SetActive(false);
			nameLabel.gameObject.SetActive(false);
		}
	}

	void OnDisable()
	{
		
	}
	void Update () 
	{
	
	}

	public void onBackClick()
	{
		Controller2D.instance.soundControllerInstance.playBackButtonOrPauseButton();
		// The restart flag is cleared before quitting, so a later Play press shows the scoring
		// panel instead of reloading gameplay.
		playerPrefsController.setisGameToBePlayedOnRestart(0);
		Application.Quit();
	}

	public void onPlayButtonClicked()
	{
		Controller2D.instance.soundControllerInstance.playPlayButtonClicked();
		// A player with no team selected is sent to team selection before any round can start.
		if (playerPrefsController.getIfTeamSelected () == 0) 
		{
			Controller2D.instance.teamSelectionPanelInstance.enableDisableteamSelectionPanel (true);
			enableDisableMenuPanel(false);
		} 
		else 
		{
			// A flag of 1 reloads gameplay through Controller2D. Otherwise the scoring panel is
			// enabled directly, and its OnEnable starts the round.
			if(playerPrefsController.getisGameToBePlayedOnRestart()==1)
			{
				Controller2D.instance.loadGameplay();
			}else{
				Controller2D.instance.scoringPanelInstance.enableDisableScoringPanel(true);
				enableDisableMenuPanel(false);
			}
		}
	}
	public void onScoringSystemButtonClicked()
	{
		enableDisableMenuPanel(false);
		Controller2D.instance.scoringSystemPanelInstance.enableDisableScoringSystemPanel(true);
		Controller2D.instance.soundControllerInstance.playGenericClick();

	}
	public void onLeaderBoardButtonClicked()
	{
		enableDisableMenuPanel(false);
		Controller2D.instance.leaderBoardPanelInstance.enableDisableLeaderBoardPanel(true);
		Controller2D.instance.soundControllerInstance.playGenericClick();
	}
	public void enableDisableMenuPanel(bool toBeEnabled)
	{
		NGUITools.SetActive (this.gameObject, toBeEnabled);
	}
	public void infoButtonClicked()
	{
		enableDisableMenuPanel(false);
		Controller2D.instance.termsAndConditionInstance.enableDisableTermsAndConditionPanelFromInfoMainMenu(true);
	}
}
