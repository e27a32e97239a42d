/*
 * Plays scene 1 through GameScene's StartGame and Shoot helpers to check the super arrow, the
 * achievement counters and the rating prompt. Most tests store a counter just short of the value
 * checked, play, then check the stored flags. They also count how often each request appears in
 * the platform log, using Sent and RatingsAsked. The challenge tests reuse ChallengeTests.Plays on
 * challenge 1 with shots at Ten and Six and expect it to return true.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerUpTests : GameScene
{
	/// <summary>
	/// Reads the renderer of the last active object named Fire.
	/// </summary>
	static bool FireShown { get { return Find("Fire").renderer.enabled; } }

	[Fact]
	public void ASuperArrowIsSelectedGivenBackAndShotWithFire()
	{
		PlayerPrefs.SetInt("SuperArrows", 3);
		StartGame();
		Click("ArrowSelectButton");
		// One select takes an arrow from the stock, counts it as used and drops gravity to −4. The
		// second press below undoes each of these.
		Assert.Equal(2, PlayerPrefs.GetInt("SuperArrows"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalSuperArrowUsed"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedPowerUpArrow"));
		Assert.Equal(-4f, Physics.gravity.y);
		Assert.Equal("2", Label("PowerUpArrowsLeft_Value"));
		Assert.True(FireShown);
		Click("ArrowSelectButton");
		Assert.Equal(3, PlayerPrefs.GetInt("SuperArrows"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalSuperArrowUsed"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedPowerUpArrow"));
		Assert.Equal(-9.8f, Physics.gravity.y);
		Assert.False(FireShown);

		// A third press selects again and the shot lands at Six. 0.6 s later the board's fire is
		// playing at the board's centre depth, compared to 0 decimal places.
		Click("ArrowSelectButton");
		Shoot(Six);
		Host.Run(0.6f);
		GameObject boardFire = Find("ArrowFire");
		Assert.True(boardFire.renderer.enabled);
		Assert.True(boardFire.particleSystem.isPlaying);
		Assert.Equal("Board1(Clone)", Find("BoardFire").transform.parent.name);
		Assert.Equal(Scenes.BoardCenter.z, boardFire.transform.position.z, 0);
	}

	[Fact]
	public void WithoutSuperArrowsTheButtonOpensThePurchase()
	{
		StartGame();
		Click("ArrowSelectButton");
		Assert.True(IsOpen("SuperArrowPurchase"));
		// Opening the purchase screen leaves the game idle.
		Assert.Equal(GameManager.eGameStatus.IDLE, Status);
	}

	[Fact]
	public void LeavingWithASelectedArrowGivesItBack()
	{
		PlayerPrefs.SetInt("SuperArrows", 3);
		StartGame();
		Click("ArrowSelectButton");
		Click("Pause");
		// Restarting from pause hands back the selected arrow, undoing all three counters.
		Click("Restart", 0.2f);
		Assert.Equal(3, PlayerPrefs.GetInt("SuperArrows"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalSuperArrowUsed"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedPowerUpArrow"));
	}

	[Fact]
	public void SuperArrowPurchaseSpendsCoinsOrAsksTheStore()
	{
		PlayerPrefs.SetInt("totalCoins", 1500);
		StartGame();
		Click("ArrowSelectButton");
		// One press buys 5 super arrows for 1000 coins (1500→500). With 500 left, the second press
		// asks the store instead, and its request is the second-to-last one logged.
		Assert.Equal("1500", Label("CoinsText"));
		Click("superArrowButton");
		Assert.Equal(5, PlayerPrefs.GetInt("SuperArrows"));
		Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal("500", Label("CoinsText"));
		Assert.Equal("5", Label("SuperArrowsTotal"));
		Click("superArrowButton");
		Assert.Equal("InAppConsumable 1", Platform.Requests[Platform.Requests.Count - 2]);
		Assert.Equal(5, PlayerPrefs.GetInt("SuperArrows"));
		Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));

		// Back returns to the running game with the banner shown. The new stock lets the select
		// button take one, 5→4.
		Click("BackButton");
		Assert.True(IsOpen("ArrowPowerUp"));
		Assert.Equal(GameManager.eGameStatus.RUNNING, Status);
		Assert.True(Platform.BannerShown);
		Click("ArrowSelectButton");
		Assert.Equal(4, PlayerPrefs.GetInt("SuperArrows"));
	}

	/// <summary>
	/// Counts exact log entries for one achievement, so a repeated send shows up.
	/// </summary>
	static int Sent(int achievement) { return Platform.Requests.Count(r => r == "Send_Achievement " + achievement); }

	[Fact]
	public void MatchesAndBeatenBestsUnlockOnce()
	{
		// With 39 and 15 stored, two loads bring matches to 41 and one game below brings beaten
		// bests to 16.
		PlayerPrefs.SetInt("TotalPlayMatch", 39);
		PlayerPrefs.SetInt("TotalBeat", 15);
		PlayerPrefs.SetInt("LevelToLoad", 1);
		Load(1, 0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstAchiveMentCom"));
		Assert.Equal(1, Sent(1));
		Load(1, 0.5f);
		Assert.Equal(41, PlayerPrefs.GetInt("TotalPlayMatch"));
		// The scene's start re-sends what is unlocked; the 41st match unlocks nothing again.
		Assert.Equal(2, Sent(1));

		// One scoring shot at Six, then nine into the ground: ten shots in all end on the
		// game-over screen.
		Click("StartGameButton", 1f);
		Shoot(Six);
		Host.Run(2.5f);
		for (int shot = 1; shot < 10; shot++)
		{
			Shoot(Ground);
			Host.Run(1f);
		}
		Assert.True(IsOpen("ClassicModeGameOverScreen"));
		Assert.Equal(16, PlayerPrefs.GetInt("TotalBeat"));
		Assert.Equal(1, PlayerPrefs.GetInt("TenAchiveMentCom"));
		Assert.Equal(1, Sent(10));
	}

	[Fact]
	public void BullsEyesHatTricksAndBigGamesUnlock()
	{
		// Three bull's-eyes in a row bring 17 to 20 and count one hat trick, 19 to 20.
		PlayerPrefs.SetInt("HITBullEyeCount", 17);
		PlayerPrefs.SetInt("HithatrickShot", 19);
		StartGame();
		for (int shot = 0; shot < 3; shot++)
		{
			Shoot(BullsEye);
			Host.Run(2.5f);
		}
		Assert.Equal(20, PlayerPrefs.GetInt("HITBullEyeCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("SecondAchiveMentCom"));
		Assert.Equal(20, PlayerPrefs.GetInt("HithatrickShot"));
		Assert.Equal(1, PlayerPrefs.GetInt("EightAchiveMentCom"));
		// Each unlock re-sends every unlocked one, the newest among them.
		Assert.True(Sent(2) >= 1 && Sent(8) >= 1);

		// A later game that passes 100 and 200 points (the game's score so far set as it stands).
		PlayerPrefs.SetInt("MoreThan100", 10);
		PlayerPrefs.SetInt("MoreThan200", 10);
		StartGame();
		// With 195 stored as the score, a ten gives 205, passing both 100 and 200. The second ten
		// adds to MoreThan100 but does not earn achievement five.
		Find("GameManager").GetComponent<ScoreManager>().miScore = 195;
		Shoot(Ten);
		Host.Run(2.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("FourthAchiveMentCom"));
		Assert.Equal(1, PlayerPrefs.GetInt("SixAchiveMentCom"));
		Shoot(Ten);
		Host.Run(2.5f);
		Assert.Equal(11, PlayerPrefs.GetInt("MoreThan100"));
		Assert.Equal(0, PlayerPrefs.GetInt("FiveAchiveMentCom"));
	}

	[Fact]
	public void ChallengesDoneUnlock()
	{
		// Marks challenges 2 to 15 done, so playing challenge 1 brings the challenge achievements.
		for (int n = 2; n <= 15; n++) PlayerPrefs.SetInt("Nochallenge" + n, 1);
		Assert.True(ChallengeTests.Plays(1, Ten, Six));
		Assert.Equal(1, PlayerPrefs.GetInt("ThirdAchiveMentCom"));
		Assert.Equal(1, PlayerPrefs.GetInt("NineAchiveMentCom"));
		Assert.True(Sent(3) >= 1 && Sent(9) >= 1);
	}

	static int RatingsAsked() { return Platform.Requests.Count(r => r == "RateApplication "); }

	[Fact]
	public void APlayCountPastTheReviewCounterAsksOnce()
	{
		// A ReviewPoint of 5 makes the first load ask once, store reviewComplete and reset the
		// counter to 0. With reviewComplete stored, a counter of 9 asks nothing more.
		PlayerPrefs.SetInt("ReviewPoint", 5);
		PlayerPrefs.SetInt("LevelToLoad", 1);
		Load(1, 0.5f);
		Assert.Equal(1, RatingsAsked());
		Assert.Equal(1, PlayerPrefs.GetInt("reviewComplete"));
		Assert.Equal(0, PlayerPrefs.GetInt("ReviewPoint"));
		PlayerPrefs.SetInt("ReviewPoint", 9);
		Load(1, 0.5f);
		Assert.Equal(1, RatingsAsked());
	}

	[Fact]
	public void AChallengeWinPastItsReviewCounterAsks()
	{
		PlayerPrefs.SetInt("ReviewPoint", 3);
		Assert.True(ChallengeTests.Plays(1, Ten, Six));
		Assert.Equal(1, PlayerPrefs.GetInt("reviewComplete"));
		Assert.True(RatingsAsked() >= 1);
	}

	[Fact]
	public void EveryThirdChallengeWinAsks()
	{
		// Fresh empties the store and the request log before each win, so asked sums three
		// separate runs. Only one of the three asks.
		int asked = 0;
		for (int win = 0; win < 3; win++)
		{
			Fresh();
			PlayerPrefs.SetInt("reviewComplete", 1);
			Assert.True(ChallengeTests.Plays(1, Ten, Six));
			asked += RatingsAsked();
		}
		Assert.Equal(1, asked);
	}
}
