// Scene 2, challenge mode: scene 1's objects plus the 15 challenges, the timer and their screens.
using UnityEngine;
using static Build;
using Kind = Challenge.eChallengeBased;
using Score = Challenge.eScoreBase;

public static partial class Scenes
{
	/// <summary>
	/// Scene 2 runs the same builder as scene 1 with the challenge flag set, so the two scenes
	/// differ only where Game and its helpers test that flag.
	/// </summary>
	public static void Challenge() { Game(true); }

	/// <summary>
	/// The challenges as the designer set them, a new copy each call (CheckChallengeStatus writes
	/// into the consecutive ones); the load page's texts say the same.
	/// </summary>
	public static Challenge[] ChallengeList()
	{
		// The fifteen entries match Challenges and the two fifteen-entry reward arrays. Entries
		// that take their bounds from between, run or ring and shots pass 0 as the score limit,
		// and the timed ones pass 0 arrows.
		Challenge[] list = {
		Rule("Score more than 15 with 2 arrows", Kind.Arrow_andScoreBased, Score.Maximum, 2, 15),
		Rule("Score exactly 16 with 2 arrows", Kind.Arrow_andScoreBased, Score.Equal, 2, 16),
		Rule("Score between 10 and 15 with 2 arrows", Kind.Arrow_andScoreBased, Score.BetweenTwoValue, 2, 0, between: new[] { 10, 15 }),
		Rule("Score less than 10 with 2 arrows", Kind.Arrow_andScoreBased, Score.Minimum, 2, 10),
		Rule("Score more than 15 in 20 seconds", Kind.Time_andScoreBased, Score.Maximum, 0, 15, time: 20),
		Rule("Hit the 10 ring twice in a row with 4 arrows", Kind.Arrow_and_ConsectiveShot, Score.Maximum, 4, 0, run: new[] { 10, 10 }),
		Rule("Hit the 10 ring twice with 3 arrows", Kind.Arrow_and_MoreThanOneShot, Score.Maximum, 3, 0, ring: 10, shots: 2),
		Rule("Score more than 25 with 3 arrows", Kind.Arrow_andScoreBased, Score.Maximum, 3, 25),
		Rule("Score exactly 20 with 3 arrows", Kind.Arrow_andScoreBased, Score.Equal, 3, 20),
		Rule("Score between 20 and 25 with 3 arrows", Kind.Arrow_andScoreBased, Score.BetweenTwoValue, 3, 0, between: new[] { 20, 25 }),
		Rule("Score more than 30 in 30 seconds", Kind.Time_andScoreBased, Score.Maximum, 0, 30, time: 30),
		Rule("Hit the 9 ring three times with 5 arrows", Kind.Arrow_and_MoreThanOneShot, Score.Maximum, 5, 0, ring: 9, shots: 3),
		Rule("Hit the 10 ring three times in a row with 6 arrows", Kind.Arrow_and_ConsectiveShot, Score.Maximum, 6, 0, run: new[] { 10, 10, 10 }),
		Rule("Score less than 5 with 3 arrows", Kind.Arrow_andScoreBased, Score.Minimum, 3, 5),
		Rule("Score more than 40 with 4 arrows", Kind.Arrow_andScoreBased, Score.Maximum, 4, 40),
		};
		// Rewards are attached by position in the list. For example, the third entry (between 10
		// and 15) gets FirstRewards[2] = 200 and SecondRewards[2] = 100. A sixteenth entry would
		// index past both arrays and throw.
		for (int n = 0; n < list.Length; n++)
		{
			list[n]._firstrewardValue = FirstRewards[n];
			list[n]._secondrewardValue = SecondRewards[n];
		}
		return list;
	}

	/// <summary>
	/// Optional parameters default to 0 or null, so each call names only what its kind uses. For
	/// example, "twice with 3 arrows" sets ring 10 into _morethanOneShotnumber and shots 2 into
	/// _morethanOneShotLimit.
	/// </summary>
	static Challenge Rule(string name, Kind kind, Score score, int arrows, int limit, int time = 0, int[] between = null, int[] run = null, int ring = 0, int shots = 0)
	{
		return new Challenge {
			_name = name, _currentChallengeBased = kind, _currentScoreBased = score, _arrowLimit = arrows, _ScoreLimit = limit,
			_timeLimit = time, _betweenTwoValue = between, _consectiveShotnumber = run, _morethanOneShotnumber = ring,
			_morethanOneShotLimit = shots,
		};
	}

