/*
 * Plays the classic scene, index 1, and checks the shot, where arrows land, scoring, board levels,
 * game over and the pause and loading screens. Each test shoots at named aims and runs time in
 * fixed steps before reading labels, open screens and PlayerPrefs. PlayToGameOver spends all ten
 * arrows, one on the board for 6 and nine into the ground, and can go on with a game already
 * running instead of starting one.
 */
using UnityEngine;
using Xunit;

public class ClassicTests : GameScene
{
	[Fact]
	public void StartGameButtonStartsAndARestartStartsAtOnce()
	{
		Load(1, 0.5f);
		Assert.True(IsOpen("ClassicModeLoading"));
		Assert.Null(ArrowOnBow());
		Click("StartGameButton", 1f);
		Assert.NotNull(Find("Board1(Clone)"));
		Assert.NotNull(ArrowOnBow());
		Assert.True(IsOpen("PauseButton"));
		Assert.True(IsOpen("ArrowPowerUp"));
		Assert.Equal(GameManager.eGameStatus.RUNNING, Status);
		Assert.True(Platform.BannerShown);
		Assert.Equal(1, PlayerPrefs.GetInt("Restart"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalPlayMatch"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGamePlay"));

		// With Restart at 1 from the first start, loading scene 1 again goes straight into play,
		// and TotalPlayMatch counts it as a second match.
		Load(1, 0.5f);
		Assert.False(IsOpen("ClassicModeLoading"));
		Assert.True(IsOpen("PauseButton"));
		Assert.NotNull(Find("Board1(Clone)"));
		Assert.NotNull(ArrowOnBow());
		Assert.Equal(2, PlayerPrefs.GetInt("TotalPlayMatch"));
	}

	[Fact]
	public void AFullPullShootsFasterThanAShortOne()
	{
		StartGame();
		// The new arrow leaves the power bar in its place.
		Rect bar = Find("progressBar2").guiTexture.pixelInset;
		Assert.True(bar.y > 0 && bar.height > 0, "power bar at " + bar);
		GameObject arrow = ArrowOnBow();
		Shoot(Ten);
		Assert.Null(arrow.transform.parent);
		Assert.False(arrow.rigidbody.isKinematic);
		// A full pull leaves at 30, checked to two decimals.
		Assert.Equal(30f, arrow.rigidbody.velocity.magnitude, 2);
		Host.Run(0.5f);
		Assert.True(IsOpen("DefaultPowerup"));
		ArrowDragAndTarget draw = Find("Archer").GetComponent<ArrowDragAndTarget>();
		Assert.Equal(ArrowDragAndTarget.eArrowStates.IDLE, draw.meArrowState);
		Assert.False(draw.enabled);

		Host.Run(2f);
		arrow = ArrowOnBow();
		// The extra argument gives a shorter pull, which leaves between 10 and 15 instead of 30.
		Shoot(Ten, 3);
		float speed = arrow.rigidbody.velocity.magnitude;
		Assert.True(speed > 10f && speed < 15f, "short pull speed " + speed);

		// As in a scene without a fire manager, the arrow still leaves with its trail.
		Host.Run(2f);
		FireManager.instances = null;
		arrow = ArrowOnBow();
		Shoot(Ten);
		Assert.True(arrow.GetComponent<ArrowHandler>()._arrowTrail.enabled);
	}

	[Fact]
	public void AnArrowSticksInTheBoardAndOneOnTheGroundFadesAway()
	{
		StartGame();
		GameObject arrow = ArrowOnBow();
		Shoot(Six);
		Host.Run(0.6f);
		Assert.True(arrow.rigidbody.isKinematic);
		Assert.Equal("AfterArrowhitParrent", arrow.transform.parent.name);
		float z = arrow.transform.position.z;
		Assert.True(z > 10.5f && z < Scenes.BoardCenter.z, "stuck at z " + z);
		// The arrow ran into the board, which stops it moving.
		Assert.False(Find("Board1(Clone)").GetComponent<BoardControll>().enabled);
		// Two seconds on, the stuck arrow is destroyed.
		Host.Run(2f);
		Assert.True(arrow == null);

		arrow = ArrowOnBow();
		Shoot(Ground);
		Host.Run(0.6f);
		Assert.True(arrow.rigidbody.isKinematic);
		Assert.Null(arrow.transform.parent);
		Assert.True(arrow.renderer.material.color.a < 1f);
		Assert.True(arrow.transform.position.y < 0.5f);
		Host.Run(1f);
		Assert.True(arrow == null);
		// The ground shot adds nothing, so the score stays at the 6 from the board.
		Assert.Equal("6", Label("Score_Text"));

		// A full pull aimed over the board lands far off, and the next arrow comes.
		arrow = ArrowOnBow();
		// 420 aims over the board; after 8 s the lost arrow is gone and three of the ten arrows
		// have been used.
		Shoot(420);
		Host.Run(8f);
		Assert.True(arrow == null);
		Assert.NotNull(ArrowOnBow());
		Assert.Equal("7", Label("ArrowsLeft_Value"));
	}

