/*
 * Acceptance tests that drive the whole game the way a player does, one test per job, through the
 * Play helper. Each test builds a fresh Play, which runs the game on its own PlayerPrefs file,
 * then feeds it newline-separated commands such as wait, tap, track, fling, enter, type and click.
 * Play.Do returns whatever the game printed during those commands, so sounds, animations, scene
 * loads and URLs are checked as text, while Find, Shown, Text and Pref read scene and PlayerPrefs
 * state afterwards, Pref giving -1 for a key never set. PlayerPrefs, GUI.lastFrame,
 * Host.sceneObjects and FB state are static, so these tests rely on the assembly-wide serial run
 * set in RulesTests.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// One test a job of JOBS.md, through the scenes and commands as a player runs them.
public class JobsTests
{
	[Fact]
	public void Job01_SplashKicksThenOpensTheARSceneChoice()
	{
		Play p = new Play();
		// The splash prints both kick animations and shows its logo within its first 1.1 s.
		string o = p.Do("wait 1.1");
		Assert.Contains("animation solidBall", o);
		Assert.Contains("animation breakball", o);
		Assert.True(Play.Shown("splashScrenBreakFreeLogo"));
		// The waits add up to 1.1 + 3 = 4.1 s with no ARScene yet, then 4.4 s with it loaded, so
		// the switch falls in that 0.3 s window; 0.2 s more pass before the choice panel is
		// checked.
		Assert.DoesNotContain("ARScene", p.Do("wait 3"));
		Assert.Contains("scene ARScene loaded", p.Do("wait 0.3"));
		p.Do("wait 0.2");
		Assert.True(Play.Shown("choiceARAndGameplayPanel"));
	}

	[Fact]
	public void Job02_PlayWithoutAROpensTheMenu()
	{
		Play p = Play.InARScene();
		// Taking the plain-gameplay choice loads onlyGamePlay, records isComingFromARScene as 0
		// and opens on the menu.
		Assert.Contains("scene onlyGamePlay loaded", p.Do("tap choiceARAndGameplayPanel onGamePlayChoiceClicked\nwait 0.1"));
		Assert.True(Play.Shown("menuPanel"));
		Assert.Equal(0, Play.Pref("isComingFromARScene"));
	}

	[Fact]
	public void Job03_TutorialPagesDotsAndSkip()
	{
		Play p = Play.InARScene();
		p.Do("tap choiceARAndGameplayPanel onARChoiceClicked\nwait 0.1");
		Assert.True(Play.Shown("tutorialPanel"));
		// Right, right, left must leave child 1 centred; the page is read from the scroll view's
		// UICenterOnChild, not from any label.
		p.Do("tap tutorialPanel rightArrowClicked\ntap tutorialPanel rightArrowClicked\ntap tutorialPanel leftArrowClicked");
		Assert.Equal("GetStartedScrollChild1", Play.Find("GetStartedScrollView").GetComponent<UICenterOnChild>().centeredObject.name);
		// A press on Dot_3 jumps straight to page 3 and gives that dot the bar's selected colour;
		// 0.04 s pass before both are read.
		p.Do("tap Dot_3 OnPress\nwait 0.04");
		Assert.Equal("GetStartedScrollChild3", Play.Find("GetStartedScrollView").GetComponent<UICenterOnChild>().centeredObject.name);
		Assert.Equal(Play.Find("dots").GetComponent<DotScrollBar>().selectedDotSpriteColor, Play.Find("Dot_3").GetComponent<UISprite>().color);
		// Skipping closes the tutorial and puts up the point-the-device prompt, while the stadium
		// stays inactive until a target is found.
		p.Do("tap tutorialPanel skipButtonClicked");
		Assert.False(Play.Shown("tutorialPanel"));
		Assert.False(Play.Find("stadiumPart").activeSelf);
		Assert.True(Play.Shown("ArPointDevicePanel"));
	}

	[Fact]
	public void Job04_ScanShowsTheStadiumAndALossPausesIt()
	{
		Play p = Play.Scanning();
		// Finding the target starts the intro music, shows the stadium and adds its layer to the
		// AR camera.
		Assert.Contains("sound stadiumIntroMusic", p.Do("track ImageTarget found"));
		Assert.True(Play.Shown("stadiumPart"));
		// Shift binds tighter than |, so this is the Default layer bit 1 plus the stadiumAnim bit;
		// were that layer 8, the mask would be 1 | 256 = 257.
		int withStadium = 1 | 1 << LayerMask.NameToLayer("stadiumAnim");
		Assert.Equal(withStadium, Play.Find("ARCamera").camera.cullingMask);
		// Only the first target drives this flow; the second stays inactive.
		Assert.False(Play.Find("ImageTarget2").activeSelf);
		p.Do("wait 4.1");
		Assert.True(Play.Shown("startGamePopUpPanel"));
		// After 0.04 s of loss the prompt is not yet up, and after the refind and 2 s more it
		// still is not, while two to four stadium balls exist.
		p.Do("track ImageTarget lost\nwait 0.04");
		Assert.False(Play.Shown("ArPointDevicePanel"));
		p.Do("track ImageTarget found\nwait 2");
		Assert.False(Play.Shown("ArPointDevicePanel"));
		Assert.InRange(Host.sceneObjects.Count(o => o.name == "ballStadium(Clone)"), 2, 4);
		// After 0.1 s of loss the prompt is up and the camera mask drops back to the Default bit
		// alone, 1.
		p.Do("track ImageTarget lost\nwait 0.1");
		Assert.True(Play.Shown("ArPointDevicePanel"));
		Assert.Equal(1, Play.Find("ARCamera").camera.cullingMask);
		// The countdown label holds while the target is lost and moves again within 1 s of
		// refinding it.
		string paused = Play.Text("startGamePopUpPanel/timerLabel");
		p.Do("wait 2");
		Assert.Equal(paused, Play.Text("startGamePopUpPanel/timerLabel"));
		p.Do("track ImageTarget found\nwait 1");
		Assert.NotEqual(paused, Play.Text("startGamePopUpPanel/timerLabel"));
		Assert.False(Play.Shown("ArPointDevicePanel"));
		Assert.Equal(withStadium, Play.Find("ARCamera").camera.cullingMask);
	}

	[Fact]
	public void Job05_TappedStadiumBallsEarnPointsCarriedIntoGameplay()
	{
		Play p = Play.Scanning();
		p.Do("track ImageTarget found\nwait 4.7");
		// pointsEarned is static and may carry points from earlier runs, so only the increase is
		// checked.
		int before = startGameStadiumScript.pointsEarned;
		// Three clicks, the last after 1.5 s, must add exactly 40 in total, shown in
		// actualScoreLabel.
		p.Do("click ballStadium(Clone)\nclick ballStadium(Clone)\nwait 1.5\nclick ballStadium(Clone)");
		Assert.Equal(before + 40, startGameStadiumScript.pointsEarned);
		Assert.Equal((before + 40).ToString(), Play.Text("actualScoreLabel"));
		p.Do("wait 3");
		Assert.InRange(Host.sceneObjects.Count(o => o.name == "ballStadium(Clone)"), 2, 4);
		// Balls are kept well above the camera: the highest is more than 300 units over it.
		Assert.True(Host.sceneObjects.Where(o => o.name == "ballStadium(Clone)").Max(o => o.transform.position.y) > ControllerStadiumtemp.instance.mainCamera.transform.position.y + 300);
		p.Do("wait 10");
		// About 19.2 s after the find (4.7 + 1.5 + 3 + 10) the popup states the earned points, and
		// they are already stored as latestFinalScore for the gameplay total.
		Assert.Equal("You Have earned " + (before + 40) + " points that will be added to your final score!", Play.Text("popUplabel"));
		Assert.Equal(before + 40, Play.Pref("latestFinalScore"));
		// With no team chosen in this fresh run, starting from the popup opens team selection.
		p.Do("tap startGamePopUpPanel onPopUpStartClick\nwait 0.1");
		Assert.True(Play.Shown("teamSelectionPanel"));
	}

	[Fact]
	public void Job06_FirstLaunchWipesPrefsOnceAndLaterLaunchesKeepThem()
	{
		string file = Path.GetTempFileName();
		// A PlayerPrefs file line is type, key and value separated by tabs.
		File.WriteAllText(file, "int\tplayerCountry\t3\n");
		Play p = new Play(file);
		// The first launch on this file wipes it, so playerCountry reads -1, and sets the wipe
		// flag to 1.
		Assert.Equal(-1, Play.Pref("playerCountry"));
		Assert.Equal(1, Play.Pref("newVersionPlayerPrefDeleteDone15Jan"));
		p.Do("scene onlyGamePlay");
		Assert.True(Play.Shown("menuPanel"));
		PlayerPrefs.SetInt("playerCountry", 3);
		// The second launch on the same file finds the flag set and keeps the value 3.
		new Play(file);
		Assert.Equal(3, Play.Pref("playerCountry"));
	}

	[Fact]
	public void Job07_MainMenuRoutes()
	{
		Play p = Play.WithTeam();
		// WithTeam stored name Ann and country 1, which shows as flag_argentina.
		Assert.Equal("Ann", Play.Text("menuPanel/nameLabel"));
		Assert.Equal("flag_argentina", Play.Find("countrySprite").GetComponent<UISprite>().spriteName);
		p.Do("tap menuPanel onScoringSystemButtonClicked");
		Assert.True(Play.Shown("scoringSystemPanel"));
		p.Do("tap scoringSystemPanel backButtonClicked\ntap menuPanel infoButtonClicked");
		Assert.True(Play.Shown("termsAndConditionPanel"));
		p.Do("tap termsAndConditionPanel backButtonClicked\ntap menuPanel onLeaderBoardButtonClicked");
		Assert.True(Play.Shown("leaderBoardPanel"));
		p.Do("tap leaderBoardPanel backButtonClicked\ntap menuPanel onPlayButtonClicked");
		Assert.True(Play.Shown("scoringPanel"));
		// With isGameToBePlayedOnRestart set, Play reloads onlyGamePlay instead of opening the
		// scoring panel; quitting from the pause panel returns to the menu, whose back button
		// quits the application.
		PlayerPrefs.SetInt("isGameToBePlayedOnRestart", 1);
		Assert.Contains("scene onlyGamePlay loaded", p.Do("tap menuPanel onPlayButtonClicked"));
		Assert.Contains("application quit", p.Do("wait 0.1\ntap scoringPanel onPausePanelClick\ntap pausePanel onQuitClick\nwait 0.1\ntap menuPanel onBackClick"));
	}

	[Fact]
	public void Job08_TeamAndJersey()
	{
		Play p = new Play();
		// A fresh run has no team, so Play opens team selection.
		p.Do("scene onlyGamePlay\ntap menuPanel onPlayButtonClicked");
		Assert.True(Play.Shown("teamSelectionPanel"));
		p.Do("tap teamSelectionPanel leftArrowClicked\ntap teamSelectionPanel rightArrowClicked\ntap teamSelectionPanel rightArrowClicked");
		// The chosen team is read from the name of the player model's texture.
		Assert.Equal("player_germany", Play.Find("playerObject").renderer.material.textures["#0"].name);
		p.Do("tap teamSelectionPanel rightArrowClicked\ntap teamSelectionPanel rightArrowClicked\ntap teamSelectionPanel rightArrowClicked\ntap teamSelectionPanel leftArrowClicked\ntap teamSelectionPanel leftArrowClicked");
		Assert.Equal("player_germany", Play.Find("playerObject").renderer.material.textures["#0"].name);
		p.Do("tap teamSelectionPanel backButtonClicked\ntap menuPanel onPlayButtonClicked");
		// Leaving and reopening the selection centres brazil again; two steps right from it end up
		// stored as country 2.
		Assert.Equal("brazil", Play.Find("teamSelectionScrollView").GetComponent<UICenterOnChild>().centeredObject.name);
		p.Do("tap teamSelectionPanel rightArrowClicked\ntap teamSelectionPanel rightArrowClicked\ntap teamSelectionPanel startButtonClicked");
		// Starting before a name and number are typed is refused through the shared message label.
		Assert.Equal("Please Enter correct values!", Play.Text("messsageLabel"));
		p.Do("type nameInput Zed\ntype numberInput 7");
		// The jersey texture is named after the typed name in quotes.
		Assert.StartsWith("\"Zed\"", Play.Find("jerseyNameObject").renderer.material.textures["_MainTex"].name);
		p.Do("tap teamSelectionPanel startButtonClicked");
		Assert.True(Play.Shown("scoringPanel"));
		Assert.Equal("Zed", PlayerPrefs.GetString("playerName", ""));
		Assert.Equal("7", PlayerPrefs.GetString("playerJerseyNumber", ""));
		Assert.Equal(2, Play.Pref("playerCountry"));
		Assert.Equal(1, Play.Pref("ifTeamSelected"));
	}

	[Fact]
	public void Job09_ARoundCountsKicksHitsAndEndsOnTime()
	{
		Play p = Play.WithTeam();
		string o = p.Do("tap menuPanel onPlayButtonClicked\nwait 3.2");
		// Splitting on the sound name gives one more piece than there are matches: 5 pieces mean 4
		// countdown sounds, 3, 2, 1 and Go.
		Assert.Equal(5, o.Split("sound countdown").Length);
		// Two shots, each ended by entering Net and waiting 0.3 s: a chunk hit and a net-box hit,
		// 100 each, give 200.
		o = p.Do("fling 640 100 700 600 0.2\nenter ball chunk1\nenter ball Net\nwait 0.3\nfling 640 100 500 300 0.2\nenter ball inNetBox\nenter ball Net\nwait 0.3");
		Assert.Contains("animator Kick on player", o);
		Assert.Contains("sound kick", o);
		Assert.Contains("sound hitChocolate", o);
		Assert.Equal("200", Play.Text("lblScore"));
		// A shot stopped by the goalie plays booing and adds nothing; the next fling still kicks.
		Assert.Contains("sound booing", p.Do("fling 640 100 700 600 0.2\ncollide ball goalie\nwait 0.3"));
		Assert.Contains("Kick", p.Do("fling 640 100 700 600 0.2"));
		// Within 60 s more the round is over: the goalie's happy clip plays and the final panel
		// repeats the 200.
		Assert.Contains("animator gaolie_happy on goalie", p.Do("wait 60"));
		Assert.True(Play.Shown("gameFinishedPanel"));
		Assert.Equal("200", Play.Text("scoreLabel"));
	}

	[Fact]
	public void Job10_PauseStopsTimeAndRestartOrQuitReloads()
	{
		Play p = Play.InRound();
		// While paused the timer label holds and a fling does not kick.
		p.Do("tap scoringPanel onPausePanelClick");
		string timer = Play.Text("timerLabel");
		Assert.DoesNotContain("Kick", p.Do("wait 2\nfling 640 100 700 600 0.2"));
		Assert.Equal(timer, Play.Text("timerLabel"));
		Assert.Contains("Kick", p.Do("tap pausePanel onResumeClick\nfling 640 100 700 600 0.2\nwait 1"));
		Assert.NotEqual(timer, Play.Text("timerLabel"));
		// Restart replays the countdown; 4.5 s later the round runs again and the timer reads 59.
		p.Do("tap scoringPanel onPausePanelClick\ntap pausePanel onRestartClick\nwait 4.5");
		Assert.True(Play.Shown("scoringPanel"));
		Assert.Equal("59", Play.Text("timerLabel"));
		p.Do("tap scoringPanel onPausePanelClick\ntap pausePanel onQuitClick\nwait 0.1");
		Assert.True(Play.Shown("menuPanel"));
	}

	[Fact]
	public void Job11_ResultShowsTheTierKeepsTheBestAndOffersItsButtons()
	{
		// 1400 carried plus one chunk hit of 100 makes 1500, the bronze mark, shown live on the
		// scoring board.
		Play p = Play.InRound(1400);
		p.Do("enter ball chunk1");
		Assert.True(Play.Shown("scoringBoardBronzeTrophy"));
		p.Do("wait 60");
		// At time-up the bronze trophy, the new-best badge and the share button show, and 1500
		// becomes the stored best, so the carried score counts in the final total.
		Assert.True(Play.Shown("bronzeTrophy"));
		Assert.True(Play.Shown("trophyBestnewScore"));
		Assert.True(Play.Shown("shareScoreButton"));
		Assert.Equal(1500, Play.Pref("playerHighestSubmittedScore"));
		// Share posts a Facebook feed; play-again reloads onlyGamePlay straight into a round.
		Assert.Contains("FB feed post", p.Do("tap gameFinishedPanel onShareButtonClicked"));
		p.Do("tap gameFinishedPanel onMenuButtonClicked");
		Assert.True(Play.Shown("menuPanel"));
		Assert.Contains("scene onlyGamePlay loaded", p.Do("tap gameFinishedPanel onPlayAgainClicked\nwait 0.1"));
		Assert.True(Play.Shown("scoringPanel"));
	}

	[Fact]
	public void Job12_RegistrationGetsATokenAndSubmitsTheBestScore()
	{
		Play p = new Play(withServer: true);
		// A stored best of 700 gives the registration a score to submit.
		PlayerPrefs.SetInt("playerHighestSubmittedScore", 700);
		// The path registrationPanel/nameLabel is needed because the menu has its own nameLabel;
		// bad@mail has no dotted domain and is refused.
		p.Do("scene onlyGamePlay\ntap registrationPanel enableDisableRegPanel true\ntype registrationPanel/nameLabel Reg\ntype genderLabel f\ntype countryLabel Spain\ntype emailLabel bad@mail");
		p.Do("type mobileLabel 555\ntap registrationPanel submitButtonClicked");
		Assert.Equal("Please Enter correct values!", Play.Text("messsageLabel"));
		p.Do("type emailLabel reg@mail.com\noffline\ntap registrationPanel submitButtonClicked");
		Assert.Equal("Check Internet Connection!", Play.Text("messsageLabel"));
		// Once online, a valid submit posts a score under the name TestPlayer-0-…, stores the
		// entered email in playerFbInfo and swaps the loader and the form for the result panel.
		string o = p.Do("online\ntap registrationPanel submitButtonClicked\nwait 0.1");
		Assert.Contains("/highscore/score?name=TestPlayer-0-", o);
		Assert.Contains("\"email\":\"reg@mail.com\"", PlayerPrefs.GetString("playerFbInfo", ""));
		Assert.False(Play.Shown("loaderPanel"));
		Assert.False(Play.Shown("registrationPanel"));
		Assert.True(Play.Shown("gameFinishedPanel"));
		// Backing out of the form instead warns that the score cannot be submitted.
		p.Do("tap registrationPanel enableDisableRegPanel true\ntap registrationPanel onBackButtonClicked");
		Assert.StartsWith("Score Cannot be Submitted", Play.Text("messsageLabel"));
	}

	[Fact]
	public async Task Job13_LeaderboardListsTheServersRowsAndThePlayersRank()
	{
		Play p = new Play(withServer: true);
		HttpClient http = new HttpClient();
		// Seeds the server directly before the game asks: a player Top from country 3 with 99999
		// points, in the name-country-id form.
		foreach (string q in new[] { "name?name=Top-3-77", "score?mode=1&score=99999&name=Top-3-77" })
		{
			await http.GetStringAsync(Play.ServerUrl + "/highscore/" + q);
		}
		PlayerPrefs.SetInt("ifTeamSelected", 1);
		PlayerPrefs.SetInt("playerHighestSubmittedScore", 10);
		PlayerPrefs.SetInt("playerCountry", 2);
		// Opening the leaderboard also checks the Facebook like, seen as the /me/likes/ call in
		// the output.
		string o = p.Do("scene onlyGamePlay\ntap menuPanel onLeaderBoardButtonClicked\nwait 0.2");
		Transform rows = Play.Find("leaderBoardPanel/scrollView").transform;
		Transform top = Enumerable.Range(0, rows.childCount).Select(rows.GetChild).Single(r => r.FindChild("NameLabel").GetComponent<UILabel>().text == "Top");
		// Row 0 is the player's own row: country 2 shows flag_germany, and its serial number
		// equals the number of rows.
		Assert.Equal("TestPlayer", rows.GetChild(0).FindChild("NameLabel").GetComponent<UILabel>().text);
		Assert.Equal("flag_germany", rows.GetChild(0).FindChild("flag").GetComponent<UISprite>().spriteName);
		// Top's country 3 shows flag_netherlands.
		Assert.Equal("flag_netherlands", top.FindChild("flag").GetComponent<UISprite>().spriteName);
		Assert.Equal(rows.childCount.ToString(), rows.GetChild(0).FindChild("SerialNumber").FindChild("Label").GetComponent<UILabel>().text);
		Assert.Contains("FB API /me/likes/", o);
		Assert.False(Play.Shown("loaderPanel"));
	}

	[Fact]
	public void Job14_FacebookLikeIsCheckedOnReturnAndRemembered()
	{
		Play p = Play.WithTeam(withServer: true);
		p.Do("tap menuPanel onLeaderBoardButtonClicked\nwait 0.2");
		Assert.True(Play.Shown("likeUsPanel"));
		// The like button opens the page and the game is paused, as when a player leaves for the
		// browser.
		Assert.Contains("open URL " + Constants.facebookPageUrl, p.Do("tap facebookPanel onLikeButtonClicked\npause"));
		// Marks the page as liked for the check made on resume; finally clears it because FB state
		// is static and would carry into later tests.
		FB.Like(Constants.fbPageId, true);
		try
		{
			Assert.Contains("FB API /me/likes/", p.Do("resume"));
		}
		finally
		{
			FB.Like(Constants.fbPageId, false);
		}
		// A confirmed like hides the panel and is remembered as ifFbPageIsLiked 1.
		Assert.False(Play.Shown("facebookPanel"));
		Assert.Equal(1, Play.Pref("ifFbPageIsLiked"));
		p.Do("tap facebookPanel ontermsLabelClick\ntap termsAndConditionPanel backButtonClicked");
		// Coming back from terms opened on that panel shows the in-game login panel.
		Assert.True(Play.Shown("loginPanelForInGame"));
		// Login posts the player's name as name-country-id: Ann, country 1, then the Facebook
		// account id.
		Assert.Contains("/highscore/name?name=Ann-1-" + FB.accountId, p.Do("tap facebookPanel onLoginClick"));
		Assert.Contains(FB.accountName, PlayerPrefs.GetString("playerFbInfo", ""));
	}

	[Fact]
	public void Job14_FacebookStartedInTheARSceneServesGameplayReachedFromIt()
	{
		Play p = new Play(null, true);
		PlayerPrefs.SetInt("ifTeamSelected", 1);
		PlayerPrefs.SetString("playerName", "Ann");
		PlayerPrefs.SetInt("playerCountry", 1);
		PlayerPrefs.SetInt("playerHighestSubmittedScore", 700);
		// The full AR path: 4.5 s of splash, then 15.2 s after the find, then start, reaching
		// gameplay from the AR scene with a team already set.
		p.Do("wait 4.5\ntap choiceARAndGameplayPanel onARChoiceClicked\ntap tutorialPanel skipButtonClicked\ntrack ImageTarget found\nwait 15.2\ntap startGamePopUpPanel onPopUpStartClick\nwait 0.1");
		Assert.Contains("FB API /me/likes/", p.Do("tap menuPanel onLeaderBoardButtonClicked\nwait 0.3"));
		// Login from there submits the stored best of 700 for Ann-1-<account id>.
		Assert.Contains("/highscore/score?name=Ann-1-" + FB.accountId + "&score=700", p.Do("tap facebookPanel onLoginClick\nwait 0.3"));
	}

	[Fact]
	public void Job15_PopupScalesInAndOut()
	{
		Play p = Play.WithTeam();
		// A submit with the form unfilled raises the popup; 0.2 s in it is part-way scaled, and by
		// 0.5 s fully at 1.
		p.Do("tap registrationPanel submitButtonClicked\nwait 0.2");
		Assert.InRange(Play.Find("popUp").transform.localScale.x, 0.1f, 0.9f);
		p.Do("wait 0.3");
		Assert.Equal(Vector3.one, Play.Find("popUp").transform.localScale);
		// Closing scales it out: still shown at 0.2 s, gone by 0.6 s.
		p.Do("tap popUpPanel OnCloseButtonClicked\nwait 0.2");
		Assert.True(Play.Shown("popUpPanel"));
		p.Do("wait 0.4");
		Assert.False(Play.Shown("popUpPanel"));
	}

	[Fact]
	public void Job16_LeaderboardTestScreenPostsAndShowsRanks()
	{
		Play p = new Play(withServer: true);
		// The HighScores scene's IMGUI buttons are pressed by label, and guitype fills the
		// numbered text field before a button reads it.
		p.Do("scene HighScores\nguitype 0 Gui16\ngui Create Player (easy field)\nguitype 1 321\ngui Send Easy Mode\ngui Global Easy Rank");
		// The last GUI frame lists the posted row as Gui16, 1 and 321, separated by double tabs.
		Assert.Contains("\t\tGui16\t\t1\t\t321", GUI.lastFrame.Last());
		p.Do("gui Refresh Global Easy");
		Assert.Contains("Gui16", GUI.lastFrame.Last());
		// Switching the display to its custom leaderboard makes the same refresh list custom rows,
		// here Captain with 25.
		Play.Find("HighScores").GetComponent<HighScoreDisplay>().useCustomLeaderboard = true;
		p.Do("gui Refesh Actual Easy");
		Assert.Contains("\t\tCaptain\t\t25", GUI.lastFrame.Last());
	}

	[Fact]
	public void Job17_ThreeDMenuButtonsDoWhatTheMenuDoes()
	{
		Play p = Play.WithTeam();
		// Each 3D button does what the matching menu button does; the quit button prints the
		// application quit.
		p.Do("click scoringButton3D");
		Assert.True(Play.Shown("scoringSystemPanel"));
		p.Do("click rankingButton3D");
		Assert.True(Play.Shown("leaderBoardPanel"));
		p.Do("click playButton3D");
		Assert.True(Play.Shown("scoringPanel"));
		Assert.Contains("application quit", p.Do("click quitButton3D"));
	}

	[Fact]
	public void Job18_StadiumClipPausesResumesThenTheCameraFlies()
	{
		Play p = new Play();
		// Losing the target at 1 s and waiting 3.5 s pauses the stadium clip, so the main camera
		// has not taken over; after the refind and 3.1 s more it has.
		p.Do("scene ARStadium\ntrack ImageTarget found\nwait 1\ntrack ImageTarget lost\nwait 3.5");
		Assert.False(Play.Shown("mainCamera"));
		p.Do("track ImageTarget found\nwait 3.1");
		Assert.True(Play.Shown("mainCamera"));
		Assert.False(Play.Shown("ARCamera"));
		// The end of the clip records isComingFromARScene 1 and moves the main camera towards the
		// stadium net: after 0.2 s it is closer than where it started.
		Assert.Equal(1, Play.Pref("isComingFromARScene"));
		Vector3 start = Play.Find("mainCamera").transform.position;
		p.Do("wait 0.2");
		Assert.True((Play.Find("stadiumNet").transform.position - Play.Find("mainCamera").transform.position).magnitude < (Play.Find("stadiumNet").transform.position - start).magnitude);
	}

	[Fact]
	public void Job19_ARMenuPlaysItsClipsThenAsksForTheMixedScene()
	{
		Play p = new Play();
		p.Do("scene ARMenu\ntrack ImageTarget found");
		// Finding the target in ARMenu shows the menu animation, not the tutorial screen.
		Assert.False(Play.Shown("arTutorialScreen"));
		Assert.True(Play.Shown("mainMenuAnim"));
		string o = p.Do("wait 2.6");
		Assert.Contains("animation breakball", o);
		// The clips end by asking for level gameplay2DMixed; the output carries an error naming
		// it.
		Assert.Contains("error: Level 'gameplay2DMixed'", o);
	}

	[Fact]
	public void Job20_SmallParts()
	{
		Play p = Play.WithTeam();
		// A fling from (100,100) to (130,140) is 30 across and 40 up, a length of 50 by 3-4-5,
		// printed in the first GUI line; the ball hitting chunk3 then shows Goal.
		p.Do("fling 100 100 130 140 0.2\ncollide ball chunk3");
		Assert.Contains("length: 50", GUI.lastFrame[0]);
		Assert.Equal("Goal", Play.Find("resultText").GetComponent<GUIText>().text);
		Assert.Contains("sound horn", p.Do("enter ball Horn\nwait 0.2"));
		// In gameplay choclateBar is at yaw 180; in ARMenu, after 1 s, chocolateBar has turned and
		// is shown at a scale between 0.2 and 0.5.
		Assert.Equal(180, Play.Find("choclateBar").transform.rotation.eulerAngles.y);
		p.Do("scene ARMenu\ntrack ImageTarget found\nwait 1");
		Assert.True(Play.Find("chocolateBar").transform.rotation.eulerAngles.y > 0);
		Assert.InRange(Play.Find("chocolateBar").transform.localScale.x, 0.2f, 0.5f);
		p.Do("scene ARScene\ntrack ImageTarget lost");
		// In ARScene the lost target has no mesh renderer of its own, and its wireframe child's
		// renderer is off.
		Assert.Null(Play.Find("ImageTarget").GetComponent<MeshRenderer>());
		Assert.False(Play.Find("ImageTarget/wireframe").GetComponent<MeshRenderer>().enabled);
	}
}
