using UnityEngine;
using System.Collections;

/// <summary>
/// The game's part of the leaderboard binding: the name it submits under, and the submission of
/// the player's best score.
/// </summary>
public partial class iXHighScoreBinding
{
	/// <summary>
	/// Player name, country index and the kept id joined by hyphens, e.g. "john-2-1001";
	/// leaderBoardPanelScript strips the digits and hyphens again for display.
	/// </summary>
	public string getLeaderBoardSubmitName()
	{
		return Constants.playerName + "-" + Constants.playerCountryValue + "-" + getPlayerId();
	}

	// The registration token or the Facebook id, from the JSON kept in Constants.playerFbInfo.
	string getPlayerId()
	{
		if(Constants.playerFbInfo == string.Empty)
		{
			return string.Empty;
		}
		return LitJson.JsonMapper.ToObject(Constants.playerFbInfo)["id"].ToString();
	}

	public void submitPlayerName()
	{
		StartCoroutine(submitNameAndScore());
	}

	// The name is posted first; the best score follows only once the name is on the server.
	IEnumerator submitNameAndScore()
	{
		yield return StartCoroutine(postPlayerName(getLeaderBoardSubmitName(), getPlayerId(), "en", 1));
		if(lastRequestSucceeded)
		{
			yield return StartCoroutine(postPlayerScore(getLeaderBoardSubmitName(), playerPrefsController.getPlayerHighestSubmittedScore().ToString(), "1"));
		}
	}
}
