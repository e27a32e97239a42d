/*
 * Builds an apple scene on top of the classic scene and checks how its levels end. Register gives
 * Host a builder for scene 8 that swaps the level manager's rules for a copy inside each layout
 * made by Layout, and appends three result screens made by Result. Body gives every part a
 * collider, a renderer and a kinematic rigidbody. Begin stores the last-level and last-stage flags
 * in static fields the builder reads, then registers and starts the scene, so the flags must be
 * set before Register and StartGame. The tests shoot at the loose apple or at the character, then
 * follow the result screens, the stage kept in PlayerPrefs and the falling bodies.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Build;

/// <summary>
/// Apple levels: the classic scene with a stage layout of an apple to shoot and a character
/// wearing one, and the level and stage result screens, as a scene would hold them.
/// </summary>
public class AppleLevelTests : GameScene
{
	/// <summary>
	/// Index under which Register stores the builder, and the one Begin and the stage test start.
	/// </summary>
	const int AppleLevels = 8;
	// Under the apple and into the character.
	const float Character = 288;
	/// <summary>
	/// Read by the builder, so Begin sets them first; nothing here resets them, so the middle part
	/// of TheLastLevelFinishesTheStageOrTheGame runs with the true, false left by its own Begin.
	/// </summary>
	static bool mLastLevel, mLastStage;

	static void Register()
	{
		Host.RegisterScene(AppleLevels, () =>
		{
			Scenes.Classic();
			GameObject levelManager = GameObject.Find("/GameManager/LevelManager");
			ChallengesLoader loader = levelManager.GetComponent<ChallengesLoader>();
			// Each level's layout carries its own rules in place of the scene's.
			ChallengeManager rules = levelManager.GetComponent<ChallengeManager>();
			// The destroyed component is still passed to Layout below, which only reads its public
			// field values.
			rules.enabled = false;
			Object.Destroy(rules);
			// Stage1Level1 takes both flags from Begin, Stage1Level2 is always the last level of a
			// stage that is not the last, Stage2Level1 is a last level whose stage flag comes from
			// Begin, and Stage3Level1 ends the game; the arrow limits are 3, 2 and 3.
			loader._stageOne = new[] { Layout("Stage1Level1", rules, 3, mLastLevel, mLastStage), Layout("Stage1Level2", rules, 2, true, false) };
			loader._stageTwo = new[] { Layout("Stage2Level1", rules, 3, true, mLastStage) };
			loader._stageThree = new[] { Layout("Stage3Level1", rules, 3, true, true) };
			// The board stands aside, out of the apples' line of fire.
			foreach (level l in GameObject.Find("BoardLevelManager").GetComponent<BoardLevelManager>()._boardLevel) l._board[0].transform.position += Vector3.right;
			ScreenManager screens = GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
			// The names are the ones the tests pass to IsOpen; the final screen reuses
			// StageFinishScreen with Menu as its way on.
			screens._screens = screens._screens.Concat(new[] { Result<LevelCompletionScreen>("LevelCompleteScreen", "NextLevel"), Result<StageFinishScreen>("StageFinishScreen", "NextStage"), Result<StageFinishScreen>("LastStage_LastLevel_FinishScreen", "Menu") }).ToArray();
		});
	}

	static GameObject Result<T>(string name, string next) where T : GUIItemsManager
	{
		T screen = Screen<T>(name);
		GameObject s = screen.gameObject;
		GUIText score = Text(s, "LevelScore", "", 240, 250), best = Text(s, "LevelBest", "", 240, 230);
		// The fields are looked up by name, so T needs public instance fields _scoreText and
		// _bestScoreText; GetField gives null otherwise and SetValue then throws.
		typeof(T).GetField("_scoreText").SetValue(screen, score);
		typeof(T).GetField("_bestScoreText").SetValue(screen, best);
		// Distinct drops the repeated Menu on the final screen, leaving three buttons. Precedence
		// makes x = 60 + (100 * childCount) % 400, read as each button is made: with two children
		// x is 260, with four it wraps back to 60.
		foreach (string button in new[] { next, "Restart", "ResetGame", "Menu" }.Distinct())
			Button(s, button, 60 + 100 * s.transform.childCount % 400, 60, 80, 40);
		return s;
	}

	static GameObject Layout(string name, ChallengeManager scene, int arrows, bool lastLevel, bool lastStage)
	{
		GameObject layout = Host.Prefab(name);
		GameObject ground = Obj("Ground", layout, 0, -0.5f, 6);
		ground.tag = "Ground";
		Add<Collider>(ground).size = new Vector3(4, 1, 40);
		// On one line along z: the apple at 5, then the character at 8 with its worn apple 0.4 to
		// the side at head height.
		Rigidbody apple = Body(layout, "Apple1", "Apple", new Vector3(0, 1.5f, 5), new Vector3(0.3f, 0.3f, 0.3f));
		Rigidbody character = Body(layout, "CharacterBody", "RagDoll", new Vector3(0, 0.8f, 8), new Vector3(0.4f, 0.8f, 0.4f));
		Rigidbody worn = Body(layout, "HeadApple", "Apple", new Vector3(0.4f, 1.35f, 8), new Vector3(0.3f, 0.3f, 0.3f));
		RagDollAnimation ragdoll = Add<RagDollAnimation>(layout);
		ragdoll.bodies = new[] { character, worn };
		ragdoll._apple = new[] { apple };
		// With a null name the AppleClone prefab's root itself gets the parts; it is made
		// non-kinematic here but not in the timed-challenge test.
		ragdoll._appleClone = Body(Host.Prefab("AppleClone"), null, null, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f)).transform;
		ragdoll._appleClone.rigidbody.isKinematic = false;
		ragdoll._appleForce = 5;
		ragdoll._targetForce = 10;
		ChallengeManager rules = Add<ChallengeManager>(layout);
		// Copies every public field of the scene's rules; the lines below then set what each
		// layout decides itself.
		foreach (System.Reflection.FieldInfo f in typeof(ChallengeManager).GetFields()) f.SetValue(rules, f.GetValue(scene));
		rules._targetToClear = 1;
		rules._weoponLimit = arrows;
		rules._isLastLevel = lastLevel;
		rules._isLastStageLevel = lastStage;
		// The rules watch the worn apple, while the ragdoll's _apple list holds the one at z 5.
		rules._apples = new[] { worn.gameObject };
		return layout;
	}

	static Rigidbody Body(GameObject parent, string name, string tag, Vector3 at, Vector3 size)
	{
		// A null name puts the parts on parent itself rather than on a new child; a null tag
		// leaves the tag as it is.
		GameObject go = name == null ? parent : Obj(name, parent, at.x, at.y, at.z);
		if (tag != null) go.tag = tag;
		Add<Collider>(go).size = size;
		Add<Renderer>(go);
		Rigidbody body = Add<Rigidbody>(go);
		body.isKinematic = true;
		return body;
	}

	void Begin(bool lastLevel, bool lastStage)
	{
		mLastLevel = lastLevel;
		mLastStage = lastStage;
		Register();
		StartGame(AppleLevels);
		// The first layout must be in play before any shot.
		Assert.NotNull(Find("Stage1Level1(Clone)"));
	}

	[Fact]
	public void ClearingTheAppleCompletesTheLevelAndNextLevelGoesOn()
	{
		Begin(false, false);
		Shoot(Six);
		Host.Run(0.5f);
		Assert.True(IsOpen("LevelCompleteScreen"));
		Assert.False(Find("Apple1").renderer.enabled);
		Assert.NotNull(Find("AppleClone(Clone)"));
		GameObject layout = Find("Stage1Level1(Clone)");
		Click("NextLevel", 1f);
		// == makes a destroyed object count as null, as UnityEngine.Object equality does; the
		// variable still holds the reference, so Assert.Null would not pass.
		Assert.True(layout == null);
		Assert.NotNull(Find("Stage1Level2(Clone)"));
		Assert.Equal("2", Label("ArrowsLeft_Value"));
		Assert.NotNull(ArrowOnBow());
		Assert.True(IsOpen("PauseButton"));
		Assert.Equal(GameManager.eGameStatus.RUNNING, Status);
		Shoot(Six);
		Host.Run(0.5f);
		// Stage1Level2 is a last level of a stage that is not the last, so it ends on
		// StageFinishScreen.
		Assert.True(IsOpen("StageFinishScreen"));
		Click("Menu", 1f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheLastLevelFinishesTheStageOrTheGame()
	{
		Begin(true, false);
		Shoot(Six);
		Host.Run(0.5f);
		Assert.True(IsOpen("StageFinishScreen"));
		// Outside scene 1 the next stage comes with the scene loaded again.
		Click("NextStage", 1f);
		// NextStage raises SideViewStage by one and loads the first layout of that stage.
		Assert.Equal(1, PlayerPrefs.GetInt("SideViewStage"));
		Assert.Null(Find("Stage1Level1(Clone)"));
		Assert.NotNull(Find("Stage2Level1(Clone)"));
		Assert.NotNull(ArrowOnBow());

		// A finished second stage goes on to the third.
		Fresh();
		// Starting at SideViewStage 1 loads Stage2Level1 first, a last level of a stage that is
		// not the last under the flags left by Begin(true, false).
		PlayerPrefs.SetInt("SideViewStage", 1);
		Register();
		StartGame(AppleLevels);
		Shoot(Six);
		Host.Run(0.5f);
		Click("NextStage", 1f);
		Assert.Equal(2, PlayerPrefs.GetInt("SideViewStage"));
		Assert.NotNull(Find("Stage3Level1(Clone)"));

		Fresh();
		// Both flags true make Stage1Level1 the end of the game.
		Begin(true, true);
		Shoot(Six);
		Host.Run(0.5f);
		Assert.True(IsOpen("LastStage_LastLevel_FinishScreen"));
	}

	[Fact]
	public void HittingTheCharacterFailsTheLevelAndTheApplesFall()
	{
		Begin(false, false);
		Transform worn = Find("HeadApple").transform;
		// Taken before the shot, to show the worn apple drops once the bodies stop being
		// kinematic.
		float height = worn.position.y;
		Shoot(Character);
		Host.Run(0.5f);
		Assert.Equal(GameManager.eGameStatus.LEVEL_FAILED, Status);
		Assert.True(IsOpen("ClassicModeGameOverScreen"));
		Assert.True(Find("Apple1").renderer.enabled);
		Assert.False(Find("CharacterBody").rigidbody.isKinematic);
		Assert.False(worn.rigidbody.isKinematic);
		Assert.True(worn.position.y < height);
		Assert.NotNull(Find("BloodParticles(Clone)"));
	}

	[Fact]
	public void AnAppleHitInATimedChallengeLeavesTheResultToTheClock()
	{
		// Scene 2 rebuilt as a challenge scene holding only a figure with one apple, no ragdoll
		// bodies and a kinematic AppleClone.
		Host.RegisterScene(2, () =>
		{
			Scenes.Challenge();
			GameObject figure = Obj("Figure");
			RagDollAnimation ragdoll = Add<RagDollAnimation>(figure);
			ragdoll.bodies = new Rigidbody[0];
			ragdoll._apple = new[] { Body(figure, "Apple1", "Apple", new Vector3(0, 1.5f, 5), new Vector3(0.3f, 0.3f, 0.3f)) };
			ragdoll._appleClone = Body(Host.Prefab("AppleClone"), null, null, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f)).transform;
		});
		// Challenge 5 runs on the clock: the hit apple is hidden but play stays RUNNING and the
		// next arrow comes.
		PlayerPrefs.SetInt("CurrentChallenge", 5);
		StartGame(2);
		Shoot(Six);
		Host.Run(2.5f);
		Assert.False(Find("Apple1").renderer.enabled);
		Assert.Equal(GameManager.eGameStatus.RUNNING, Status);
		Assert.NotNull(ArrowOnBow());
	}
}
