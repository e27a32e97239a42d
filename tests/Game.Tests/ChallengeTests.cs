/*
 * Plays numbered challenges in scene 2 and checks their rules, timer, rewards and menus. Completes
 * clears stored state with Fresh and calls Plays, which stores the number in CurrentChallenge,
 * starts the scene, fires each shot with 2.5 s after it, waits one more second and returns whether
 * the win screen is open. Ten and Six are shots worth 10 and 6 points, and Ground scores nothing.
 */
using UnityEngine;
using Xunit;

public class ChallengeTests : GameScene
{
	/// <summary>Challenge n from a fresh start, the given shots, then its result.</summary>
	static bool Completes(int n, params float[] shots)
	{
		Fresh();
		return Plays(n, shots);
	}

	/// <summary>Challenge n with what is stored now, the given shots, then its result.</summary>
	internal static bool Plays(int n, params float[] shots)
	{
		PlayerPrefs.SetInt("CurrentChallenge", n);
		StartGame(2);
		foreach (float y in shots)
		{
			Shoot(y);
			Host.Run(2.5f);
		}
		Host.Run(1f);
		// Exactly one result screen must be open; comparing the two flags fails when both or
		// neither are.
		Assert.NotEqual(IsOpen("ChallengeModeComplete"), IsOpen("ChallengeModeNotComplete"));
		return IsOpen("ChallengeModeComplete");
	}

	[Fact]
	public void TheLoadPageShowsTheChallengeAndStartTakesItsLimits()
	{
		PlayerPrefs.SetInt("CurrentChallenge", 3);
		PlayerPrefs.SetInt("LevelToLoad", 2);
		Load(2, 0.5f);
		Assert.True(IsOpen("ChallengeLoadPage"));
		Assert.Equal("3", Label("ChallengeNumber"));
		Assert.Equal("Score between 10 and 15 with 2 arrows", Label("ChallengeDescription"));
		Assert.Equal("2", Label("ArrowsLeft_Value"));
		Assert.Equal(2, Rules._weoponLimit);
		// An undone challenge pays 200; once Nochallenge3 marks it done, the reload below expects
		// 100.
		Assert.Equal(200, GameManager.instance._rewardsValue);
		Assert.True(Find("ChallengeText").guiText.color.a > 0f);
		Click("StartGameButton", 1f);
		Assert.True(IsOpen("PauseButton"));
		Assert.NotNull(ArrowOnBow());
		Assert.Contains("Send_Flurry Challenge3", Platform.Requests);
		Host.Run(2f);
		Assert.Null(Find("ChallengeDisplay(Clone)"));

		PlayerPrefs.SetInt("Nochallenge3", 1);
		Load(2, 0.5f);
		Assert.Equal(100, GameManager.instance._rewardsValue);
	}

	[Fact]
	public void ScoreWithinArrows()
	{
		// Each challenge wins one way and loses the other: 16 passes 1 and 2 while 12 fails, 12
		// passes 3 (between 10 and 15) while 16 fails, and 0 then 6 passes 4 while 16 fails.
		Assert.True(Completes(1, Ten, Six));
		Assert.False(Completes(1, Six, Six));
		Assert.True(Completes(2, Ten, Six));
		Assert.False(Completes(2, Six, Six));
		Assert.True(Completes(3, Six, Six));
		Assert.False(Completes(3, Ten, Six));
		Assert.True(Completes(4, Ground, Six));
		Assert.False(Completes(4, Ten, Six));
	}

	[Fact]
	public void ARunOfRingScores()
	{
		Assert.True(Completes(6, Ground, Ground, Ten, Ten));
		Assert.False(Completes(6, Ten, Six, Ten, Ground));
	}

	[Fact]
	public void ShotsInOneRing()
	{
		Assert.True(Completes(7, Ten, Ten, Six));
		Assert.False(Completes(7, Ten, Six, Six));
	}

	[Fact]
	public void ScoreWithinTimeFailsWhenTheTimeRunsOutShort()
	{
		PlayerPrefs.SetInt("CurrentChallenge", 5);
		StartGame(2);
		Shoot(Six);
		// Twenty seconds is the whole clock, shown as 0:20 in the next test, and a single 6 by
		// then loses.
		Host.Run(20f);
		Assert.True(IsOpen("ChallengeModeNotComplete"));
	}