	[Fact]
	public void TheRingPicksThePointsAndABullsEyeCounts()
	{
		StartGame();
		Shoot(Six);
		Host.Run(0.5f);
		Assert.True(IsOpen("SecondPageScorePage"));
		// The + 6 shows while Score_Text still reads 0; the total catches up within the next
		// second.
		Assert.Equal("+ 6", Label("AddScore"));
		Assert.Equal("0", Label("Score_Text"));
		Host.Run(1f);
		Assert.False(IsOpen("SecondPageScorePage"));
		Assert.Equal("6", Label("Score_Text"));

		Host.Run(1f);
		Shoot(BullsEye);
		// The bull's-eye picture grows in, casts its arrow, and each closes after a second.
		RunUntil(() => Find("AweosomeEffect(Clone)") != null);
		GameObject effect = Find("AweosomeEffect(Clone)");
		Host.Run(0.1f);
		Assert.True(effect.transform.localScale.x < 0.6f);
		RunUntil(() => Find("BullEyeArrow(Clone)") != null);
		Assert.True(effect.transform.localScale.x > 0.9f);
		Host.Run(1.6f);
		Assert.True(effect == null);
		Assert.Null(Find("BullEyeArrow(Clone)"));
		// The bull's-eye's 10 on top of the earlier 6 gives 16.
		Assert.Equal("16", Label("Score_Text"));
		Assert.Equal(1, Find("GameManager").GetComponent<ScoreHandler>()._bullEyehitCounter);
		Assert.Equal(1, PlayerPrefs.GetInt("HITBullEyeCount"));
		Assert.Equal(11, Find("GameManager").GetComponent<ScoreManager>()._consectiveShot[1]);
		Assert.Equal("9", Label("ArrowsLeft_Value"));
	}

	[Fact]
	public void TheNextArrowComesAfterTheDelayAndTheCountGoesDown()
	{
		StartGame();
		Assert.Equal("10", Label("ArrowsLeft_Value"));
		Shoot(Six);
		Host.Run(0.5f);
		Assert.Equal("9", Label("ArrowsLeft_Value"));
		Assert.Null(ArrowOnBow());
		Host.Run(1f);
		Assert.NotNull(ArrowOnBow());
		Assert.True(Find("Archer").GetComponent<ArrowDragAndTarget>().enabled);
	}

	[Fact]
	public void PassingTheLevelScoreBringsANewBoardLevel()
	{
		StartGame();
		// Three tens make 30. The last wait is only 1.2 s, so the status is read during the
		// change; the splash is up at 1.6 s, and by 3.1 s Board2 has replaced Board1 and the
		// splash is gone.
		for (int shot = 0; shot < 3; shot++)
		{
			Shoot(Ten);
			Host.Run(shot < 2 ? 2.5f : 1.2f);
		}
		Assert.Equal("30", Label("Score_Text"));
		Assert.Equal(BoardLevelManager.eLEVELSTATUS.MoveNextLevel, Find("BoardLevelManager").GetComponent<BoardLevelManager>()._currentLevelStatus);
		Host.Run(0.4f);
		Assert.True(Find("levelChangeSplashImage").guiTexture.color.a > 0.3f);
		Host.Run(1.5f);
		Assert.Null(Find("Board1(Clone)"));
		Assert.NotNull(Find("Board2(Clone)"));
		Assert.Equal(0f, Find("levelChangeSplashImage").guiTexture.color.a, 2);
		Assert.NotNull(ArrowOnBow());
	}

