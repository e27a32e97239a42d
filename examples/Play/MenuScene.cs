// Scene 0, the menu, as its scene file would hold it: the objects and screen prefabs that the
// menu scripts look up.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Fifteen is used as the reward-label count, the scroll loop's bound and each result screen's
	/// total.
	/// </summary>
	public const int Challenges = 15;
	// First- and second-time rewards of challenge n are at n-1 (scene 2's challenges agree).
	public static readonly int[] FirstRewards = { 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600, 650, 700, 750, 800 };
	/// <summary>
	/// Each second-time reward is half the first-time one, for example 100 and 50 for challenge 1.
	/// </summary>
	public static readonly int[] SecondRewards = { 50, 75, 100, 125, 150, 175, 200, 225, 250, 275, 300, 325, 350, 375, 400 };

	/// <summary>
	/// Scenes 0 to 2 map to the menu, classic and challenge builders; Program registers them before
	/// loading scene 0.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene(0, Menu);
		Host.RegisterScene(1, Classic);
		Host.RegisterScene(2, Challenge);
	}

	public static void Menu()
	{
		AudioClip click = Clip("ButtonPress");

		// The background fills the whole 480x320 layout.
		GUITexture background = Image(Obj("Background"), "Background", 0, 0, 480, 320);
		Add<FadeOut>(background.gameObject);
		Add<Camera>(Obj("SecondryCamera"));
		Add<Achievement>(Obj("Achievement"));

		LoadingGUIItemsManager launch = Screen<LoadingGUIItemsManager>("OnLaunchScreen");
		Image(launch.gameObject, "SplashImage", 0, 0, 480, 320);

		MainMenuScreen menu = Screen<MainMenuScreen>("MainMenu");
		GameObject m = menu.gameObject;
		Button(m, "ClassicMode", 160, 200, 160, 40);
		Button(m, "StandardMode", 160, 150, 160, 40);
		Button(m, "SettingsButton", 10, 10, 40, 40);
		Button(m, "ShopButton", 60, 10, 40, 40);
		menu._soundButton = Button(m, "SoundButton", 110, 10, 40, 40);
		menu._soundGUITexture = menu._soundButton.guiTexture;
		menu._AchievmentButton = Button(m, "GameCenter", 160, 10, 40, 40).gameObject;
		menu._CoinsButton = Button(m, "CoinsButton", 210, 10, 40, 40).gameObject;
		menu._removeAdd = Button(m, "RemoveAdd", 260, 10, 40, 40);
		menu._RemAds = menu._removeAdd.gameObject;
		menu._coinsText = Coins(m);
		menu._soundOnImage = Tex("SoundOn"); menu._soundOffImage = Tex("SoundOff");
		menu._soundOnImagehold = Tex("SoundOnHold"); menu._soundOffImagehold = Tex("SoundOffHold");
		menu._buttonPressClip = click;
		menu._defaultPowerUpArrow = 3;
		// The same 5000 coins as the in-game purchase value.
		menu._addPurchaseCoins = 5000;

		SettingsPageEvent settings = Screen<SettingsPageEvent>("SettingsPage 1");
		GameObject s = settings.gameObject;
		settings._soundButton = Button(s, "SoundButton", 160, 200, 160, 40);
		settings._soundGUITexture = settings._soundButton.guiTexture;
		settings._tutorialButton = Button(s, "TutorialButton", 160, 150, 160, 40);
		settings._tutorialTexture = settings._tutorialButton.guiTexture;
		Button(s, "BackButton", 10, 10, 60, 30);
		settings._soundOnImage = Tex("SoundOn"); settings._soundOffImage = Tex("SoundOff");
		settings._tutorialOnImage = Tex("TutorialOn"); settings._tutorialOffImage = Tex("TutorialOff");

		ShopPageScreen shop = Shop("ShopGuiPage", click);
		shop._loadingScene = "MainMenu";

		ChallengePage challenges = Screen<ChallengePage>("ChallengePage");
		GameObject c = challenges.gameObject;
		Button(c, "BackButton", 10, 10, 60, 30);
		challenges._unlockButton = Button(c, "unlockButton", 320, 10, 60, 30);
		Button(c, "CoinsButton", 400, 10, 60, 30);
		challenges._coinsText = Coins(c);
		challenges._buttonPressClip = click;
		challenges._addPurchaseCoins = 5000;
		// This is the AudioClip overload, which returns the scroll manager object rather than a
		// Challenge array.
		challenges._scrollManager = ChallengeList(click);

		LoadingScreens loading = Loading("LoadingScreen");

		GameObject arrows = Obj("ArrowScreenManager");
		// No default screen. One arrow screen leads to LoadingScreen and the other to
		// ChallengePage.
		Manager(arrows, null, ArrowScreen("arrowPClassic", "LoadingScreen", click), ArrowScreen("arrowPchallenge", "ChallengePage", click));

		// OnLaunchScreen opens first; the shop held here is ShopGuiPage, whose loading scene is
		// MainMenu.
		Manager(Obj("ScreenManager"), "OnLaunchScreen", launch, menu, settings, shop, challenges, loading);
	}

	public static ShopPageScreen Shop(string name, AudioClip click)
	{
		ShopPageScreen shop = Screen<ShopPageScreen>(name);
		GameObject p = shop.gameObject;
		Button(p, "BackButton", 10, 10, 60, 30);
		Button(p, "5000CoinsButton", 40, 200, 120, 40);
		Button(p, "12000CoinsButton", 180, 200, 120, 40);
		Button(p, "unlockChallengeButton", 320, 200, 120, 40);
		Button(p, "superArrowButton", 180, 140, 120, 40);
		shop._coinsText = Coins(p).transform;
		shop._buttonPressClip = click;
		shop._powerUparrow = 5;
		shop._powerUpArrowValue = new[] { 1000 };
		shop._sperArrowValue = 1000;
		return shop;
	}

	public static LoadingScreens Loading(string name)
	{
		LoadingScreens loading = Screen<LoadingScreens>(name);
		loading._loadingImageGuiTexture = Image(loading.gameObject, "LoadingImage", 0, 0, 480, 320);
		loading._classicModeLoading = Tex("ClassicModeLoading");
		// The standard-mode field gets the ChallengeModeLoading texture.
		loading._standardModeLoading = Tex("ChallengeModeLoading");
		loading._RestartLoading = Tex("RestartLoading");
		loading._delay = 2f;
		return loading;
	}

	static MainMenuArrow ArrowScreen(string name, string loadingScene, AudioClip click)
	{
		MainMenuArrow arrow = Screen<MainMenuArrow>(name);
		GUITexture image = Image(arrow.gameObject, "Arrow", 0, 150, 120, 20);
		MenuItemEntryAnim fly = Add<MenuItemEntryAnim>(image.gameObject);
		// Its end position is (0.75, 0, 0); the 0.5 s time matches the score popup's entry
		// animation.
		fly._EndPos = new Vector3(0.75f, 0, 0);
		fly._time = 0.5f;
		arrow._loadingScene = loadingScene;
		arrow._buttonPressClip = click;
		return arrow;
	}

	/// <summary>The challenge page's scroll list: a ScreenManager whose default screen is the list.</summary>
	static GameObject ChallengeList(AudioClip click)
	{
		Scrolling list = Screen<Scrolling>("ChallengeList");
		GameObject l = list.gameObject;
		list._buttonPressClip = click;
		// Three pages hold the fifteen buttons at five a page.
		list._pages = 3;
		ChangeRwardsText rewards = Add<ChangeRwardsText>(l);
		rewards._rewardsGUItext = new GUIText[Challenges];
		rewards._rewardsFirstTimeValue = FirstRewards;
		rewards._rewardsSecondTimeValue = SecondRewards;
		for (int n = 1; n <= Challenges; n++)
		{
			// Five a page, pages one screen width apart.
			float x = 480 * ((n - 1) / 5) + 20 + 90 * ((n - 1) % 5);
			GUIItemButton button = Button(l, "Challenge" + n + "Button", x, 140, 80, 80);
			// The reward label sits at x + 40, the middle of the 80-wide button, at y 120 below
			// it.
			rewards._rewardsGUItext[n - 1] = Text(l, "Rewards" + n, "", x + 40, 120);
			// Challenge 1 gets no lock check; challenges 2 to 15 each get one.
			if (n == 1) continue;
			CheckLockChallenge lockCheck = Add<CheckLockChallenge>(button.gameObject);
			lockCheck.i = n;
			lockCheck._button = button;
			// The lock icon sits at x + 60 and y 200, above the button's top right.
			lockCheck._currentButton = Button(l, "Lock" + n, x + 60, 200, 20, 20);
			lockCheck._buttonpressedImage = Tex("ChallengeOpenPressed");
		}
		// The scroll list is wrapped in its own manager with the list as its only and default
		// screen.
		GameObject manager = Host.Prefab("ChallengeScrollManager");
		Manager(manager, "ChallengeList", list);
		return manager;
	}
}
