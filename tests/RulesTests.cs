/*
 * Narrower tests of the rules the job tests rest on: email checks, result tiers, shot scoring and
 * streaks, goalie clips, form and token checks, server failures, ranking, terms navigation, target
 * handling and the gameplay start route. Most drive the game through Play like the job tests; some
 * set labels or call static game members directly, and one reaches a private method by reflection.
 * The assembly attribute below makes every test here and in JobsTests run one at a time.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules, branches and error paths the jobs rest on.
public class RulesTests
{
	[Fact]
	public void EmailRuleAcceptsPlainAddressesAndRefusesBrokenOnes()
	{
		// Accepted: a dotted local part, a plus sign, subdomains. Refused: a leading or trailing
		// dot in the local part, a domain without a dot, a space.
		Assert.True(Validator.EmailIsValid("ann.lee@example.com"));
		Assert.True(Validator.EmailIsValid("a+b@mail.example.org"));
		Assert.False(Validator.EmailIsValid(".ann@example.com"));
		Assert.False(Validator.EmailIsValid("ann.@example.com"));
		Assert.False(Validator.EmailIsValid("ann@example"));
		Assert.False(Validator.EmailIsValid("ann example.com"));
	}

	// A carried AR score raises the bar: above 1500 bronze is gone, above 3000 silver, above 4500 gold.
	[Theory]
	[InlineData(0, 0, "GameOverComponent")]
	[InlineData(1500, 0, "bronzeTrophy")]
	[InlineData(1600, 1300, "GameOverComponent")]
	[InlineData(1600, 1500, "silverTrophy")]
	[InlineData(3200, 1000, "GameOverComponent")]
	[InlineData(3200, 1400, "goldTrophy")]
	[InlineData(4600, 1000, "GameOverComponent")]
	[InlineData(4600, 1400, "GoldenBallWonComponent")]
	public void ResultTierFollowsTheCarriedScore(int carried, int points, string shown)
	{
		// A best of 99999 keeps every case from being a new best, so neither badge shows and the
		// stored best stays; in every case finishing resets latestFinalScore to 0.
		Play.InRound(carried, 99999);
		// Totals: 1500+0 reaches bronze; 1600+1300=2900 misses silver with bronze gone;
		// 1600+1500=3100 is silver; 3200+1000=4200 misses gold; 3200+1400=4600 is gold;
		// 4600+1000=5600 misses, 4600+1400=6000 wins the golden ball.
		scoringPanelScript.AddPoints(points);
		// Ends the round at once instead of waiting out the timer; only the game-over result
		// offers play-again.
		GameflowManager.GameFinished();
		Assert.True(Play.Shown(shown));
		Assert.Equal(shown == "GameOverComponent", Play.Shown("playAgainButton"));
		Assert.False(Play.Shown("trophyBestnewScore") || Play.Shown("goldenBallBestNewScore"));
		Assert.Equal(99999, Play.Pref("playerHighestSubmittedScore"));
		Assert.Equal(0, Play.Pref("latestFinalScore"));
	}

	[Fact]
	public void ChunksScoreOnceAShotAndNetPointsNeverFollowAChunk()
	{
		Play p = Play.InRound();
		// Two net-box entries in one shot score 100 once.
		p.Do("enter ball inNetBox\nenter ball inNetBox");
		Assert.Equal("100", Play.Text("lblScore"));
		// Net and 0.3 s start a new shot: chunk1 adds 100, and the net box and further chunks in
		// that shot add nothing, giving 200.
		p.Do("enter ball Net\nwait 0.3\nenter ball chunk1\nenter ball inNetBox\nenter ball chunk2\nenter ball chunk1");
		Assert.Equal("200", Play.Text("lblScore"));
	}

	[Fact]
	public void ThreeHittingShotsInARowBoostTheNextOnesScores()
	{
		Play p = Play.InRound();
		// Hit, hit, a miss with Net only, then hit, hit: the miss breaks the streak, so no boost
		// yet.
		p.Do("enter ball chunk1\nenter ball Net\nwait 0.3\nenter ball chunk2\nenter ball Net\nwait 0.3\nenter ball Net\nwait 0.3");
		p.Do("enter ball chunk3\nenter ball Net\nwait 0.3\nenter ball chunk4\nenter ball Net\nwait 0.3");
		Assert.False(Play.Shown("boosterSprite"));
		// A third hit in a row plays the boost sound and shows the booster.
		Assert.Contains("sound prireTroBall", p.Do("enter ball chunk5\nenter ball Net\nwait 0.3"));
		Assert.True(Play.Shown("boosterSprite"));
		p.Do("enter ball chunk6\nenter ball chunk7\nenter ball Net\nwait 0.3\nenter ball inNetBox");
		// 500 for five plain chunk hits, 600 for the boosted shot with chunk6 and chunk7, 300 for
		// the boosted net-box shot; the hit chunk loses its Rigidbody.
		Assert.Equal((500 + 600 + 300).ToString(), Play.Text("lblScore"));
		Assert.Null(Play.Find("chunk6").GetComponent<Rigidbody>());
	}

	[Fact]
	public void TheTwentyFourthHitEndsTheRound()
	{
		Play p = Play.InRound();
		// Twenty-three hits, each its own shot, leave the round running.
		for (int i = 1; i < 24; i++)
		{
			p.Do("enter ball chunk" + i + "\nenter ball Net\nwait 0.3");
		}
		Assert.False(Play.Shown("gameFinishedPanel"));
		// The 24th hit ends it at once, with no wait.
		p.Do("enter ball chunk24");
		Assert.True(Play.Shown("gameFinishedPanel"));
	}

	// The keeper's clips are named from his side: a shot to the right is a dive to his left.
	[Theory]
	[InlineData("700 600", "goalie_jump_top_left")]
	[InlineData("700 150", "goalie_bottom_left")]
	[InlineData("500 600", "goalie_jump_top_right")]
	[InlineData("500 150", "goalie_jump_bottom_right")]
	public void GoalieDivesByShotDirection(string to, string clip)
	{
		Play p = Play.InRound();
		// Flings start at (640,100): x 700 aims right and 500 left, y 600 high and 150 low;
		// exactly one goalie clip line must follow each shot.
		string o = p.Do("fling 640 100 " + to + " 0.2\nwait 1.2");
		Assert.Contains("animator " + clip + " on goalie", o);
		Assert.Single(o.Split('\n'), l => l.Contains("on goalie"));
	}

	[Theory]
	[InlineData("Zed", "0")]
	[InlineData("", "7")]
	[InlineData("Zed", "")]
	public void TeamNeedsANameAndANumber(string name, string number)
	{
		Play p = new Play();
		p.Do("scene onlyGamePlay\ntap menuPanel onPlayButtonClicked");
		// Labels are set directly; a number of 0, an empty name and an empty number are each
		// refused, and no team is stored, so the pref reads -1.
		Play.Find("playerNickNameLabel").GetComponent<UILabel>().text = name;
		Play.Find("playerJerseyNumberLabel").GetComponent<UILabel>().text = number;
		p.Do("tap teamSelectionPanel startButtonClicked");
		Assert.Equal("Please Enter correct values!", Play.Text("messsageLabel"));
		Assert.Equal(-1, Play.Pref("ifTeamSelected"));
	}

	[Theory]
	[InlineData("nameLabel", "NAME")]
	[InlineData("genderLabel", "")]
	[InlineData("countryLabel", "COUNTRY")]
	[InlineData("nameLabel", "")]
	[InlineData("genderLabel", "GENDER")]
	[InlineData("mobileLabel", "MOBILE PHONE NUMBER")]
	public void RegistrationRefusesAMissingOrPlaceholderField(string field, string text)
	{
		Play p = new Play();
		p.Do("scene onlyGamePlay\ntap registrationPanel enableDisableRegPanel true\ntype registrationPanel/nameLabel Ann\ntype genderLabel f\ntype countryLabel Spain\ntype emailLabel ann@mail.com\ntype mobileLabel 555");
		// All five fields are filled first, then one is blanked or set back to its capitalised
		// placeholder; no WWW in the output means no request was made.
		Play.Find("registrationPanel/" + field).GetComponent<UILabel>().text = text;
		string o = p.Do("tap registrationPanel submitButtonClicked");
		Assert.Equal("Please Enter correct values!", Play.Text("messsageLabel"));
		Assert.DoesNotContain("WWW", o);
	}

	[Theory]
	[InlineData("<html>busy</html>", false)]
	[InlineData("{\"token\":\"\"}", false)]
	[InlineData("{\"token\":\"5\"}", true)]
	public void TokenReplyMustBeJsonWithAToken(string reply, bool accepted)
	{
		new Play().Do("scene onlyGamePlay");
		registrationPanelScript registration = Play.Find("registrationPanel").GetComponent<registrationPanelScript>();
		// isResponseValidated is private, so it is called by reflection: an HTML page and an empty
		// token are refused, a token of 5 accepted.
		MethodInfo check = typeof(registrationPanelScript).GetMethod("isResponseValidated", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal(accepted, (bool)check.Invoke(registration, new object[] { reply }));
	}

	[Fact]
	public void ServerFailuresHideTheLoaderAndShowTheError()
	{
		// Without withServer, Play points the game at port 1 on loopback; the failed leaderboard
		// request hides the loader and raises the popup.
		Play p = Play.WithTeam();
		p.Do("tap menuPanel onLeaderBoardButtonClicked\nwait 0.2");
		Assert.False(Play.Shown("loaderPanel"));
		Assert.True(Play.Shown("popUpPanel"));
		p.Do("tap registrationPanel enableDisableRegPanel true\ntype registrationPanel/nameLabel Ann\ntype genderLabel f\ntype countryLabel Spain\ntype emailLabel ann@mail.com\ntype mobileLabel 555");
		// The label is cleared so that any error text shows as a change; the failed registration
		// leaves playerFbInfo empty.
		Play.Find("messsageLabel").GetComponent<UILabel>().text = "";
		p.Do("tap registrationPanel submitButtonClicked");
		Assert.NotEqual("", Play.Text("messsageLabel"));
		Assert.False(Play.Shown("loaderPanel"));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("playerFbInfo", string.Empty));
	}

	[Fact]
	public async Task LeaderboardRankComesFromThePlayersRowAndNamesLoseDigitsAndHyphens()
	{
		Play p = new Play(null, true);
		HttpClient http = new HttpClient();
		// Seeds two rivals: Rank-0-4242 on top and Sec-ond-1-1 just below.
		foreach (string q in new[] { "name?name=Rank-0-4242", "score?mode=1&score=999999999&name=Rank-0-4242", "name?name=Sec-ond-1-1", "score?mode=1&score=999999998&name=Sec-ond-1-1" })
		{
			await http.GetStringAsync(Play.ServerUrl + "/highscore/" + q);
		}
		PlayerPrefs.SetInt("ifTeamSelected", 1);
		PlayerPrefs.SetString("playerName", "Rank");
		// Name Rank with Facebook id 4242 matches the top server row, so the own row shows rank 1;
		// the next row's name loses digits and hyphens, Sec-ond-1-1 becoming Second, with country
		// 1 as flag_argentina.
		PlayerPrefs.SetString("playerFbInfo", "{\"id\":\"4242\"}");
		p.Do("scene onlyGamePlay\ntap menuPanel onLeaderBoardButtonClicked\nwait 0.2");
		Transform rows = Play.Find("leaderBoardPanel/scrollView").transform;
		Assert.Equal("1", rows.GetChild(0).FindChild("SerialNumber").FindChild("Label").GetComponent<UILabel>().text);
		Assert.Equal("Second", rows.GetChild(1).FindChild("NameLabel").GetComponent<UILabel>().text);
		Assert.Equal("2", rows.GetChild(1).FindChild("SerialNumber").FindChild("Label").GetComponent<UILabel>().text);
		Assert.Equal("flag_argentina", rows.GetChild(1).FindChild("flag").GetComponent<UISprite>().spriteName);
		// A name with no server row makes the player's own row show the row count as its rank.
		Constants.playerName = "Unposted";
		p.Do("tap leaderBoardPanel backButtonClicked\ntap menuPanel onLeaderBoardButtonClicked\nwait 0.2");
		Assert.Equal(rows.childCount.ToString(), rows.GetChild(0).FindChild("SerialNumber").FindChild("Label").GetComponent<UILabel>().text);
	}

	[Fact]
	public void TermsGoBackToWhereTheyWereOpenedFrom()
	{
		Play p = Play.WithTeam();
		// Terms opened from registration return to registration with the menu hidden; opened from
		// the like panel and then from the menu, they return to the menu with the like panel
		// closed.
		p.Do("tap menuPanel onScoringSystemButtonClicked\ntap registrationPanel enableDisableRegPanel true\ntap registrationPanel onTermsAndConditionsClick\ntap termsAndConditionPanel backButtonClicked");
		Assert.True(Play.Shown("registrationPanel"));
		Assert.False(Play.Shown("menuPanel"));
		p.Do("tap registrationPanel enableDisableRegPanel false\ntap facebookPanel ontermsLabelClick\ntap termsAndConditionPanel backButtonClicked\ntap facebookPanel likeUsPanelCloseButtonClicked\ntap menuPanel infoButtonClicked\ntap termsAndConditionPanel backButtonClicked");
		Assert.True(Play.Shown("menuPanel"));
		Assert.False(Play.Shown("facebookPanel"));
	}

	[Fact]
	public void TargetsCountOnlyOnceScanningStartsAndALossAfterTheCountdownShowsNoPrompt()
	{
		Play p = Play.InARScene();
		// A target found before the AR choice does not start the stadium.
		p.Do("track ImageTarget found");
		Assert.False(Play.Find("stadiumPart").activeSelf);
		// Lost again 14.2 s after the find, past the countdown, the start popup stays and no
		// prompt shows; sound volume reads 0 although Play set it to 1.
		p.Do("track ImageTarget lost\ntap choiceARAndGameplayPanel onARChoiceClicked\ntap tutorialPanel skipButtonClicked\ntrack ImageTarget found\nwait 14.2\ntrack ImageTarget lost\nwait 0.1");
		Assert.True(Play.Shown("startGamePopUpPanel/popUp"));
		Assert.False(Play.Shown("ArPointDevicePanel"));
		Assert.Equal(0, NGUITools.soundVolume);
	}

	[Theory]
	[InlineData(1, 0, 1, "scoringPanel")]
	[InlineData(0, 1, 0, "teamSelectionPanel")]
	[InlineData(0, 1, 1, "menuPanel")]
	public void GameplayStartRoutesByTheRestartAndARFlags(int restart, int fromAR, int team, string shown)
	{
		Play p = new Play();
		p.Do("wait");
		PlayerPrefs.SetInt("isGameToBePlayedOnRestart", restart);
		PlayerPrefs.SetInt("isComingFromARScene", fromAR);
		PlayerPrefs.SetInt("ifTeamSelected", team);
		p.Do("scene onlyGamePlay");
		// Restart 1 goes straight to a round; otherwise coming from AR opens team selection
		// without a team and the menu with one. The restart flag is cleared in every case, and the
		// AR flag is kept only when restart was set.
		Assert.True(Play.Shown(shown));
		Assert.Equal(0, Play.Pref("isGameToBePlayedOnRestart"));
		Assert.Equal(restart == 1 ? fromAR : 0, Play.Pref("isComingFromARScene"));
	}
}
