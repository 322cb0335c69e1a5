/*
 * Facebook login and like panel that sends requests to the Facebook manager through
 * Controller2D.instance. The like state is kept in PlayerPrefs. A page-like check runs when the
 * like panel is opened, and again when the app resumes after the page was opened externally.
 * processFbPageIsLiked takes the like result, saves it and shows or closes the like panel.
 */
using UnityEngine;

public class facebookPanelScript : MonoBehaviour {
    	public GameObject loginPanel, likeUsPanel, loginPanelForInGame;
	/// <summary>
	/// Static so it is still set when the app resumes; it is cleared on every resume.
	/// </summary>
	public static bool isLikeButtonClicked = false;

	void OnApplicationPause(bool pauseStatus) 
	{
		Debug.Log("Application Pause : " + pauseStatus);
		
		// Only a resume (pauseStatus false) reaches this check; outside the editor it re-checks
		// the like after the page was opened.
		if(!pauseStatus)
		{
			if(!Application.isEditor && isLikeButtonClicked)
			{
				checkIfFbPageIsLiked();
			}
			
			isLikeButtonClicked = false;
		}
	}

	public void onLikeButtonClicked()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		
		isLikeButtonClicked = true;
		Application.OpenURL(Constants.facebookPageUrl);
	}

	public void onLoginClick()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();

		Controller2D.instance.facebookMangerScriptInstance.reinitializeLoginLikeShareVariables();
		// When the leaderboard is not to be shown, a login counts as a score submit and the panel
		// closes first; otherwise it is a plain login.
		if(Controller2D.instance.isLeaderBoardNotTobeShown == true)
		{
			Controller2D.instance.facebookMangerScriptInstance.isSubmitScoreClicked = true;
			enableDisableFacebookPanel(false, true);
		}
		else
		{
			Controller2D.instance.facebookMangerScriptInstance.isLoginClicked = true;
		}
		
		Controller2D.instance.facebookMangerScriptInstance.startFacebookProcess();
	}

	public void enableDisableFacebookPanel(bool toBeEnabled, bool isLoginPanel)
	{
		// All three subpanels are hidden first, so at most one shows afterward.
		NGUITools.SetActive(loginPanel, false);
		NGUITools.SetActive(likeUsPanel, false);
		NGUITools.SetActive(loginPanelForInGame, false);
		
		NGUITools.SetActive(gameObject, toBeEnabled);
		
		if(toBeEnabled == true)
		{
			if(isLoginPanel)
			{
				// Level 2 uses the in-game login variant.
				if(Application.loadedLevel == 2)
				{
					NGUITools.SetActive(loginPanelForInGame, toBeEnabled);	
				}
				else
				{
					NGUITools.SetActive(loginPanel, toBeEnabled);
				}
			}
			else
			{
				checkIfFbPageIsLiked();
			}
		}
	}
	private void checkIfFbPageIsLiked()
	{
        // A saved like skips the network check and closes the panel at once.
        if(playerPrefsController.getIfFbPageIsLiked() == 1)
		{
			processFbPageIsLiked(true);
		}
		else
		{
			Controller2D.instance.facebookMangerScriptInstance.reinitializeLoginLikeShareVariables();
			Controller2D.instance.facebookMangerScriptInstance.isLikeClicked = true;
		
			Controller2D.instance.facebookMangerScriptInstance.startFacebookProcess();
		}
	}
	/// <summary>
	/// Hides the loader if it is visible, saves the result as 1 or 0 and then closes the panel or
	/// shows the like-us panel.
	/// </summary>
	public void processFbPageIsLiked(bool isLiked)
	{
		if(Controller2D.instance.loaderPanel.activeInHierarchy == true)
		{
			Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
		}
		if(isLiked == true)
		{
			playerPrefsController.setIfFbPageIsLiked(1);
			enableDisableFacebookPanel(false, false);
		}
		else
		{
			playerPrefsController.setIfFbPageIsLiked(0);
			NGUITools.SetActive(likeUsPanel, true);
		}
	}
	public void likeUsPanelCloseButtonClicked()
	{
		enableDisableFacebookPanel(false, false);
	}
	public void ontermsLabelClick()
	{
		Controller2D.instance.termsAndConditionInstance.enableDisableTermsAndConditionPanel(true, true);
		Controller2D.instance.menuPanelInstance.enableDisableMenuPanel(false);
		enableDisableFacebookPanel(false, false);
	}
}
