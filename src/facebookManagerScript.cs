/*
 * Chains Facebook calls for the panels. startFacebookProcess checks the connection, shows the
 * loader, runs the SDK init only once and logs in if needed. onLoggedIn then sends one request,
 * chosen by the public click flags: the like check first, then the share, else the player's
 * details. Callers set the flags before starting. Every error hides the loader and shows the error
 * in the pop-up. A like reply goes to the Facebook panel, and a submit-score reply goes on to the
 * leaderboard binding.
 */
using UnityEngine;

/// <summary>
/// Runs the Facebook steps the panels ask for: init, login, then the like check, the share or the
/// player's details (and the score submission when asked).
/// </summary>
public class facebookManagerScript : MonoBehaviour {

	public bool isFacebookInitDone;
	public bool isLoginClicked;
	public bool isLikeClicked;
	public bool isSubmitScoreClicked;
	public bool isShareClicked;

	// Facebook starts while the AR scene runs, so gameplay reached from it treats the init as done.
	void Start()
	{
		if(Application.loadedLevel == 1)
		{
			FB.Init(onARSceneInitComplete);
		}
	}

	void onARSceneInitComplete()
	{
		isFacebookInitDone = true;
	}

	public void reinitializeLoginLikeShareVariables()
	{
		isLoginClicked = false;
		isLikeClicked = false;
		isSubmitScoreClicked = false;
		isShareClicked = false;
	}

	public void startShareProcess()
	{
		// Clearing first matters because onLoggedIn tests isLikeClicked before isShareClicked, so
		// a like flag left over from an earlier run would turn this share into a likes query.
		reinitializeLoginLikeShareVariables();
		isShareClicked = true;
		startFacebookProcess();
	}

	public void startFacebookProcess()
	{
		if(!Controller2D.instance.checkInternet())
		{
			Controller2D.instance.popUpPanelInstance.enablePopUpPanel("Check Internet Connection!");
			return;
		}
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(true);
		if(!isFacebookInitDone)
		{
			FB.Init(onInitComplete);
		}
		else
		{
			onInitComplete();
		}
	}

	void onInitComplete()
	{
		isFacebookInitDone = true;
		if(!FB.IsLoggedIn)
		{
			FB.Login("email,user_likes,publish_actions", onLoginComplete);
		}
		else
		{
			onLoggedIn();
		}
	}

	void onLoginComplete(FBResult result)
	{
		if(result.Error != null)
		{
			showError(result.Error);
			return;
		}
		onLoggedIn();
	}

	void onLoggedIn()
	{
		if(isLikeClicked)
		{
			FB.API("/me/likes/" + Constants.fbPageId, onPageLikesRetrived);
		}
		else if(isShareClicked)
		{
			FB.Feed(Constants.facebookPageUrl, "I scored " + scoringPanelScript.finalScore + " points!", onShareComplete);
		}
		else
		{
			FB.API("/me", onPlayerInfoRetrived);
		}
	}

	void onPageLikesRetrived(FBResult result)
	{
		if(result.Error != null)
		{
			showError(result.Error);
			return;
		}
		// A non-empty "data" array counts as liked; a reply of {"data":[]} has Count 0 and passes
		// false.
		Controller2D.instance.facebookPanelInstance.processFbPageIsLiked(LitJson.JsonMapper.ToObject(result.Text)["data"].Count > 0);
	}

	void onShareComplete(FBResult result)
	{
		if(result.Error != null)
		{
			showError(result.Error);
			return;
		}
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
	}

	void onPlayerInfoRetrived(FBResult result)
	{
		if(result.Error != null)
		{
			showError(result.Error);
			return;
		}
		// The raw /me JSON is kept in Constants and in player prefs because iXHighScoreBinding
		// later reads its "id" field to build the leaderboard name, so the score submission must
		// come after this save.
		Constants.playerFbInfo = result.Text;
		playerPrefsController.setPlayerFbInfo(Constants.playerFbInfo);
		if(isSubmitScoreClicked)
		{
			Controller2D.instance.ixHighScoreBindingInstance.submitPlayerName();
		}
		else
		{
			Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
		}
	}

	void showError(string error)
	{
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
		Controller2D.instance.popUpPanelInstance.enablePopUpPanel(error);
	}
}