	[Fact]
	public void ANewBestInALaterGameOpensNewHighScore()
	{
		// With a stored best of 5 on a later play, the first 6 is a new best.
		PlayerPrefs.SetInt("SideViewBest", 5);
		PlayerPrefs.SetInt("SecondTime", 1);
		StartGame();
		Shoot(Six);
		RunUntil(() => Label("Score_Text") == "6");
		Assert.True(IsOpen("NewhighScore"));
	}

	/// <summary>One board hit for 6, then every arrow into the ground until none are left.</summary>
	static void PlayToGameOver(bool fresh = true)
	{
		// False goes on with a game already running, as after ResetGame.
		if (fresh)
			StartGame();
		Shoot(Six);
		Host.Run(2.5f);
		// Shots 2 to 10, one second apart, use up the remaining nine arrows.
		for (int shot = 1; shot < 10; shot++)
		{
			Shoot(Ground);
			Host.Run(1f);
		}
	}

	[Fact]
	public void TheLastArrowOpensGameOverWithItsNumbers()
	{
		PlayToGameOver();
		Assert.True(IsOpen("ClassicModeGameOverScreen"));
		Assert.Equal("6", Label("GameOverScore"));
		Assert.Equal("6", Label("GameOverBest"));
		Assert.Equal("0", Label("BullEyeValue"));
		Assert.Equal("0", Label("AverageValue"));
		Assert.Equal("10", Label("ArrowsUsedValue"));
		Assert.Equal(6, PlayerPrefs.GetInt("SideViewBest"));
		Assert.Equal(6, PlayerPrefs.GetInt("mClassicBestScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalBeat"));

		Click("Restart", 0.5f);
		Assert.True(IsOpen("LoadingScreen"));
		// The loading screen shows the restart picture, and play starts within two seconds.
		Assert.Equal("RestartLoading", Texture("LoadingImage"));
		Host.Run(2f);
		Assert.True(IsOpen("PauseButton"));
		Assert.NotNull(ArrowOnBow());
	}

	[Fact]
	public void GameOverMenuShopAndResetGame()
	{
		PlayToGameOver();
		Click("Shop");
		Assert.True(IsOpen("ShopPage"));
		Click("BackButton");
		Assert.True(IsOpen("ClassicModeGameOverScreen"));
		Click("ResetGame", 0.2f);
		// ResetGame clears the best and starts play again without a loading page, so the next
		// round skips StartGame.
		Assert.Equal(0, PlayerPrefs.GetInt("SideViewBest"));
		Assert.True(IsOpen("PauseButton"));

		PlayToGameOver(false);
		Click("Menu", 0.2f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelToLoad"));
	}

	[Fact]
	public void PauseFreezesTheFlyingArrowAndResumeLetsItFlyOn()
	{
		StartGame();
		GameObject arrow = ArrowOnBow();
		Shoot(Six);
		Click("Pause", 0.5f);
		Assert.True(IsOpen("Pause Screen"));
		Assert.Equal(GameManager.eGameStatus.PAUSED, Status);
		Vector3 frozen = arrow.transform.position;
		// Half a second after release the arrow is still short of z 5, and it stays put for a
		// whole second while paused.
		Assert.True(frozen.z < 5f);
		Host.Run(1f);
		Assert.Equal(frozen, arrow.transform.position);
		Assert.False(Find("Board1(Clone)").GetComponent<BoardControll>().enabled);

		Click("Resume", 0.5f);
		Assert.True(IsOpen("PauseButton"));
		Assert.Equal(GameManager.eGameStatus.RUNNING, Status);
		// The released arrow is not the controls' to draw again until the next one comes.
		Assert.False(Find("Archer").GetComponent<ArrowDragAndTarget>().enabled);
		Host.Run(1.5f);
		Assert.Equal("6", Label("Score_Text"));
	}

	[Fact]
	public void PauseRestartAndMenuGoThroughTheLoadingScreen()
	{
		StartGame();
		Click("Pause");
		Click("Restart", 0.5f);
		Assert.True(IsOpen("LoadingScreen"));
		Host.Run(2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(IsOpen("PauseButton"));

		Click("Pause");
		Click("Menu", 0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelToLoad"));
		Assert.True(IsOpen("LoadingScreen"));
		Host.Run(2f);
		Assert.Equal(0, Application.loadedLevel);
	}
}
