using UnityEngine;

/// <summary>
/// Hears the leaderboard binding while enabled: a submitted score hides the loader and the submit
/// button, the top list fills the leaderboard, and a failure shows its error.
/// </summary>
public class iXHSEventsListener : MonoBehaviour {

	private iXHighScoreBinding binding;

	void OnEnable()
	{
		binding = (iXHighScoreBinding)FindObjectOfType(typeof(iXHighScoreBinding));
		binding.requestSucceeded += onRequestSucceeded;
		binding.requestFailed += onRequestFailed;
	}

	void OnDisable()
	{
		binding.requestSucceeded -= onRequestSucceeded;
		binding.requestFailed -= onRequestFailed;
	}

	void onRequestSucceeded(string request, string reply)
	{
		if(request == "postPlayerScore")
		{
			Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
			Controller2D.instance.gameFinishedPanelInstance.disableSubmitScoreButton();
		}
		else if(request == "getActualTOPX")
		{
			foreach(Score row in HighscoreTools.getDataScoreTransform(reply, binding.iMaxTOP))
			{
				Controller2D.instance.leaderBoardPanelInstance.addLeaderBoardRow(row.pseudoname, row.score, false, getCountryFromName(row.pseudoname));
			}
			Controller2D.instance.leaderBoardPanelInstance.scoresRetrived();
		}
	}

	void onRequestFailed(string request, string error)
	{
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
		Controller2D.instance.popUpPanelInstance.enablePopUpPanel(error);
	}

	// The country index sits between the last two hyphens of a submitted name; other names count
	// as the first country.
	int getCountryFromName(string submittedName)
	{
		string[] parts = submittedName.Split('-');
		int country = 0;
		if(parts.Length >= 3)
		{
			int.TryParse(parts[parts.Length - 2], out country);
		}
		return country;
	}
}
