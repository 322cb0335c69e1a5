/*
 * Fills the leaderboard scroll view with one row per entry. On enable it shows the loader and
 * shows the play button only if a team is selected. It then clears the rows and, after a short
 * delay, adds the current player's own row before starting the top-ranks coroutine on the
 * high-score binding. addLeaderBoardRow and scoresRetrived are public entry points for adding
 * fetched entries and closing the fetch. The player's own row shows rank "0" until an entry with
 * the submit name arrives, or until scoresRetrived assigns the next rank.
 */
using UnityEngine;

public class leaderBoardPanelScript : MonoBehaviour {
	public GameObject scrollView;
	public GameObject leaderBoardRowPrefab;
	public GameObject playButton;
	/// <summary>
	/// Keeps the rank label of the player's own row so that a later entry or scoresRetrived can
	/// write the real rank into it.
	/// </summary>
	private UILabel tempUILabelReferenceOfCurrentPlayerRank;

	public string[] spriteNamesCountryWise;

	/// <summary>
	/// Rows are stacked downward. Each new row is placed 54 below the last, so the first row sits
	/// at 270 - 54 = 216 and the second at 162.
	/// </summary>
	private float eachLeaderBoardRowHeight = 54f;
	private float startingYpositionOfEachRow = 270f;
	private bool isCurrentPlayerRankShown;
	/// <summary>
	/// The rank given to the next row; it starts at 1 and increases only when a rank is handed out.
	/// </summary>
	private int serialCount;
	private GameObject tempLeaderBoardRow;

	void OnEnable()
	{
		// The loader is enabled only when it is not already active in the hierarchy.
		if(!Controller2D.instance.loaderPanel.activeInHierarchy)
		{
			Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(true);
		}

		if (playerPrefsController.getIfTeamSelected () == 1) 
		{
			NGUITools.SetActive(playButton, true);		
		}
		else
		{
			NGUITools.SetActive(playButton, false);		
		}
		getTopRanks();
	}
	void Update () 
	{
	
	}
	public void backButtonClicked()
	{
		Controller2D.instance.soundControllerInstance.playBackButtonOrPauseButton();
		this.enableDisableLeaderBoardPanel(false);
		Controller2D.instance.menuPanelInstance.enableDisableMenuPanel(true);
	}
	public void enableDisableLeaderBoardPanel(bool toBeEnabled)
	{
		NGUITools.SetActive (this.gameObject, toBeEnabled);
	}
	public void getTopRanks()
	{
		resetScrollView();
		// The delay lets the Destroy calls in resetScrollView take effect, since Unity destroys
		// objects at the end of the frame, before new rows are added.
		Invoke("waitAndGetRanks", 0.1f);

	}

	void waitAndGetRanks()
	{
		if (playerPrefsController.getIfTeamSelected () == 1) 
		{
			// The player's own row is added before the fetch, so the stored rank label already
			// exists when a matching entry arrives.
			addLeaderBoardRow(playerPrefsController.getPlayerName(), playerPrefsController.getPlayerHighestSubmittedScore(), true, Constants.playerCountryValue);
		}
		StartCoroutine(Controller2D.instance.ixHighScoreBindingInstance.getActualTOPX("1"));
	}