	/// <summary>
	/// Called only in challenge mode. The timer was added to the game manager in both modes, but
	/// its labels are made and wired only here.
	/// </summary>
	static void ChallengeRules(GameObject levelManager, TimeCounter timer, GUIText arrowsLeft)
	{
		// This is its own ChallengeList call, separate from the one the load page takes its names
		// from, so writes into this copy do not reach the page's list.
		Add<CurrentChallengeLoader>(levelManager)._Challenge = ChallengeList();
		Add<CheckChallengeStatus>(levelManager);

		GameObject time = Obj("TimeManager");
		timer._minute = Text(time, "Minute_Value", "", 420, 300);
		timer._second = Text(time, "Second_Value", "", 450, 300);
		timer._timeText = Text(time, "TimeText", "Time", 380, 300);
		timer._timebar = Text(time, "TimeBar", ":", 435, 300);
		timer._secondBackground = Image(time, "TimeBackground", 370, 290, 100, 25);
		// All five time parts start disabled.
		foreach (Behaviour b in new Behaviour[] { timer._minute, timer._second, timer._timeText, timer._timebar, timer._secondBackground }) b.enabled = false;
		// The arrows-left label is the one the stats HUD made, shared with the timer rather than
		// duplicated.
		timer._arrowValue = arrowsLeft;
		timer._arrowIcon = Image(time, "ArrowIcon", 410, 290, 20, 20);
	}

	/// <summary>
	/// Returns the load page, pause, win result and lose result, in that order; MainScreens appends
	/// the common screens after them.
	/// </summary>
	static GUIItemsManager[] ChallengeScreens(AudioClip click)
	{
		ChallengeLoadPageEvent page = Screen<ChallengeLoadPageEvent>("ChallengeLoadPage");
		GameObject p = page.gameObject;
		page._currentChallengeNo = Text(p, "ChallengeNumber", "", 240, 240);
		page._currentChallenge = Text(p, "ChallengeDescription", "", 240, 210);
		// Only the names are kept, in list order, so name n lines up with challenge n.
		page._Challenge = System.Array.ConvertAll(ChallengeList(), c => c._name);
		page.isSideViewGame = true;
		page._buttonPressClip = click;
		Button(p, "StartGameButton", 180, 120, 120, 40);

		ChallengePauseScreen pause = Screen<ChallengePauseScreen>("challengePause");
		string[] pauseButtons = { "Resume", "Restart", "Menu", "ResetGame" };
		for (int i = 0; i < pauseButtons.Length; i++) Button(pause.gameObject, pauseButtons[i], 180, 250 - 50 * i, 120, 40);
		pause.isSideViewGame = true;
		pause._buttonPressClip = click;

		challengeResultEvent done = Result("ChallengeModeComplete", click, true);
		Add<ChallengeComplete>(done.gameObject)._reviewCounter = 3;
		// Find needs the children that Result built with next set to true; the lose screen has no
		// NextButton, so this wiring only fits the win screen.
		CheckLockChallenge last = Add<CheckLockChallenge>(Find(done, "NextButton"));
		last.check = true;
		last._currentButton = last.GetComponent<GUIItemButton>();
		last._restartButton = Find(done, "Restart").transform;
		last._entryMenu = Add<MenuItemEntryAnim>(last._restartButton.gameObject);
		last._exitMenu = Add<MenuItemExitAnim>(last._restartButton.gameObject);
		// Both animations end at the restart button's position as read now, at build time.
		last._entryMenu._EndPos = last._exitMenu._EndPos = last._restartButton.position;
		return new GUIItemsManager[] { page, pause, done, Result("ChallengeModeNotComplete", click, false) };
	}

	/// <summary>A result screen; only a win offers the next challenge.</summary>
	static challengeResultEvent Result(string name, AudioClip click, bool next)
	{
		challengeResultEvent result = Screen<challengeResultEvent>(name);
		GameObject r = result.gameObject;
		result._scoreText = Text(r, "ResultScore", "", 240, 250);
		result._bestScoreText = Text(r, "ResultBest", "", 240, 230);
		result._reward = Text(r, "RewardValue", "", 240, 210);
		// The total is the shared Challenges constant, 15.
		result._totalChallenge = Challenges;
		result._coinsText = Coins(r);
		result._buttonPressClip = click;
		result._winSoundClip = Clip("Win");
		result._lostSoundClip = Clip("Lost");
		string[] buttons = { "Restart", "Menu", "Shop", "NextButton" };
		// When next is false the loop stops one short and drops NextButton. Buttons sit 110 units
		// apart from x 40: 40, 150, 260, 370.
		for (int i = 0; i < buttons.Length - (next ? 0 : 1); i++) Button(r, buttons[i], 40 + 110 * i, 60, 90, 40);
		Button(r, "CoinsButton", 400, 10, 60, 30);
		return result;
	}

	/// <summary>
	/// Looks the item up by name under the screen's transform, as made by Button with the screen as
	/// parent.
	/// </summary>
	static GameObject Find(Component screen, string item) { return screen.transform.Find(item).gameObject; }
}
