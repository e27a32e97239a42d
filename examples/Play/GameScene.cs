// Scenes 1 (classic) and 2 (challenge), as their scene files would hold them: a side view, the
// archer at z 0 shooting along +z at a board 12 m away, the camera at x 10 looking back at them.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Layer 2 is Unity's built-in Ignore Raycast layer. The finger mask below is 1 &lt;&lt; 2 = 4,
	/// so that raycast sees only the aim plane.
	/// </summary>
	public const int AimLayer = 2;
	/// <summary>
	/// Boards are placed 0.5 m beyond this point (z 12), and their center child sits at local z
	/// -0.5, which puts that child back on this position.
	/// </summary>
	public static readonly Vector3 BoardCenter = new Vector3(0, 1.5f, 11.5f);
	/// <summary>
	/// The eleven radii run smallest first and are set beside the eleven scores 10 down to 0. The
	/// first radius, 0.05, stands next to score 10, and the last, 1, next to 0.
	/// </summary>
	public static readonly float[] RingRadii = { 0.05f, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f };

	/// <summary>
	/// Scene 1 is the same builder with the challenge flag cleared.
	/// </summary>
	public static void Classic() { Game(false); }

	/// <summary>
	/// Builds every object of scenes 1 and 2 in one pass. The flag picks the game mode, arrow
	/// limit, challenge text, screen set and default screen, and adds the challenge rules and
	/// timer.
	/// </summary>
	static void Game(bool challenge)
	{
		AudioClip click = Clip("ButtonPress");
		Add<Achievement>(Obj("Achievement"));

		// Rotating -90 about y turns the camera's forward from +z to -x, so from x 10 it looks
		// back across the line through the archer at z 0 and the board near z 12.
		GameObject cam = Obj("Main Camera", null, 10, 1.5f, 6);
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler(0, -90, 0);
		Add<Camera>(cam);
		GameObject character = Obj("AICharacter", null, 0, 0, 20);

		// The finger's aim lands on this plane through the archer (Ignore Raycast layer).
		GameObject aim = Obj("AimPlane");
		aim.layer = AimLayer;
		// The box is 0.1 thick in x, 30 high and 60 long in z, a thin sheet in the archer's plane
		// wide enough for the camera's rays to meet it.
		Box(aim, new Vector3(0.1f, 30, 60));

		GameObject gm = Obj("GameManager");
		GameManager game = Add<GameManager>(gm);
		game._currentGameMode = challenge ? GameManager.eGameMode.ChallengeMode : GameManager.eGameMode.ClassicMode;
		game._addPurchaseCoinsValue = 5000;
		// Empty arrays are used here rather than null.
		game._layerChangeObject = new Transform[0];
		ScoreManager score = Add<ScoreManager>(gm);
		score.isSideViewGame = true;
		score._classicMode = !challenge;
		// Sized 10, the same count as the classic arrow limit set further down.
		score._consectiveShot = new int[10];
		ScoreHandler rings = Add<ScoreHandler>(gm);
		// Cloned so the handler gets its own array and writes into it leave the shared RingRadii
		// unchanged.
		rings._radius = (float[])RingRadii.Clone();
		// Eleven zeros, the same length as the radii.
		rings._fixRadius = new float[11];
		rings._boardScoreCircleHitBase = new[] { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 };
		TimeCounter timer = Add<TimeCounter>(gm);

		GameObject effects = Obj("SpecialEffectsManager", gm);
		SpecialEffectsManager fx = Add<SpecialEffectsManager>(effects);
		// Made first so it can be configured before it becomes the third prefab entry.
		GameObject bullsEye = Effect("AweosomeEffect");
		BullEyeEffectManager grow = Add<BullEyeEffectManager>(bullsEye);
		grow.scale = true;
		grow._ScalefinalPostion = Vector3.one;
		grow._scallingTime = 0.3f;
		grow._arrow = Effect("BullEyeArrow");
		// The index order is BullEyes 0, GoodShot 1, AweosomeEffect 2.
		fx._specialEffectPrefab = new[] { Effect("BullEyes"), Effect("GoodShot"), bullsEye };
		fx._BullEyesPressClip = Clip("BullEyes");
		fx._bloodParticles = Host.Prefab("BloodParticles");
		game._specialEffectsManager = effects;

		GameObject stats = Obj("StatsManager", gm);
		GUIText arrowsLeft = Text(stats, "ArrowsLeft_Value", "", 440, 300);
		GUIText superArrows = Text(stats, "SuperArrows_Value", "", 440, 280);
		score._scoreText = Text(Obj("HUD"), "Score_Text", "0", 240, 300);
		game._splashImage = Image(Obj("HUD2"), "levelChangeSplashImage", 0, 0, 480, 320).transform;
		// Both start at alpha 0; Show skips texts whose alpha is 0.
		game._splashImage.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0);
		game._levelUp = Text(Obj("HUD3"), "LevelUp", "Level Up!", 240, 160);
		game._levelUp.color = new Color(1, 1, 1, 0);

		GameObject lm = Obj("LevelManager", gm);
		ChallengesLoader loader = Add<ChallengesLoader>(lm);
		loader.isSideView = true;
		loader._mainCamera = cam.transform;
		loader._aiCharachter = character.transform;
		loader._levelCreationPoint = Obj("LevelCreationPoint").transform;
		loader._stageOne = new[] { Layout("Stage1Layout"), Layout("Stage1Layout2") };
		loader._stageTwo = new[] { Layout("Stage2Layout"), Layout("Stage2Layout2") };
		ChallengeManager rules = Add<ChallengeManager>(lm);
		// Ten arrows in classic mode, 0 in challenge mode.
		rules._weoponLimit = challenge ? 0 : 10;
		rules._arrow_generation_Delay = 1f;
		rules._targetTagsToCheck = new[] { "Apple" };
		rules._charachetrTagsToCheck = new[] { "RagDoll" };
		rules._enviromentTagsToCheck = new[] { "Ground" };
		rules._boardTagsToCheck = new[] { "Board" };
		rules._apples = new GameObject[0];
		rules._challengeText = challenge ? "Meet the challenge!" : "Classic: 10 arrows, score all you can";
		rules._challengeDisplay = ChallengeDisplayPrefab();
		// Only challenge mode adds the rule components and fills the timer.
		if (challenge) ChallengeRules(lm, timer, arrowsLeft);

		// The HUD's super-arrow counter, the power bar and the archer with the bow.
		GameObject controls = Obj("ControlsManager");
		GameObject powerBar = Obj("PowerBar", controls);
		// The bar starts 0 units wide at the same spot as the force bars.
		Image(powerBar, "progressBar2", 130, 10, 0, 10);
		GameObject archer = Obj("Archer");
		InputCont input = Add<InputCont>(archer);
		ArrowDragAndTarget draw = Add<ArrowDragAndTarget>(archer);
		draw._inputHandler = input;
		draw._pullBackSenstivity = 1.5f;
		draw._fingerRaycastHitLayer = 1 << AimLayer;
		draw._lookAtPivotPoint = Obj("LookAtPivot", archer, 0, 1.5f, 0).transform;
		GameObject spine = Obj("Spine", archer, 0, 1.5f, 0);
		draw._spinePoint = spine.transform;
		GameObject bow = Obj("Bow", spine);
		// String and initial points both sit 0.2 m behind the archer; max pull is 0.8 m behind, so
		// a full draw moves 0.6 m along -z, away from the board.
		draw._stringPoint = Obj("String", archer, 0, 1.5f, -0.2f).transform;
		draw._stringInitialPoint = Obj("StringInitial", archer, 0, 1.5f, -0.2f).transform;
		// The reset point is the same Transform as the initial point, not a second object.
		draw._stringResetPoint = draw._stringInitialPoint;
		draw._stringMaxPullPoint = Obj("StringMaxPull", archer, 0, 1.5f, -0.8f).transform;
		draw._playerHead = Obj("Head", archer, 0, 1.8f, 0).transform;
		draw._ikTargetParent = Obj("IKTargetParent", archer, 0, 1.5f, 0).transform;
		// A child of IKTargetParent with a zero local offset.
		draw._ikTarget = Obj("IKTarget", draw._ikTargetParent.gameObject).transform;
		draw._ikTargetResetPoint = Obj("IKTargetReset", archer, 0, 1.5f, 0).transform;
		draw._resetLookAtPoint = Obj("ResetLookAt", archer, 0, 1.5f, 5).transform;
		draw._resetLookAtInitPointPosition = Obj("ResetLookAtInit", archer, 0, 1.5f, 5).transform;
		draw.mForceBarFilled = Image(controls, "ForceBarFilled", 130, 10, 80, 10);
		draw.Backbar = Image(controls, "ForceBarBack", 130, 10, 80, 10);
		draw.mForceBarBanner = Image(controls, "ForceBarBanner", 120, 5, 100, 20);

		GameObject arrowGen = Obj("ArrowGenerationManager");
		ArrowGenerationManager arrows = Add<ArrowGenerationManager>(arrowGen);
		arrows._arrowGenerationPoint = Obj("ArrowGenerationPoint", null, 0, 1.5f, 0).transform;
		arrows._onCreationArrowParentPoint = bow.transform;
		arrows._arrowDragAndTargetManager = draw;
		arrows._arrow = ArrowPrefab();
		// The power-up arrow is shown through the super-arrow label's transform.
		arrows._showPowerUpArrow = superArrows.transform;

		GameObject events = Obj("EventManager");
		EventManager eventManager = Add<EventManager>(events);
		eventManager._arrowGenerationManager = arrows;
		eventManager._challengeLoader = loader;

		Obj("AfterArrowhitParrent");
		StoreMomentPoint moves = Add<StoreMomentPoint>(Obj("NewBoardMomentPoint"));
		// The single level1 entry moves the board 1 m either way in z around 11.5, and in y
		// between 0.8 and 2.5.
		moves._currentLevel = new[] { new level1 { name = "Board2", _momenthorizontalSidePoint = new[] { Point(0, 1.5f, 10.5f), Point(0, 1.5f, 12.5f) }, _momentVerticalSidePoint = new[] { Point(0, 0.8f, 11.5f), Point(0, 2.5f, 11.5f) } } };
		// Six points around the board center, with y from 1 to 2.2 and z from 11 to 12.
		moves._momentBothSidePoint = new[] { Point(0, 1, 11), Point(0, 2, 12), Point(0, 1, 12), Point(0, 2, 11), Point(0, 1.5f, 11.5f), Point(0, 2.2f, 11.5f) };

		GameObject fire = Obj("FireManager");
		FireManager fireManager = Add<FireManager>(fire);
		GameObject boardFire = Obj("BoardFire", fire);
		fireManager._BoardFire = boardFire.transform;
		fireManager._arrowFire = Particles("ArrowFire", boardFire);
		fireManager._arrowSparks = Particles("ArrowSparks", boardFire);

		// Screens: the score popup, the power-up bar, the new best, and the main ones.
		GameObject scoreGui = Obj("ScoreGuiManager");
		ShowScoreScreen popup = Screen<ShowScoreScreen>("SecondPageScorePage");
		GUIText plus = Text(popup.gameObject, "AddScore", "", 240, 160);
		Add<addTextValue>(plus.gameObject);
		popup._Score = plus.transform;
		popup._entryMenu = Add<MenuItemEntryAnim>(plus.gameObject);
		popup._entryMenu._time = 0.5f;
		// The manager opens FirstScorePage by default; the popup is the second screen it holds.
		Manager(scoreGui, "FirstScorePage", popup, Screen<FirstPageHandler>("FirstScorePage"));
		// Both fields hold the same score GUI transform.
		rings._showScoreManager = rings._bullEyeManager = scoreGui.transform;

		GameObject powerUps = Obj("ArrowPowerUpManager");
		// No default screen. This manager and the high-score one each get a DefaultPowerup screen
		// from separate Screen calls.
		Manager(powerUps, null, ArrowPowerUp(click), Screen<TransparentScreen>("DefaultPowerup"), SuperArrowPurchase(click));
		Add<LoadPowerUp>(powerUps);

		GameObject best = Obj("NewHighScoreManager");
		NewScoreEvent newBest = Screen<NewScoreEvent>("NewhighScore");
		Text(newBest.gameObject, "NewHighScoreText", "New High Score!", 240, 200);
		newBest._highScoreClip = Clip("HighScore");
		Manager(best, null, newBest, Screen<TransparentScreen>("DefaultPowerup"));

		GameObject boards = Obj("BoardLevelManager");
		BoardLevelManager boardLevels = Add<BoardLevelManager>(boards);
		// The three levels are listed in the order static, moving, scaling; only the moving and
		// scaling levels set a speed.
		boardLevels._boardLevel = new[] {
			new level { _name = "Static", _board = new[] { Board("Board1", BoardControll.eBOARD_State.Static_State) } },
			new level { _name = "Moving", _board = new[] { Board("Board2", BoardControll.eBOARD_State.Moving_Vertical_State) }, _movingSpeed = 0.5f },
			new level { _name = "Scaling", _board = new[] { Board("Board3", BoardControll.eBOARD_State.Static_And_Scalling_State) }, _scallingSpeed = 0.2f },
		};
		boardLevels._changeLevelScoreLimit = 20;
		boardLevels._splashImage = game._splashImage.guiTexture;
		boardLevels._LevelUp = game._levelUp;
		boardLevels._gameManager = gm;
		boardLevels._specialEffectsManager = effects;
		boardLevels._specialEffectDelay = 0.5f;
		boardLevels._newHighScoreManager = best;
		// Set from the same flag as the score manager's classic mode.
		boardLevels._classicMode = !challenge;

		GameObject loadingImages = Obj("LoadingImages");
		foreach (string name in new[] { "Image_Loading", "RestartLoading", "MainMenuLoading" })
			Image(loadingImages, name, 0, 0, 480, 320).enabled = false;

		GameObject main = Obj("ScreenManager");
		// Its default is the mode's first screen. The manager starts disabled, and LoadScene holds
		// it together with "PauseButton" as its own default.
		ScreenManager screens = Manager(main, challenge ? "ChallengeLoadPage" : "ClassicModeLoading", MainScreens(challenge, click));
		screens.enabled = false;
		game._screenManager = screens;
		loader._screenManager = screens;

		Add<CountTotalMatch>(Obj("CountTotalMatch"));
		Add<ClassicGamePlayCounter>(Obj("ClassicGamePlayCounter"))._reviewCounter = 5;
		LoadScene start = Add<LoadScene>(Obj("LoadScene"));
		start._screenManager = screens;
		start._mainScreenManager = main;
		start._defaultScreen = "PauseButton";
	}

	/// <summary>
	/// The mode's screens come first, then the four shared ones.
	/// </summary>
	static GUIItemsManager[] MainScreens(bool challenge, AudioClip click)
	{
		PauseButton pauseButton = Screen<PauseButton>("PauseButton");
		Button(pauseButton.gameObject, "Pause", 10, 280, 40, 30);
		pauseButton._buttonPressClip = click;
		ShopPageScreen shop = Shop("ShopPage", click);
		// These names are screen names in the two modes: the classic game-over screen and the
		// challenge lose screen.
		shop._loadingScene = "ClassicModeGameOverScreen";
		shop._secondloading = "ChallengeModeNotComplete";
		var common = new GUIItemsManager[] { pauseButton, Loading("LoadingScreen"), shop, Screen<TransparentScreen>("TransparentScreen") };
		return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(challenge ? ChallengeScreens(click) : ClassicScreens(click), common));
	}

	static GUIItemsManager[] ClassicScreens(AudioClip click)
	{
		ClassicModeLoading begin = Screen<ClassicModeLoading>("ClassicModeLoading");
		GameObject hint = Text(begin.gameObject, "ClassicHint", "Drag right to pull, release to shoot", 240, 200).gameObject;
		begin._child = new[] { hint.transform };
		Button(begin.gameObject, "StartGameButton", 180, 120, 120, 40);
		begin._buttonPressClip = click;

		PauseScreen pause = Screen<PauseScreen>("Pause Screen");
		GameObject p = pause.gameObject;
		// IndexOf gives each name its position, so y runs 250, 200, 150, 100, the same as the
		// challenge pause loop.
		foreach (string name in new[] { "Resume", "Restart", "Menu", "ResetGame" }) Button(p, name, 180, 250 - 50 * System.Array.IndexOf(new[] { "Resume", "Restart", "Menu", "ResetGame" }, name), 120, 40);
		pause._coins = Button(p, "CoinsButton", 400, 10, 60, 30).gameObject;
		pause._coinsText = Coins(p);
		pause._buttonPressClip = click;
		pause._PauseScreen = true;
		pause.isSideViewGame = true;

		LevelFailedScreen over = Screen<LevelFailedScreen>("ClassicModeGameOverScreen");
		GameObject o = over.gameObject;
		over._classicGameOver = true;
		over._scoreText = Text(o, "GameOverScore", "", 240, 250);
		over._bestScoreText = Text(o, "GameOverBest", "", 240, 230);
		// Three ShowGameOverValue labels, each with one flag set: bull's-eye, average score and
		// arrows used.
		Add<ShowGameOverValue>(Text(o, "BullEyeValue", "", 240, 210).gameObject)._showBullEye = true;
		Add<ShowGameOverValue>(Text(o, "AverageValue", "", 240, 190).gameObject)._showAverageScore = true;
		Add<ShowGameOverValue>(Text(o, "ArrowsUsedValue", "", 240, 170).gameObject)._showTotalUsedArrows = true;
		Button(o, "Restart", 60, 60, 80, 40);
		Button(o, "Menu", 160, 60, 80, 40);
		Button(o, "Shop", 260, 60, 80, 40);
		Button(o, "ResetGame", 360, 60, 80, 40);
		Button(o, "CoinsButton", 400, 10, 60, 30);
		over._coinsText = Coins(o);
		over._buttonPressClip = click;
		over._lostSoundClip = Clip("Lost");
		return new GUIItemsManager[] { begin, pause, over };
	}

	static ArrowPowerUpEvent ArrowPowerUp(AudioClip click)
	{
		ArrowPowerUpEvent screen = Screen<ArrowPowerUpEvent>("ArrowPowerUp");
		GameObject s = screen.gameObject;
		screen._superarrowButton = Button(s, "ArrowSelectButton", 10, 150, 50, 50);
		screen._arrowBuyButton = Button(s, "ArrowBuyButton", 10, 205, 50, 20);
		screen._arrowCounttext = Text(s, "PowerUpArrowsLeft_Value", "", 35, 140);
		screen._check = true;
		// The change value is -4 against the default -9.8.
		screen._changegravity = -4f;
		screen._defaultgravity = -9.8f;
		screen._normalButton = Tex("ArrowSelectButton_normal");
		screen._selectedButton = Tex("ArrowSelectButton_pressed");
		screen._activeState = Tex("ArrowSelectButton_active");
		screen._buttonPressClip = click;
		return screen;
	}

	static PoweUpArrowPurchase SuperArrowPurchase(AudioClip click)
	{
		PoweUpArrowPurchase screen = Screen<PoweUpArrowPurchase>("SuperArrowPurchase");
		GameObject s = screen.gameObject;
		Button(s, "superArrowButton", 180, 150, 120, 40);
		Button(s, "BackButton", 180, 90, 120, 40);
		Button(s, "CoinsButton", 400, 10, 60, 30);
		screen._coinsText = Coins(s).transform;
		screen._arrowTotalVlaue = Text(s, "SuperArrowsTotal", "", 240, 210);
		screen._powerUpArrowValue = new[] { 1000 };
		screen._powerUparrow = 5;
		screen._buttonPressClip = click;
		return screen;
	}

	static GameObject ArrowPrefab()
	{
		GameObject arrow = Host.Prefab("AppleShooterArrow");
		// The tip points along -up; -up is +z, toward the board.
		arrow.transform.rotation = Quaternion.Euler(-90, 0, 0);
		ArrowHandler handler = Add<ArrowHandler>(arrow);
		handler._maximumSpeed = 30;
		handler._minimumSpeed = 10;
		handler._intialGravityY = -9.8f;
		// The tip is at local y -0.8, the end facing the board. The collider below, centered at
		// -0.4 and 0.8 long, spans from the origin to the tip.
		handler._raycastPoint = Obj("Tip", arrow, 0, -0.8f, 0).transform;
		handler._targetTagsToCheck = new[] { "Apple" };
		handler._charachetrTagsToCheck = new[] { "RagDoll" };
		handler._enviromentTagsToCheck = new[] { "Ground" };
		handler._boardHitTagsToCheck = new[] { "Board" };
		handler._arrowMoveClip = Clip("ArrowMove");
		handler._appleHitClip = Clip("AppleHit");
		handler._arrowhitOnground = Clip("ArrowHitGround");
		// The body is kinematic.
		Add<Rigidbody>(arrow).isKinematic = true;
		Collider body = Add<Collider>(arrow);
		body.center = new Vector3(0, -0.4f, 0);
		body.size = new Vector3(0.05f, 0.8f, 0.05f);
		Add<Renderer>(arrow);
		handler._arrowTrail = Add<TrailRenderer>(arrow);
		handler._arrowTrail.enabled = false;
		Particles("Fire", arrow);
		return arrow;
	}

	static GameObject Board(string name, BoardControll.eBOARD_State state)
	{
		GameObject board = Host.Prefab(name);
		// The board sits at z 12 so that its center child, at local -0.5, falls on BoardCenter.
		board.transform.position = BoardCenter + new Vector3(0, 0, 0.5f);
		board.tag = "Board";
		Box(board, new Vector3(0.2f, 2, 1));
		Add<Renderer>(board);
		BoardControll control = Add<BoardControll>(board);
		control._currentState = state;
		control._boardCenterPoint = Obj("BoardCenter", board, 0, 0, -0.5f).transform;
		// Scaling runs between 0.6 and 1.
		control._minScallingValue = 0.6f;
		control._maxScallingValue = 1f;
		Add<collision>(board);
		return board;
	}

	static GameObject Layout(string name)
	{
		GameObject layout = Host.Prefab(name);
		// The ground is centered at local y -0.5 with a box 1 tall, so its top is level with the
		// layout's origin; centered at z 6, it runs 500 m along z.
		GameObject ground = Obj("Ground", layout, 0, -0.5f, 6);
		ground.tag = "Ground";
		// As far as a full-draw arrow flies (30 m/s under a super arrow's gravity of -4: about 230 m).
		Box(ground, new Vector3(4, 1, 500));
		return layout;
	}

	static GameObject Effect(string name)
	{
		GameObject effect = Host.Prefab(name);
		// Each effect shows a blank texture named after it.
		Add<GUITexture>(effect).texture = Tex(name);
		Add<CloseImage>(effect);
		return effect;
	}

	static GameObject ChallengeDisplayPrefab()
	{
		GameObject display = Host.Prefab("ChallengeDisplay");
		ChallengeDisplay d = Add<ChallengeDisplay>(display);
		d._guiTexture = Image(display, "ChallengeBanner", 90, 140, 300, 40);
		d._text = Text(display, "ChallengeText", "", 240, 160);
		return display;
	}

	static GameObject Particles(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		// The renderer starts disabled before the particle system is added.
		Add<Renderer>(go).enabled = false;
		Add<ParticleSystem>(go);
		return go;
	}

	/// <summary>
	/// Makes an unparented object named MovePoint at the given world position.
	/// </summary>
	static Transform Point(float x, float y, float z) { return Obj("MovePoint", null, x, y, z).transform; }

	/// <summary>
	/// Adds a collider given the full size passed in.
	/// </summary>
	static Collider Box(GameObject go, Vector3 size)
	{
		Collider c = Add<Collider>(go);
		c.size = size;
		return c;
	}
}
