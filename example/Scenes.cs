// The engine's part: the build settings and each scene built in code with the objects, components and values its scripts read, objects named after the fields that hold them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Commands overwrites this before any scene is built, so every high-score binding gets the
	/// server it was given.
	/// </summary>
	public static string server = "http://127.0.0.1:8765";
	/// <summary>
	/// Enum names in declaration order. The flags, the player textures and the team pages are all
	/// built from this array, so index i means the same country in each.
	/// </summary>
	static readonly string[] countries = Enum.GetNames(typeof(Constants.playerCountry));
	static readonly string[] flags = countries.Select(c => "flag_" + c).ToArray();

	public static void register()
	{
		// Registering twice is a no-op.
		if (Host.buildSettings.Count > 0)
		{
			return;
		}
		// The order of these calls fixes the build indices, from Splash 0 to ARMenu 5.
		// controllerScene tells its three scenes apart by index 1 and 2, so reordering changes
		// which scene gets the gameplay world or the AR part.
		Host.AddScene("Splash", controllerScene);
		Host.AddScene("ARScene", controllerScene);
		Host.AddScene("onlyGamePlay", controllerScene);
		Host.AddScene("HighScores", highScoresScene);
		Host.AddScene("ARStadium", arStadiumScene);
		Host.AddScene("ARMenu", arMenuScene);
		// The empty entries hold their positions, so the later names keep their places in the
		// list.
		LayerMask.layerNames.AddRange(new[] { "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "stadiumAnim" });
	}

	/// <summary>
	/// The parent is set before activation. An object made with active false stays off until a
	/// script turns it on.
	/// </summary>
	static GameObject obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Creates a new object holding just this component and returns the component. Callers reach
	/// the object through .gameObject.
	/// </summary>
	static T with<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return obj(name, parent, active).AddComponent<T>();
	}

	static UILabel label(string name, GameObject parent, string text = "")
	{
		UILabel l = with<UILabel>(name, parent);
		l.text = text;
		return l;
	}

	static GameObject sprite(string name, GameObject parent, bool active = true)
	{
		UISprite s = with<UISprite>(name, parent, active);
		// The sprite is named after its object, so "show" prints the two names alike.
		s.spriteName = name;
		return s.gameObject;
	}

	static AudioClip clip(string name)
	{
		return new AudioClip(name);
	}

	static Texture[] textures(string prefix)
	{
		// One texture per country, named prefix + country, in the same order as countries.
		return countries.Select(c => new Texture { name = prefix + c }).ToArray();
	}

	static Vector3 at(float x, float y, float z)
	{
		return new Vector3(x, y, z);
	}

	static GameObject placed(string name, GameObject parent, Vector3 position, Vector3 scale, string tag = "Untagged")
	{
		GameObject go = obj(name, parent, true, tag);
		go.transform.localPosition = position;
		go.transform.localScale = scale;
		return go;
	}

	static GameObject renderable(string name, GameObject parent)
	{
		GameObject go = obj(name, parent);
		// Each material is named after its object plus "Material", which shows up in "show" output
		// through its textures.
		go.AddComponent<MeshRenderer>().material = new Material(name + "Material");
		return go;
	}

	static GameObject jersey(string name, GameObject parent)
	{
		GameObject go = renderable(name, parent);
		// Wires the text-to-texture component to this object's own material, with a 10 by 10 glyph
		// grid and empty text.
		AddTextToTexture t = go.AddComponent<AddTextToTexture>();
		t.mat = go.renderer.material;
		t.customFont = new Font { name = "jerseyFont" };
		t.fontCountX = 10;
		t.fontCountY = 10;
		t.text = string.Empty;
		return go;
	}

	static void setField(object target, string field, object value)
	{
		// Reaches fields whatever their visibility. If the field is missing, GetField returns null
		// and SetValue throws, so scene building stops.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	static Animation animation(GameObject go, params AnimationClip[] clips)
	{
		Animation a = go.AddComponent<Animation>();
		foreach (AnimationClip c in clips)
		{
			// Clips are keyed by their own names, the names the scripts play them by.
			a.AddClip(c, c.name);
		}
		return a;
	}

	static GameObject camera(string name, GameObject parent, bool active = true)
	{
		// The MainCamera tag is what lets Camera.main, as used by "click", find this camera.
		GameObject go = obj(name, parent, active, "MainCamera");
		go.AddComponent<Camera>().cullingMask = 1;
		return go;
	}

	static GameObject imageTarget(string name, GameObject parent)
	{
		// The target carries the tracking components, including the event handler that reacts to
		// "track found/lost". A "wireframe" child carries its own renderer.
		GameObject t = obj(name, parent);
		t.AddComponent<TrackableBehaviour>().TrackableName = name;
		t.AddComponent<MeshRenderer>();
		t.AddComponent<MeshFilter>();
		t.AddComponent<TurnOffBehaviour>();
		t.AddComponent<DefaultTrackableEventHandler>();
		t.AddComponent<WireframeTrackableEventHandler>();
		GameObject frame = obj("wireframe", t);
		frame.AddComponent<MeshRenderer>();
		frame.AddComponent<WireframeBehaviour>();
		return t;
	}

	static GameObject arCamera(GameObject parent)
	{
		GameObject cam = camera("ARCamera", parent);
		cam.AddComponent<QCARBehaviour>();
		return cam;
	}

	// Splash (0), ARScene (1) and onlyGamePlay (2) share Controller2D and all of its panels; each adds its own part.
	static void controllerScene()
	{
		// The scene being built is told apart by its build index: 2 builds the gameplay world, 1
		// the AR part, and anything else (Splash) the menu kick animation.
		int level = Application.loadedLevel;
		GameObject root = obj("Controller2D");
		Controller2D c = root.AddComponent<Controller2D>();
		soundControllerScript sound = root.AddComponent<soundControllerScript>();
		// Every public AudioClip field of the sound script gets a clip named after the field, so a
		// new clip field is filled without further code here.
		foreach (FieldInfo f in typeof(soundControllerScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
		{
			f.SetValue(sound, clip(f.Name));
		}
		// The jingles start inactive with playOnAwake set, so turning one on plays it.
		sound.musicWinJingle = jingle("musicWinJingle", root);
		sound.musicLoseJingle = jingle("musicLoseJingle", root);

		c.ixHighScoreBindingPrefab = obj("ixHighScoreBindingPrefab");
		c.ixHighScoreBindingPrefab.AddComponent<iXHighScoreBinding>().serverURL = server;
		c.ixHighScoreEventListnerPrefab = obj("ixHighScoreEventListnerPrefab");
		c.ixHighScoreEventListnerPrefab.AddComponent<iXHSEventsListener>();
		c.facebookManagerScriptObject = obj("facebookManagerScriptObject");
		c.facebookManagerScriptObject.AddComponent<facebookManagerScript>();

		// The ball stays null outside scene 2, so the scoring, finished and pause panels get no
		// ball in the Splash and AR scenes.
		Ball ball = null;
		GameObject world = null;
		if (level == 2)
		{
			world = c.inGamePart = obj("inGamePart");
			ball = gameplayWorld(c, world);
		}
		else if (level == 1)
		{
			arPart(c);
		}
		else
		{
			c.playerKickAnim = obj("playerKickAnim", root, false);
			c.mainMenuAnimation = animation(c.playerKickAnim, new AnimationClip("solidBall", 1f), new AnimationClip("breakball", 1.5f));
			c.solidBall = obj("solidBall", c.playerKickAnim);
			c.breakBall = obj("breakBall", c.playerKickAnim, false);
		}

		// The 2D UI root is inactive only in the AR scene. Every panel below it starts inactive,
		// for the game's scripts to switch on.
		GameObject ui = c.twoDUIPart = obj("twoDUIPart", null, level != 1);
		c.splashScrenBreakFreeLogo = sprite("splashScrenBreakFreeLogo", ui, false);
		c.splashScreenCrunchLogo = sprite("splashScreenCrunchLogo", ui, false);
		c.tutorialInGame = obj("tutorialInGame", ui, false);
		c.ArPointDevicePanel = obj("ArPointDevicePanel", ui, false);
		c.choiceARAndGameplayPanel = with<choiceARandGameplayScript>("choiceARAndGameplayPanel", ui, false).gameObject;
		c.loaderPanel = with<loaderPanelScript>("loaderPanel", ui, false).gameObject;
		c.scoringSystemPanel = with<scoringSystemPanelScript>("scoringSystemPanel", ui, false).gameObject;
		c.termsAndConditionPanel = with<termsAndConditionsPanelscript>("termsAndConditionPanel", ui, false).gameObject;

		tutorialPanelScript tutorial = with<tutorialPanelScript>("tutorialPanel", ui, false);
		c.tutorialPanel = tutorial.gameObject;
		tutorial.scrollView = obj("GetStartedScrollView", c.tutorialPanel);
		tutorial.scrollView.AddComponent<UIScrollView>();
		UICenterOnChild pages = tutorial.scrollView.AddComponent<UICenterOnChild>();
		// Four tutorial pages, 600 apart along x, at 0, 600, 1200 and 1800.
		for (int i = 0; i < 4; i++)
		{
			placed("GetStartedScrollChild" + i, tutorial.scrollView, at(600 * i, 0, 0), Vector3.one);
		}
		// The dot template is handed to Host.Prefab and given to the dot bar, with the selected
		// and disabled tints set here.
		GameObject dot = obj("Dot");
		UISprite dotSprite = dot.AddComponent<UISprite>();
		dotSprite.spriteName = "dot";
		dotSprite.width = 20;
		dot.AddComponent<CentreOnDotClick>();
		Host.Prefab(dot);
		GameObject dots = obj("dots", c.tutorialPanel);
		dots.AddComponent<UIGrid>();
		DotScrollBar bar = dots.AddComponent<DotScrollBar>();
		bar.centreOnChild = pages;
		bar.dotPrefab = dot;
		bar.selectedDotSpriteColor = new Color(1, 0.8f, 0, 1);
		bar.disabledDotSpriteColor = new Color(0.5f, 0.5f, 0.5f, 1);

		menuPanelScript menu = with<menuPanelScript>("menuPanel", ui, false);
		c.menuPanel = menu.gameObject;
		menu.countrySprite = with<UISprite>("countrySprite", c.menuPanel);
		menu.nameLabel = label("nameLabel", c.menuPanel);
		menu.quitButton = obj("quitButton", c.menuPanel);
		menu.spriteNamesCountryWise = flags;

		facebookPanelScript facebook = with<facebookPanelScript>("facebookPanel", ui, false);
		c.facebookPanel = facebook.gameObject;
		facebook.loginPanel = obj("loginPanel", c.facebookPanel, false);
		facebook.likeUsPanel = obj("likeUsPanel", c.facebookPanel, false);
		facebook.loginPanelForInGame = obj("loginPanelForInGame", c.facebookPanel, false);

		popUpPanelScript popUp = with<popUpPanelScript>("popUpPanel", ui, false);
		c.popUpPanel = popUp.gameObject;
		GameObject box = obj("popUp", c.popUpPanel);
		// popUp is assigned through reflection, and the message label is created inside that box.
		setField(popUp, "popUp", box);
		popUp.messsageLabel = label("messsageLabel", box);

		teamSelectionPanelScript team = with<teamSelectionPanelScript>("teamSelectionPanel", ui, false);
		c.teamSelectionPanel = team.gameObject;
		team.teamSelectionScrollView = obj("teamSelectionScrollView", c.teamSelectionPanel);
		team.teamSelectionScrollView.AddComponent<UICenterOnChild>();
		// One page per country, named after it, 400 apart along x in enum order, so "find" can
		// reach a page by country name.
		for (int i = 0; i < countries.Length; i++)
		{
			placed(countries[i], team.teamSelectionScrollView, at(400 * i, 0, 0), Vector3.one);
		}
		team.playerTexture = textures("player_");
		team.nameInput = with<UIInput>("nameInput", c.teamSelectionPanel);
		// The input's label and the script's nickname label are the same UILabel. Text typed into
		// nameInput is therefore exactly what the script reads, and likewise for the number input
		// below.
		team.nameInput.label = team.playerNickNameLabel = label("playerNickNameLabel", team.nameInput.gameObject, "Enter Name");
		team.numberInput = with<UIInput>("numberInput", c.teamSelectionPanel);
		team.numberInput.label = team.playerJerseyNumberLabel = label("playerJerseyNumberLabel", team.numberInput.gameObject, "0");
		// The customise panel hangs under the Controller2D root, not under the 2D UI, and starts
		// inactive.
		team.playerCustomisePanel = obj("playerCustomisePanel", root, false);
		team.playerObject = renderable("playerObject", team.playerCustomisePanel);
		team.jerseyNameObject = jersey("jerseyNameObject", team.playerCustomisePanel);
		team.jerseyNumberObject = jersey("jerseyNumberObject", team.playerCustomisePanel);

		leaderBoardPanelScript board = with<leaderBoardPanelScript>("leaderBoardPanel", ui, false);
		c.leaderBoardPanel = board.gameObject;
		board.scrollView = obj("scrollView", c.leaderBoardPanel);
		board.scrollView.AddComponent<UIGrid>();
		board.scrollView.AddComponent<UIScrollView>();
		board.scrollView.AddComponent<UIPanel>();
		// A row template with the child names the leaderboard looks for. It becomes a prefab,
		// while the template itself stays in the scene.
		GameObject row = obj("leaderBoardRow");
		obj("CurrentPlayerHighlight", row);
		label("ScoreLabel", row);
		label("NameLabel", row);
		label("Label", obj("SerialNumber", row));
		with<UISprite>("flag", row);
		board.leaderBoardRowPrefab = Host.Prefab(row);
		board.playButton = obj("playButton", c.leaderBoardPanel);
		board.spriteNamesCountryWise = flags;

		scoringPanelScript scoring = with<scoringPanelScript>("scoringPanel", ui, false);
		c.scoringPanel = scoring.gameObject;
		scoring.lblScore = label("lblScore", c.scoringPanel, "0");
		GameObject countdown = obj("countdown", c.scoringPanel);
		countdown.AddComponent<UISprite>();
		scoring.countdown = countdown.AddComponent<StartCountdown>();
		scoring.countdown.threeSpriteName = "three";
		scoring.countdown.twoSpriteName = "two";
		scoring.countdown.oneSpriteName = "one";
		scoring.countdown.goSpriteName = "go";
		scoring.countdown.sfxTick = clip("countdownTick");
		scoring.countdown.sfxGo = clip("countdownGo");
		GameObject timer = obj("timer", c.scoringPanel);
		scoring.timer = timer.AddComponent<CountdownTimer>();
		scoring.timer.sfxTimeOver = clip("timeOver");
		timer.AddComponent<AudioSource>().clip = clip("timerLoop");
		label("timerLabel", timer);
		// An inactive template that rises to y 60 and then calls RemoveInstance on itself when the
		// tween finishes.
		GameObject indicator = obj("scoreUpIndicator", c.scoringPanel, false);
		indicator.AddComponent<UILabel>();
		indicator.AddComponent<ScoreUpIndicator>();
		TweenPosition rise = indicator.AddComponent<TweenPosition>();
		rise.to = at(0, 60, 0);
		rise.eventReceiver = indicator;
		rise.callWhenFinished = "RemoveInstance";
		scoring.scoreUpIndicator = indicator;
		scoring.boosterSprite = sprite("boosterSprite", c.scoringPanel, false);
		scoring.scoringBoardBronzeTrophy = sprite("scoringBoardBronzeTrophy", c.scoringPanel, false);
		scoring.scoringBoardSilverTrophy = sprite("scoringBoardSilverTrophy", c.scoringPanel, false);
		scoring.scoringBoardGoldenTrophy = sprite("scoringBoardGoldenTrophy", c.scoringPanel, false);
		scoring.scoringBoardGoldenBall = sprite("scoringBoardGoldenBall", c.scoringPanel, false);
		// This is the same texture array as the team panel's, not a copy.
		scoring.playerTexture = team.playerTexture;
		scoring.ball = ball;
		if (world != null)
		{
			// Only in scene 2. The gameplay jersey objects hang under the player that
			// gameplayWorld created and stored in playerScript.
			GameObject player = c.playerScript.gameObject;
			scoring.playerJerseyGameplay = renderable("playerJerseyGameplay", player);
			scoring.playerJerseyNameObjectGamePlay = jersey("playerJerseyNameObjectGamePlay", player);
			scoring.playerJerseyNumberObjectGameplay = jersey("playerJerseyNumberObjectGameplay", player);
		}

		gameFinishedScript finished = with<gameFinishedScript>("gameFinishedPanel", ui, false);
		c.gameFinishedPanel = finished.gameObject;
		finished.scoreLabel = label("scoreLabel", c.gameFinishedPanel);
		finished.GameOverComponent = obj("GameOverComponent", c.gameFinishedPanel, false);
		finished.TrophyWonComponent = obj("TrophyWonComponent", c.gameFinishedPanel, false);
		finished.GoldenBallWonComponent = obj("GoldenBallWonComponent", c.gameFinishedPanel, false);
		finished.bronzeTrophy = sprite("bronzeTrophy", finished.TrophyWonComponent, false);
		finished.silverTrophy = sprite("silverTrophy", finished.TrophyWonComponent, false);
		finished.goldTrophy = sprite("goldTrophy", finished.TrophyWonComponent, false);
		finished.trophyBestnewScore = sprite("trophyBestnewScore", finished.TrophyWonComponent, false);
		finished.goldenBallBestNewScore = sprite("goldenBallBestNewScore", finished.GoldenBallWonComponent, false);
		finished.submitScoreButton = obj("submitScoreButton", c.gameFinishedPanel, false);
		finished.shareScoreButton = obj("shareScoreButton", c.gameFinishedPanel, false);
		finished.playAgainButton = obj("playAgainButton", c.gameFinishedPanel, false);
		finished.ball = ball;

		c.pausePanel = with<pausePanelScript>("pausePanel", ui, false).gameObject;
		// The pause panel also gets the ball, null outside scene 2.
		c.pausePanel.GetComponent<pausePanelScript>().ball = ball;

		startGameStadiumScript stadium = with<startGameStadiumScript>("startGamePopUpPanel", ui, false);
		c.startGamePopUpPanel = stadium.gameObject;
		stadium.timerLabel = label("timerLabel", c.startGamePopUpPanel);
		stadium.actualScoreLabel = label("actualScoreLabel", c.startGamePopUpPanel);
		stadium.popUp = obj("popUp", c.startGamePopUpPanel, false);
		stadium.popUplabel = label("popUplabel", stadium.popUp);

		breakLetsPlayPopUpScript bonus = with<breakLetsPlayPopUpScript>("breakBonusPlayScreen", ui, false);
		c.breakBonusPlayScreen = bonus.gameObject;
		bonus.bgCollider = with<BoxCollider2D>("bg", c.breakBonusPlayScreen);
		bonus.tapToStrtCollider = with<BoxCollider2D>("tapToStart", c.breakBonusPlayScreen);
		bonus.breakFreeLogoCollider = with<BoxCollider2D>("breakFreeLogo", c.breakBonusPlayScreen);

		registrationPanelScript registration = with<registrationPanelScript>("registrationPanel", ui, false);
		c.registrationPanel = registration.gameObject;
		// Each label starts with the script's own default text for it.
		registration.nameLabel = label("nameLabel", c.registrationPanel, registration.defaultNameText);
		registration.genderLabel = label("genderLabel", c.registrationPanel, registration.defaultGenderText);
		registration.countryLabel = label("countryLabel", c.registrationPanel, registration.defaultCountryText);
		registration.emailLabel = label("emailLabel", c.registrationPanel, registration.defaultEmailText);
		registration.mobileLabel = label("mobileLabel", c.registrationPanel, registration.defaultMobileText);
	}

	static GameObject jingle(string name, GameObject parent)
	{
		// Inactive with playOnAwake, so the clip plays when the object is activated.
		GameObject go = obj(name, parent, false);
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip(name);
		source.playOnAwake = true;
		return go;
	}

	// The AR camera, two image targets and the stadium with its balls.
	static void arPart(Controller2D c)
	{
		c.ArPartObject = obj("ArPartObject");
		GameObject cam = arCamera(c.ArPartObject);
		c.ImageTargets = new[] { imageTarget("ImageTarget", c.ArPartObject), imageTarget("ImageTarget2", c.ArPartObject) };
		// The stadium root starts inactive. Its animation is set to play automatically whenever it
		// runs.
		c.stadiumPart = obj("stadiumPart", null, false);
		GameObject stadium = obj("stadium", c.stadiumPart);
		c.stadiumAnim = animation(stadium, new AnimationClip("stadiumAnim", 4f));
		c.stadiumAnim.playAutomatically = true;
		ControllerStadiumtemp balls = with<ControllerStadiumtemp>("ballController", stadium);
		// A ball template scaled by 60 and tagged "Ball", with an inactive "burst" child. Only its
		// prefab is given to the ball controller.
		GameObject ball = placed("ballStadium", null, Vector3.zero, at(60, 60, 60), "Ball");
		ball.AddComponent<MeshRenderer>();
		ball.AddComponent<BoxCollider>();
		ball.AddComponent<ballJumpScript>();
		obj("burst", ball, false);
		balls.ballStadium = Host.Prefab(ball);
		// The ball controller gets an empty position list. Its two corner markers are set at
		// (-300, 100, 600) and (300, -100, 400) under the stadium.
		balls.ballPos = new Transform[0];
		balls.topLeft = placed("topLeft", stadium, at(-300, 100, 600), Vector3.one).transform;
		balls.bottomRight = placed("bottomRight", stadium, at(300, -100, 400), Vector3.one).transform;
		balls.mainCamera = cam.camera;
		balls.objectTillWhereBallWouldLerp = placed("objectTillWhereBallWouldLerp", stadium, at(0, 400, 0), Vector3.one).transform;
	}

	// The pitch: camera, flow manager, ball, goalie, player, goal, chocolate chunks, the 3D menu and the swipe overlay.
	static Ball gameplayWorld(Controller2D c, GameObject world)
	{
		// Along z the pitch runs: camera -10, player 0, ball 50, goalie 300, chocolate 380, inner
		// net box 400, net 420, then the wide horn trigger at 450. The tags on these objects are
		// what collision handlers can tell them apart by.
		placed("Main Camera", world, at(0, 0, -10), Vector3.one, "MainCamera").AddComponent<Camera>();
		GameflowManager flow = with<GameflowManager>("GameflowManager", world);
		flow.gameObject.AddComponent<AudioSource>().clip = clip("crowdAmbience");
		flow.audioPlayPos = Enumerable.Range(0, 4).Select(i => obj("audioPlayPos" + i, world)).ToArray();

		GameObject ballObject = placed("ball", world, at(0, -200, 50), at(20, 20, 20), "Ball");
		ballObject.AddComponent<Rigidbody>();
		ballObject.AddComponent<BoxCollider>();
		// The Ball component is shared: the flow manager, the goalie link and the player link all
		// reach it, and it is returned for the UI panels.
		Ball ball = flow.ball = ballObject.AddComponent<Ball>();
		obj("boostFx", ballObject).AddComponent<ParticleSystem>();
		obj("trail", ballObject).AddComponent<TrailRenderer>();
		ballObject.AddComponent<BallManager>().resultText = with<GUIText>("resultText", world);
		ball.sfxKick = clip("kick");
		ball.sfxKickBoost = clip("kickBoost");
		ball.sfxBlocked = clip("booing");
		ball.sfxHitChocolate = clip("hitChocolate");

		GameObject goalie = placed("goalie", world, at(0, 0, 300), at(80, 160, 20), "Goalie");
		goalie.AddComponent<Animator>();
		goalie.AddComponent<BoxCollider>();
		c.goalieScript = ball.goalie = goalie.AddComponent<Goalie>();
		c.goalieScript.sfxJump = clip("goalieJump");
		c.goalieScript.sfxPlayerWin = clip("playerWin");
		c.goalieScript.sfxPlayerLost = clip("playerLost");
		GameObject player = placed("player", world, at(0, -250, 0), at(40, 160, 40));
		player.AddComponent<Animator>();
		c.playerScript = ball.player = player.AddComponent<Player>();

		placed("Net", world, at(0, 0, 420), at(700, 250, 20), "Net").AddComponent<BoxCollider>().isTrigger = true;
		placed("inNetBox", world, at(0, 0, 400), at(700, 250, 20), "inNetBoxCollider").AddComponent<BoxCollider>().isTrigger = true;
		GameObject horn = placed("Horn", world, at(0, 0, 450), at(2000, 1000, 20), "OutSide");
		horn.AddComponent<BoxCollider>().isTrigger = true;
		horn.AddComponent<Playhorn>().sfxHorn = clip("horn");

		GameObject bar = placed("choclateBar", world, at(0, 0, 380), Vector3.one);
		ObjectRotator spin = with<ObjectRotator>("chocolateSpin", bar);
		spin.direction = ObjectRotator.Direction.Y;
		spin.rotationSpeed = 45;
		setField(spin, "playAtStart", true);
		for (int i = 1; i <= 24; i++)
		{
			// There are 24 chunks in 6 columns of 100 and 4 rows of 50. Chunk 1 is at (-300, 100),
			// chunk 6 at (200, 100), chunk 7 at (-300, 50) and chunk 24 at (200, -50).
			GameObject chunk = placed("chunk" + i, bar, at(-300 + 100 * ((i - 1) % 6), 100 - 50 * ((i - 1) / 6), 0), at(90, 45, 20), "Chocolate_Piece");
			chunk.AddComponent<Rigidbody>();
			chunk.AddComponent<BoxCollider>();
			chunk.AddComponent<ChocoChunk>();
			// Each chunk has two child pieces carrying the same tag.
			obj("piece1", chunk, true, "Chocolate_Piece");
			obj("piece2", chunk, true, "Chocolate_Piece");
		}
		AnimateOnGameStart poses = world.AddComponent<AnimateOnGameStart>();
		poses.choclateBar = bar;
		poses.soccerField = obj("soccerField", world);
		poses.soccerBall = obj("soccerBall", world);
		poses.soccerNet = obj("soccerNet", world, false);
		// The final poses match where the bar, net and ball are placed above, so the start
		// animation ends where the objects already stand.
		poses.choclateBarNetPosition = at(0, 0, 380);
		poses.choclateBarNetScaling = Vector3.one;
		poses.soccerNetFinalPos = at(0, 0, 420);
		poses.soccerNetFinalScale = Vector3.one;
		poses.soccerFieldFinalPos = at(0, -300, 200);
		poses.soccerBallFinalPos = at(0, -200, 50);

		mainMenu3DScript menu3D = with<mainMenu3DScript>("mainMenu3D", world);
		menu3D.inGameObject = world;
		string[] buttons = { "playButton3D", "quitButton3D", "rankingButton3D", "scoringButton3D" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Each 3D button is tagged with its own name and placed at x -450, -150, 150 and 450,
			// at y 300.
			placed(buttons[i], menu3D.gameObject, at(-450 + 300 * i, 300, 0), at(120, 50, 10), buttons[i]).AddComponent<BoxCollider>();
		}
		with<pooh>("pooh", world);
		return ball;
	}

	static void highScoresScene()
	{
		// A one-object scene: a high-score binding pointed at the server and a display beside it.
		GameObject go = obj("HighScores");
		go.AddComponent<iXHighScoreBinding>().serverURL = server;
		go.AddComponent<HighScoreDisplay>();
	}

	static void arStadiumScene()
	{
		GameObject cam = arCamera(null);
		cam.transform.localPosition = at(0, 300, -600);
		GameObject target = imageTarget("ImageTarget", null);
		// Here the stadium sits under the image target. The plain main camera is created inactive
		// next to the AR camera.
		GameObject stadium = obj("stadium", target);
		ControllerARScene scene = stadium.AddComponent<ControllerARScene>();
		scene.stadiumAnimation = animation(stadium, new AnimationClip("stadiumAnim", 4f));
		scene.ARCamera = cam;
		scene.imageTarget = target;
		scene.mainCamera = camera("mainCamera", null, false);
		scene.arTutorialScreen = obj("arTutorialScreen");
		scene.stadiumNet = placed("stadiumNet", stadium, at(0, 0, 500), Vector3.one);
	}

	static void arMenuScene()
	{
		arCamera(null);
		imageTarget("ImageTarget", null);
		// Rebuilds the Splash menu animation objects with the same names, clips and lengths, plus
		// a spinning chocolate bar whose start flags are set through reflection.
		ControllerARScene2 scene = with<ControllerARScene2>("ARMenu", null);
		scene.arTutorialScreen = obj("arTutorialScreen");
		scene.mainMenuAnim = obj("mainMenuAnim", null, false);
		scene.mainMenuAnimation = animation(scene.mainMenuAnim, new AnimationClip("solidBall", 1f), new AnimationClip("breakball", 1.5f));
		scene.solidBall = obj("solidBall", scene.mainMenuAnim);
		scene.breakBall = obj("breakBall", scene.mainMenuAnim, false);
		ObjectRotator bar = with<ObjectRotator>("chocolateBar", scene.mainMenuAnim);
		bar.direction = ObjectRotator.Direction.Y;
		bar.rotationSpeed = 45;
		setField(bar, "playAtStart", true);
		setField(bar, "scaleUpAnimation", true);
		setField(bar, "scaleAtStart", true);
	}
}