	[Fact]
	public void TheTimerCountsDownStopsWhilePausedAndJudgesAtZero()
	{
		PlayerPrefs.SetInt("CurrentChallenge", 5);
		PlayerPrefs.SetInt("LevelToLoad", 2);
		Load(2, 0.5f);
		Assert.Equal("0", Label("Minute_Value"));
		Assert.Equal("20", Label("Second_Value"));
		Assert.False(Find("ArrowsLeft_Value").guiText.enabled);
		Click("StartGameButton", 1f);
		Shoot(Ten);
		Host.Run(2.5f);
		Assert.Equal("17", Label("Second_Value"));
		Click("Pause", 0.5f);
		Assert.True(IsOpen("challengePause"));
		string paused = Label("Second_Value");
		Host.Run(3f);
		Assert.Equal(paused, Label("Second_Value"));
		Click("Resume", 0.5f);
		Shoot(Ten);
		Host.Run(3f);
		Assert.Equal((int.Parse(paused) - 3).ToString(), Label("Second_Value"));
		Host.Run(14f);
		Assert.Equal("0", Label("Second_Value"));
		Host.Run(1.5f);
		// Two tens, 20 points, win challenge 5 once the clock has reached zero.
		Assert.True(IsOpen("ChallengeModeComplete"));
	}

	[Fact]
	public void ACompletedChallengePaysMarksItDoneAndNextLoadsTheNextOne()
	{
		// With challenges 2 to 5 marked done, winning 1 leaves all five done, and the third
		// achievement is expected then.
		for (int n = 2; n <= 5; n++) PlayerPrefs.SetInt("Nochallenge" + n, 1);
		PlayerPrefs.SetInt("CurrentChallenge", 1);
		StartGame(2);
		Shoot(Ten);
		Host.Run(2.5f);
		Shoot(Six);
		Host.Run(2f);
		// The result shows between 2 and 3 seconds after the last shot, inside the 3.5 s Plays
		// allows.
		Assert.False(IsOpen("ChallengeModeComplete"));
		Host.Run(1f);
		Assert.True(IsOpen("ChallengeModeComplete"));
		Assert.Equal("100", Label("RewardValue"));
		Assert.Equal("16", Label("ResultScore"));
		// The reward of 100 goes straight into totalCoins, which starts at zero.
		Assert.Equal(100, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Nochallenge1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ThirdAchiveMentCom"));
		Assert.Contains("Send_Achievement 3", Platform.Requests);

		Click("NextButton", 2.5f);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentChallenge"));
		Assert.True(IsOpen("ChallengeLoadPage"));
		// NextButton moves CurrentChallenge on to 2 and opens its load page.
		Assert.Equal("Score exactly 16 with 2 arrows", Label("ChallengeDescription"));

		// A win, the shop and back: the result shows again with its reward.
		Assert.True(Plays(2, Ten, Six));
		Click("Shop");
		Click("BackButton");
		Assert.True(IsOpen("ChallengeModeNotComplete"));
		Assert.Equal("75", Label("RewardValue"));
	}

	[Fact]
	public void ALostChallengeOffersRestartShopAndMenu()
	{
		Assert.False(Completes(1, Six, Six));
		// A loss pays nothing.
		Assert.Equal(0, PlayerPrefs.GetInt("totalCoins"));
		// Only a win or an unlock opens the next challenge.
		Assert.Null(Find("NextButton"));
		Click("Shop");
		Assert.True(IsOpen("ShopPage"));
		Click("BackButton");
		Assert.True(IsOpen("ChallengeModeNotComplete"));
		Click("Restart", 2.5f);
		Assert.True(IsOpen("ChallengeLoadPage"));
		Assert.Equal("1", Label("ChallengeNumber"));

		Assert.False(Completes(1, Six, Six));
		Click("Menu", 2.5f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ChallengePauseResumesRestartsAndGoesToTheMenu()
	{
		PlayerPrefs.SetInt("CurrentChallenge", 1);
		PlayerPrefs.SetInt("SideViewBest", 9);
		StartGame(2);
		Click("Pause");
		Assert.True(IsOpen("challengePause"));
		Assert.True(IsOpen("DefaultPowerup"));
		Assert.Equal(GameManager.eGameStatus.PAUSED, Status);
		Click("Resume");
		Assert.True(IsOpen("PauseButton"));
		Assert.True(IsOpen("ArrowPowerUp"));
		Assert.Equal(GameManager.eGameStatus.RUNNING, Status);

		Click("Pause");
		Click("Restart", 0.2f);
		Assert.True(IsOpen("ChallengeLoadPage"));
		Click("StartGameButton", 1f);
		Click("Pause");
		Click("ResetGame", 0.2f);
		// ResetGame in the pause menu clears the best of 9 set above and returns to the load page.
		Assert.Equal(0, PlayerPrefs.GetInt("SideViewBest"));
		Assert.True(IsOpen("ChallengeLoadPage"));
		Click("StartGameButton", 1f);
		Click("Pause");
		Click("Menu", 0.2f);
		Assert.Equal(0, Application.loadedLevel);
	}
}
