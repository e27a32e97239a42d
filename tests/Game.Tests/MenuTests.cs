/*
 * Drives the menu scene (index 0) through the shared Scene helpers. Each test loads the scene,
 * presses GUI items by name at their screen centres, then checks stored PlayerPrefs values, open
 * screen clones, textures, labels and the platform's request log. The Scene constructor starts
 * every test from an empty store, so each value checked here begins at nothing unless the test
 * sets it before loading. OpenMainMenu is the common way in; its wait covers the launch screen
 * that holds the main menu back.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	void OpenMainMenu()
	{
		Load(0);
		// Load has already run 0.1 s, so the menu is checked at 3.6 s. That is the moment
		// LaunchScreenGivesWayToTheMainMenu first finds it open; at 2.6 s it is still closed.
		Host.Run(3.5f);
		Assert.True(IsOpen("MainMenu"));
	}

	[Fact]
	public void LaunchScreenGivesWayToTheMainMenu()
	{
		// With this flag stored before the load, the expected request log still opens with a send
		// of achievement 1.
		PlayerPrefs.SetInt("FirstAchiveMentCom", 1);
		Load(0);
		Assert.True(IsOpen("OnLaunchScreen"));
		Assert.Equal(eEXTERNAL_BackGround_FullAds.Deactivate, Platform.ExternalBackGroundAds);
		Host.Run(2.5f);
		Assert.False(IsOpen("MainMenu"));
		Host.Run(1f);
		Assert.False(IsOpen("OnLaunchScreen"));
		Assert.True(IsOpen("MainMenu"));
		// Assert.Equal on arrays compares order and length, so any extra, missing or reordered
		// platform request fails. The trailing spaces in the entries must match exactly.
		Assert.Equal(new[] { "Send_Achievement 1", "Hide_Banner_Ads ", "Initialize ", "Hide_Banner_Ads " }, Platform.Requests);
		// The store starts empty, so these 3 super arrows come from the menu scene's own start.
		Assert.Equal(3, PlayerPrefs.GetInt("SuperArrows"));
		Assert.NotNull(Find("RemoveAdd"));
		Assert.NotNull(Find("GameCenter"));
		Assert.NotNull(Find("CoinsButton"));
	}

	[Fact]
	public void BuildTypeHidesTheButtonsItDoesNotSell()
	{
		// The build type is set before each load. Premium drops only the ad-removal button, while
		// Custom below drops all three.
		Platform.BuildType = eEXTERNAL_Build_Type.Premium;
		OpenMainMenu();
		Assert.Null(Find("RemoveAdd"));
		Assert.NotNull(Find("CoinsButton"));
		Platform.BuildType = eEXTERNAL_Build_Type.Custom;
		// Host.LoadScene plus a 3.6 s run reaches the same point as OpenMainMenu, without its
		// main-menu assertion.
		Host.LoadScene(0);
		Host.Run(3.6f);
		Assert.Null(Find("RemoveAdd"));
		Assert.Null(Find("GameCenter"));
		Assert.Null(Find("CoinsButton"));
	}

	[Fact]
	public void SoundButtonFlipsTheSoundAndTheSceneKeepsIt()
	{
		OpenMainMenu();
		Click("SoundButton");
		Assert.Equal(1, PlayerPrefs.GetInt("SoundOff"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("SoundOff", Texture("SoundButton"));
		// The volume is put back by hand, so the reload can show that the scene restores silence
		// from the stored SoundOff flag.
		AudioListener.volume = 1;
		OpenMainMenu();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("SoundOff", Texture("SoundButton"));
		// Click picks the last active SoundButton, so this press goes to whichever one is active
		// once the settings page is open. It turns sound back on.
		Click("SettingsButton");
		Click("SoundButton");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundOff"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("SoundOn", Texture("SoundButton"));
	}

	[Fact]
	public void SettingsFlipTheTutorialAndGoBack()
	{
		OpenMainMenu();
		Click("SettingsButton");
		Assert.True(IsOpen("SettingsPage 1"));
		Assert.False(IsOpen("MainMenu"));
		Click("TutorialButton");
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialOff"));
		Assert.Equal("TutorialOff", Texture("TutorialButton"));
		Click("TutorialButton");
		Assert.Equal(0, PlayerPrefs.GetInt("TutorialOff"));
		Assert.Equal("TutorialOn", Texture("TutorialButton"));
		Click("BackButton");
		Assert.True(IsOpen("MainMenu"));
	}

	[Fact]
	public void ShopSellsCoinsSuperArrowsAndTheChallenges()
	{
		OpenMainMenu();
		Click("ShopButton");
		Assert.True(IsOpen("ShopGuiPage"));
		// With no coins, the first super arrow press changes nothing (still 3). After 5000 coins
		// are credited, the same press adds 5 arrows for 1000 coins: 3→8 and 5000→4000.
		Assert.Equal("0", Label("CoinsText"));
		Click("superArrowButton");
		Assert.Equal(3, PlayerPrefs.GetInt("SuperArrows"));
		Click("5000CoinsButton");
		Assert.Equal("5000", Label("CoinsText"));
		Click("superArrowButton");
		Assert.Equal(8, PlayerPrefs.GetInt("SuperArrows"));
		Assert.Equal(4000, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal("4000", Label("CoinsText"));
		// 12000 added to the 4000 left gives 16000.
		Click("12000CoinsButton");
		Assert.Equal(16000, PlayerPrefs.GetInt("totalCoins"));
		Click("unlockChallengeButton");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockChallenge"));
		Click("BackButton");
		Assert.True(IsOpen("MainMenu"));
	}

	[Fact]
	public void UnpaidPurchasesCreditNothing()
	{
		OpenMainMenu();
		Click("CoinsButton");
		Click("RemoveAdd");
		// Without a paid purchase, both store requests are logged but no coins or ad removal are
		// credited.
		Assert.Contains("InAppConsumable 1", Platform.Requests);
		Assert.Contains("InAppNonConsumable 1", Platform.Requests);
		Assert.Equal(0, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAdd"));
		Assert.Equal("0", Label("CoinsText"));
	}

	[Fact]
	public void PaidPurchasesCreditCoinsRemoveAdsAndUnlockChallenges()
	{
		OpenMainMenu();
		// Each paid click below is preceded by its own PayNextPurchase call.
		Platform.PayNextPurchase();
		Click("CoinsButton");
		Assert.Equal(5000, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal("5000", Label("CoinsText"));
		Platform.PayNextPurchase();
		Click("RemoveAdd");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdd"));
		Assert.Equal("RemoveAdd_disabled", Texture("RemoveAdd"));
		// After ads are removed, a second press sends nothing; this is checked by comparing the
		// request count before and after.
		int sent = Platform.Requests.Count;
		Click("RemoveAdd");
		Assert.Equal(sent, Platform.Requests.Count);

		// Waits 1.5 s for the challenge page to open before reading the lock textures.
		Click("StandardMode", 1.5f);
		Assert.Equal("Lock2_normal", Texture("Lock2"));
		Platform.PayNextPurchase();
		Click("unlockButton");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockChallenge"));
		Assert.Equal("unlockButton_disabled", Texture("unlockButton"));
		// One unlock switches both Lock2 and Lock15 to their disabled textures.
		Assert.Equal("Lock2_disabled", Texture("Lock2"));
		Assert.Equal("Lock15_disabled", Texture("Lock15"));
	}

	[Fact]
	public void GameCenterChecksAndShowsTheAchievements()
	{
		// These two preset counts are what the GameCenter press checks when it grants achievements
		// 7 and 8.
		PlayerPrefs.SetInt("TotalSuperArrowUsed", 40);
		PlayerPrefs.SetInt("HithatrickShot", 20);
		OpenMainMenu();
		Click("GameCenter");
		Assert.Equal(1, PlayerPrefs.GetInt("SevenAchiveMentCom"));
		Assert.Equal(1, PlayerPrefs.GetInt("EightAchiveMentCom"));
		Assert.Contains("Send_Achievement 7", Platform.Requests);
		Assert.Contains("Send_Achievement 8", Platform.Requests);
		// The show request must be the last one logged, after both sends; its text ends in two
		// spaces.
		Assert.Equal("Show_Achievement  ", Platform.Requests[Platform.Requests.Count - 1]);
	}

	[Fact]
	public void BackKeyOnTheMainMenuAsksToQuit()
	{
		OpenMainMenu();
		Back();
		Assert.Contains("ApplicationQuit ", Platform.Requests);
	}

	[Fact]
	public void ClassicModeOpensTheLoadingScreenAndLoadsScene1()
	{
		OpenMainMenu();
		// The 0.1 s wait checks the state right after the press, while the classic arrow screen is
		// still open.
		Click("ClassicMode", 0.1f);
		Assert.Equal(new Vector3(0, -9.8f, 0), Physics.gravity);
		Assert.Equal(0.01f, Time.fixedDeltaTime);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelToLoad"));
		Assert.False(Find("SecondryCamera").camera.enabled);
		Assert.True(IsOpen("arrowPClassic"));
		// A StandardMode press in this window does not open the challenge arrow screen.
		Click("StandardMode", 0.1f);
		Assert.False(IsOpen("arrowPchallenge"));
		Host.Run(0.8f);
		Assert.False(IsOpen("arrowPClassic"));
		Assert.True(IsOpen("LoadingScreen"));
		Assert.Equal("MainMenu", Find("ScreenManager").GetComponent<ScreenManager>().defaultScreen);
		// With the 0.1 s and 0.8 s already run, scene 1 is loaded 3 s after the press.
		Host.Run(2.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void OnlyAnOpenChallengeLoadsScene2()
	{
		// With only Nochallenge1 stored, Lock2 shows disabled and Lock3 normal. A press on
		// challenge 3 is ignored, and challenge 2 is stored and loaded.
		PlayerPrefs.SetInt("Nochallenge1", 1);
		OpenMainMenu();
		Click("StandardMode", 1.5f);
		Assert.True(IsOpen("ChallengePage"));
		Assert.True(IsOpen("ChallengeList"));
		Assert.Equal("Rewards\n50 Coins", Label("Rewards1"));
		Assert.Equal("Rewards\n150 Coins", Label("Rewards2"));
		Assert.Equal("Lock2_disabled", Texture("Lock2"));
		Assert.Equal("Lock3_normal", Texture("Lock3"));
		Click("Challenge3Button");
		Assert.True(IsOpen("ChallengeList"));
		// A closed challenge leaves CurrentChallenge at 0 and the list open.
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentChallenge"));
		Click("Challenge2Button");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentChallenge"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelToLoad"));
		Assert.False(IsOpen("ChallengeList"));
		Assert.True(IsOpen("LoadingScreen"));
		Assert.Equal("ChallengeModeLoading", Texture("LoadingImage"));
		Host.Run(2.1f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheListTurnsAPageADragAndTheBackKeyClosesIt()
	{
		OpenMainMenu();
		Click("StandardMode", 1.5f);
		// Challenge 6 starts at x 960 or beyond. A 300 px drag to the left brings it into the
		// 0–960 range.
		Assert.True(Find("Challenge6Button").guiTexture.GetScreenRect().x >= 960);
		Host.MouseDown(700, 300);
		Host.Frame();
		Host.MouseUp(400, 300);
		Host.Run(0.5f);
		float x = Find("Challenge6Button").guiTexture.GetScreenRect().x;
		Assert.True(x >= 0 && x < 960, "challenge 6 at " + x);
		Back();
		Assert.False(IsOpen("ChallengeList"));
		Assert.False(IsOpen("ChallengePage"));
		Assert.True(IsOpen("MainMenu"));
		// Closing the list with the back key also leaves the background fully transparent.
		Assert.Equal(0f, Find("Background").guiTexture.color.a);
	}

	[Fact]
	public void LoadingScreenGivesBackAnUnshotSuperArrowAndLoadsLate()
	{
		// A super arrow is selected but never shot. The loading screen clears the selection and
		// takes one off the used count, 2→1.
		PlayerPrefs.SetInt("SelectedPowerUpArrow", 1);
		PlayerPrefs.SetInt("TotalSuperArrowUsed", 2);
		OpenMainMenu();
		Click("ClassicMode", 1f);
		Assert.True(IsOpen("LoadingScreen"));
		Assert.Equal("ClassicModeLoading", Texture("LoadingImage"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedPowerUpArrow"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalSuperArrowUsed"));
		// Scene 0 is still loaded 2.5 s after the press; 0.6 s later scene 1 is loaded.
		Host.Run(1.5f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.6f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