	public void resetScrollView()
	{
		startingYpositionOfEachRow = 270f;
		serialCount = 1;
		isCurrentPlayerRankShown = false;
		// The child count is read once. Because Destroy is deferred, GetChild(j) still finds every
		// original child while the loop runs.
		for (int i = scrollView.transform.childCount,j=0; j < i; j++) 
		{
			Destroy(scrollView.transform.GetChild(j).gameObject);
		}
		// The grid, scroll position, panel position and clip offset are reset so that the new rows
		// start at the top of the view.
		scrollView.GetComponent<UIGrid>().Reposition();
		scrollView.GetComponent<UIScrollView>().ResetPosition();
		scrollView.GetComponent<UIPanel>().transform.position = new Vector3(0f,0f,0f);
		scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f,0f);
	}

	public void addLeaderBoardRow(string playerName,int playerScore,bool isCurrentPlayer,int countryValue)
	{
		// An entry whose name equals the submit name is the player's own score on the server. No
		// row is created for it; it only supplies the player's rank.
		if (playerName != Controller2D.instance.ixHighScoreBindingInstance.getLeaderBoardSubmitName()) 
		{
			tempLeaderBoardRow = NGUITools.AddChild(scrollView,leaderBoardRowPrefab);
			// For example, the third row added after a reset sits at 270 - 3 × 54 = 108.
			startingYpositionOfEachRow = startingYpositionOfEachRow - eachLeaderBoardRowHeight;
			tempLeaderBoardRow.transform.localPosition = new Vector3(0f,startingYpositionOfEachRow,0f);
			if(isCurrentPlayer)
			{
				NGUITools.SetActive(tempLeaderBoardRow.transform.FindChild("CurrentPlayerHighlight").gameObject,true);
			}
			else
			{
				NGUITools.SetActive(tempLeaderBoardRow.transform.FindChild("CurrentPlayerHighlight").gameObject,false);
			}
			Debug.Log("countryvalue : " + countryValue);
			// countryValue indexes spriteNamesCountryWise, so it must be within that array's
			// length.
			Debug.Log("spriteNamesCountryWise[countryValue] : " + spriteNamesCountryWise[countryValue]);
			tempLeaderBoardRow.transform.localScale = new Vector3(1f,1f,1f);
			tempLeaderBoardRow.transform.FindChild("ScoreLabel").GetComponent<UILabel>().text = System.Convert.ToString(playerScore);
			tempLeaderBoardRow.transform.FindChild("NameLabel").GetComponent<UILabel>().text = getDecryptedPlayerName(playerName);
			if(isCurrentPlayer)
			{

				tempUILabelReferenceOfCurrentPlayerRank = tempLeaderBoardRow.transform.FindChild("SerialNumber").FindChild("Label").GetComponent<UILabel>();
				// "0" stands as the rank until the real rank is known.
				tempUILabelReferenceOfCurrentPlayerRank.text = "0";
			}
			else
			{
				tempLeaderBoardRow.transform.FindChild("SerialNumber").FindChild("Label").GetComponent<UILabel>().text = System.Convert.ToString(serialCount);
				serialCount ++;
			}
			tempLeaderBoardRow.transform.FindChild("flag").GetComponent<UISprite>().spriteName = spriteNamesCountryWise[countryValue];
		} 
		else 
		{
			// A current-player call whose name matches the submit name adds nothing at all.
			if(!isCurrentPlayer)
			{
				// The player gets the rank of its position in the fetched order, and that rank is
				// used up, so every later row shows a number one higher.
				tempUILabelReferenceOfCurrentPlayerRank.text = System.Convert.ToString(serialCount);
				serialCount ++;
				isCurrentPlayerRankShown = true;
			}
		}
	}


	public string getDecryptedPlayerName(string name)
	{
		// Removes every digit and hyphen, so "Alex-42" becomes "Alex".
		return System.Text.RegularExpressions.Regex.Replace(name, "[\\d-]", string.Empty);
	}

	public void scoresRetrived()
	{

		// If the player's server entry never arrived, the rank shown is the one after the last
		// row. For example, 10 ranked rows leave serialCount at 11.
		if(!isCurrentPlayerRankShown && playerPrefsController.getIfTeamSelected () == 1)
		{
			tempUILabelReferenceOfCurrentPlayerRank.text = System.Convert.ToString(serialCount);
		}
		Controller2D.instance.loaderPanelInstance.enableDisableLoaderPanel(false);
		Controller2D.instance.facebookPanelInstance.enableDisableFacebookPanel(true,false);

	}

	public void onShareButtonClicked()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		Controller2D.instance.facebookMangerScriptInstance.startShareProcess();
	}

	public void onPlayAgainClicked()
	{
		Controller2D.instance.soundControllerInstance.playGenericClick();
		// Uses the same restart rule as the game-finished panel: 1 reloads gameplay, anything else
		// just shows the scoring panel.
		if(playerPrefsController.getisGameToBePlayedOnRestart()==1)
		{
			Controller2D.instance.loadGameplay();
		}else{
			Controller2D.instance.scoringPanelInstance.enableDisableScoringPanel(true);
			this.enableDisableLeaderBoardPanel(false);
		}
	}
	





}
