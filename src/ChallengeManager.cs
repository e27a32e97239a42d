/*
 * Applies one level's rules to arrow hits. It sorts each hit by collider tag into target,
 * character, environment or board, counts arrows used and targets cleared, and sets GameManager's
 * status to finished, failed, game over, or challenge complete or not complete. Start finds shared
 * objects by name and spawns the challenge text display. In challenge mode, Start also loads the
 * challenge and, if there is a time limit, starts TimeCounter and registers CheckTimeLimit. After
 * a hit that neither ends nor fails the level, it asks EventManager for the next arrow, with a
 * delay after board hits. EventManager.instance and GameManager.instance must exist before Start
 * runs.
 */
using UnityEngine;
using System.Collections;

public class ChallengeManager : MonoBehaviour
{

	public int _scoreMultiPlier = 1;

	public int _targetToClear;
	int mintClearedTargets;
	/// <summary>
	/// A value of -1 means there is no arrow limit. Start sets it for timed challenges.
	/// </summary>
	public int _weoponLimit;
	int mintUsedWeopon;
	public bool _isConsecutiveBased;
	public int _requiredConsecutiveShots;
	public string[] _targetTagsToCheck;
	public string[] _charachetrTagsToCheck;
	public string[] _enviromentTagsToCheck;
	public string[] _boardTagsToCheck;
	SpecialEffectsManager _specialEffectsManager;
	/// <summary>
	/// Consecutive target hits. OnEnviromentHit resets this count to 0.
	/// </summary>
	int mintConsecutiveShotsMade;
	public GameObject[] _apples;

	public bool _isLastLevel;

	GUIText _arrowsLeftText;

	public string _challengeText = "Hit 4 Apples.You Have 10 Arrows";

	ScoreManager mScoreManager;
	public GameObject _challengeDisplay;
	ChallengeDisplay mChallengeDisplayManager;

	public bool _isLastStageLevel;
	GameObject mGameManager;
	ScoreHandler mScoreHandler;
	/// <summary>
	/// Wait before the next arrow after a board hit. It is also the wait before an untimed
	/// challenge is judged.
	/// </summary>
	public float _arrow_generation_Delay;

	GameObject mLevelManager;
	BoardLevelManager mBoardLevelManager;

	public float _delayLevelLoad = 0f;

	CheckChallengeStatus mCheckChallengeStatus;
	public int _morethanOneShotnumber;
	public int _timeLimit;
	public bool _timeMode;

	TimeCounter mTimeCounter;

	public int _rewardsValue;
 
	void Start ()
	{
		EventManager.instance.SetChallengeManagerReference (this);
		mGameManager = GameObject.Find ("GameManager");
		mScoreHandler = mGameManager.GetComponent<ScoreHandler> ();
   
		_specialEffectsManager = GameObject.Find ("/GameManager/SpecialEffectsManager").GetComponent<SpecialEffectsManager> ();
 
		mScoreManager = GameObject.Find ("GameManager").GetComponent<ScoreManager> ();

		_arrowsLeftText = GameObject.Find ("/GameManager/StatsManager/ArrowsLeft_Value").GetComponent<GUIText> ();        

		// The display is spawned at the prefab's own position, and it destroys itself after
		// fading.
		GameObject mDisplay = (GameObject)Instantiate (_challengeDisplay,_challengeDisplay.transform.position, Quaternion.identity);
		mChallengeDisplayManager = mDisplay.GetComponent<ChallengeDisplay> ();
		mChallengeDisplayManager.SetText (_challengeText);

		mLevelManager = GameObject.Find ("BoardLevelManager");
		// The board level manager is optional. Later code checks mBoardLevelManager for null
		// before using it.
		if (mLevelManager != null) {  
			mBoardLevelManager = mLevelManager.GetComponent<BoardLevelManager> ();
		}

		if (GameManager.instance._currentGameMode == GameManager.eGameMode.ChallengeMode) {
			CurrentChallengeLoader mchallengeLoader = gameObject.GetComponent<CurrentChallengeLoader> ();
			mchallengeLoader.LoadCurrentChallenge ();

			mCheckChallengeStatus = gameObject.GetComponent<CheckChallengeStatus> ();
			// Challenge  TimeCounter Start
			if (_timeLimit > 0) {
				mTimeCounter = mGameManager.GetComponent<TimeCounter> ();
				mTimeCounter.TimeStart (_timeLimit);

				EventManager.instance._timelimit += CheckTimeLimit; //register
				// This is set after the timer starts. With -1, OnTargetHit's limit test always
				// passes, and used counts never equal the limit, so the result comes from
				// CheckTimeLimit.
				_weoponLimit = -1;
			}
		}

		// The arrows-left text is filled only while its object is active.
		if (_arrowsLeftText.gameObject.active) {
			_arrowsLeftText.text = (_weoponLimit - mintUsedWeopon).ToString ();
		}
	}
	RaycastHit mHit;
	/// <summary>
	/// Tag lists are checked in a fixed order: target, character, environment, then board. The
	/// first match wins, and a tag found in none of the lists is ignored. A target hit increments
	/// the counter directly, not through AddUsedWeopons, so it does not change the arrows-left text
	/// or _totalUseArrow.
	/// </summary>
	public void OnArrowHitSetGameStats (RaycastHit mHitReference)
	{	mHit = mHitReference;
		// Character, environment and board hits count their arrow in their own handlers.
		if (IsHitOnTarget (mHit.collider.tag)) {
			mintUsedWeopon++;
			OnTargetHit ();
		} else if (IsHitOnCharachter (mHit.collider.tag)) {
			OnCharachterHit ();
		} else if (IsHitOnEnviroment (mHit.collider.tag)) {
			OnEnviromentHit ();
		} else if (IsHitOnBoard (mHit.collider.tag)) {
			OnBoardHit (mHit.collider.tag);

		}
	}

	/// <summary>
	/// This is a linear search by exact tag match. An empty array returns false.
	/// </summary>
	bool IsHitOnBoard (string mHitObjectName)
	{
		print ("call");
		bool isFound = false;
		for (int i = 0; i < _boardTagsToCheck.Length; i++) {
			if (mHitObjectName == _boardTagsToCheck [i]) {
				isFound = true;
				break;
			}
		}
		return isFound;
	}

	bool IsHitOnTarget (string mHitObjectName)
	{
		bool isFound = false;
		for (int i = 0; i < _targetTagsToCheck.Length; i++) {
			if (mHitObjectName == _targetTagsToCheck [i]) {
				isFound = true;
				break;
			}
		}
		return isFound;
	}

	bool IsHitOnCharachter (string mHitObjectName)
	{
		bool isFound = false;
		for (int i = 0; i < _charachetrTagsToCheck.Length; i++) {
			if (mHitObjectName == _charachetrTagsToCheck [i]) {
				isFound = true;
				break;
			}
		}
		return isFound;
	}

	bool IsHitOnEnviroment (string mHitObjectName)
	{
		bool isFound = false;
		for (int i = 0; i < _enviromentTagsToCheck.Length; i++) {
			if (mHitObjectName == _enviromentTagsToCheck [i]) {
				isFound = true;
				break;
			}
		}
		return isFound;
	}

	/// <summary>
	/// A target hit past the arrow limit always fails; a timed challenge (limit -1) has none.
	/// Otherwise, if this is not the last level the result is LEVEL_FINISHED; on the last level it
	/// is LAST_STAGE_LASTLEVEL_FINISH on the last stage and STAGE_FINISHED otherwise.
	/// </summary>
	public void OnTargetHit ()
	{
		mintClearedTargets++;

		// For example, with a limit of 10, an 11th arrow that hits a target goes to the final else
		// and fails the level.
		if (_weoponLimit < 0 || mintUsedWeopon <= _weoponLimit) {

			// In consecutive mode, reaching the target count succeeds only if the streak equals
			// the required count. For example, with 4 targets and 4 required, a miss in between
			// leaves a streak of 3, and the level fails.
			if (_isConsecutiveBased) {
				mintConsecutiveShotsMade++;
				if (mintClearedTargets == _targetToClear) {
					if (mintConsecutiveShotsMade == _requiredConsecutiveShots) {
						if (!_isLastLevel) {
							GameManager.instance.SetGameStatus (GameManager.eGameStatus.LEVEL_FINISHED);
						} else {
							if (_isLastStageLevel) {
								GameManager.instance.SetGameStatus (GameManager.eGameStatus.LAST_STAGE_LASTLEVEL_FINISH);
							} else {
								GameManager.instance.SetGameStatus (GameManager.eGameStatus.STAGE_FINISHED);

							}
						}
					} else {
						GameManager.instance.SetGameStatus (GameManager.eGameStatus.LEVEL_FAILED);
					}
				}
			} else {
				// With a limit of -1, mintUsedWeopon <= -1 is false, and the failure check below
				// also fails to match. A timed challenge therefore never ends here.
				if (mintClearedTargets == _targetToClear && mintUsedWeopon <= _weoponLimit) {
					if (!_isLastLevel) {
						GameManager.instance.SetGameStatus (GameManager.eGameStatus.LEVEL_FINISHED);
					} else {
						if (_isLastStageLevel) {
							GameManager.instance.SetGameStatus (GameManager.eGameStatus.LAST_STAGE_LASTLEVEL_FINISH);
						} else {
							GameManager.instance.SetGameStatus (GameManager.eGameStatus.STAGE_FINISHED);
						}
					}
				} else {
					// Fails only when the target hit falls on exactly the last arrow. For example,
					// with a limit of 10 and 4 targets, a 10th arrow that clears the third target
					// fails the level.
					if (mintUsedWeopon == _weoponLimit) {
						GameManager.instance.SetGameStatus (GameManager.eGameStatus.LEVEL_FAILED);
					}
				}
			}
		} else {
			GameManager.instance.SetGameStatus (GameManager.eGameStatus.LEVEL_FAILED);
		}

		// The multiplier is clamped to at least 1. Score is added for every target hit, including
		// one that fails the level.
		if (_scoreMultiPlier < 1) {
			_scoreMultiPlier = 1;
		}

		mScoreManager.AddGameScore (_scoreMultiPlier);
    
	}

	/// <summary>
	/// Hitting a character fails the level at once. It also unfreezes every apple so that they fall
	/// under physics.
	/// </summary>
	public void OnCharachterHit ()
	{
		AddUsedWeopons ();
		GameManager.instance.SetGameStatus (GameManager.eGameStatus.LEVEL_FAILED);
		foreach (GameObject apple in _apples) {
			apple.rigidbody.isKinematic = false;
			apple.rigidbody.constraints = RigidbodyConstraints.None;
		}
	}

	public void OnEnviromentHit ()
	{
		AddUsedWeopons ();

		// On the last arrow, classic mode ends the game, and challenge mode without a time limit
		// decides complete or not complete.
		if (mintUsedWeopon == _weoponLimit) {
			if (GameManager.instance._currentGameMode == GameManager.eGameMode.ClassicMode) {
				GameManager.instance.SetGameStatus (GameManager.eGameStatus.GameOver);
			} else {
				if (GameManager.instance._currentGameMode == GameManager.eGameMode.ChallengeMode && _timeLimit <= 0) {

					// mCheckChallengeStatus is assigned only in challenge mode, which is the only
					// mode that reaches this line.
					bool challengeComplete = mCheckChallengeStatus.CheckChallengeComplete (PlayerPrefs.GetInt ("CurrentChallenge"));
					
					if (challengeComplete) {
						GameManager.instance.SetGameStatus (GameManager.eGameStatus.ChallengeComplete);
					} else {
						GameManager.instance.SetGameStatus (GameManager.eGameStatus.ChallengeNotComplete);
					}
				}
			}
		}
		// A new arrow is requested only while arrows remain and the level is neither complete,
		// failed nor stage-finished.
		if (mintUsedWeopon != _weoponLimit && !GameManager.instance.IsLevelComplete () && !GameManager.instance.IsLevelFailed () && !GameManager.instance.IsStageFinished ()) {
			EventManager.instance.OnArrowCreation ();
			Debug.Log ("Call For Arrow Creation");
		}

		// A miss breaks the streak counted for consecutive-based levels.
		mintConsecutiveShotsMade = 0;
    
	}

	public void AddUsedWeopons ()
	{
		mintUsedWeopon++;
		// For example, a limit of 10 with 3 arrows used shows "7".
		_arrowsLeftText.text = (_weoponLimit - mintUsedWeopon).ToString ();
		mScoreManager._totalUseArrow = mScoreManager._totalUseArrow + 1;
	}
  
	public void OnBoardHit (string CurrentHitTag)
	{
		// A bull's-eye hit does not consume the arrow: AddWeopons only refreshes the text and adds
		// to _totalUseArrow.
		if (mScoreHandler != null && !mScoreHandler._bullHitEyeCheck) {
			AddUsedWeopons ();
		}
		if (mScoreHandler != null && mScoreHandler._bullHitEyeCheck) {
			AddWeopons ();
			Debug.Log ("AddArreow");
		}
		// As with environment hits, the last arrow ends classic mode or triggers judging of an
		// untimed challenge.
		if (mintUsedWeopon == _weoponLimit) {
			if (GameManager.instance._currentGameMode == GameManager.eGameMode.ClassicMode) {
				GameManager.instance._gameFinish = true;
				GameManager.instance.SetGameStatus (GameManager.eGameStatus.GameOver);
			} else {
				if (GameManager.instance._currentGameMode == GameManager.eGameMode.ChallengeMode && _timeLimit <= 0) {
					// Judged once the score popup has recorded this arrow's ring.
					StartCoroutine (ShowResult ());
				}
			}
		}

		Debug.Log ("WeaponLimit == " + _weoponLimit);
		// The next arrow is delayed here, unlike for environment hits, which request it
		// immediately.
		if (mintUsedWeopon != _weoponLimit && !GameManager.instance.IsLevelComplete () && !GameManager.instance.IsLevelFailed () && !GameManager.instance.IsStageFinished ()) {
			StartCoroutine (ArrowgenerationDelay (_arrow_generation_Delay));
			Debug.Log ("Call For Arrow Creation");
		}
	}

	/// <summary>
	/// The used count is left unchanged, so the arrow just shot is not charged.
	/// </summary>
	void AddWeopons ()
	{
		_arrowsLeftText.text = (_weoponLimit - mintUsedWeopon).ToString ();
		mScoreManager._totalUseArrow = mScoreManager._totalUseArrow + 1;
		Debug.Log ("AddWeapons");
	}

	/// <summary>
	/// A total score above 20 adds half a second and resets the total to 0. For example, a delay of
	/// 1 with a score of 25 waits 1.5 seconds.
	/// </summary>
	IEnumerator ArrowgenerationDelay (float delay)
	{
		Debug.Log ("ArrowGen");
		if (GameManager.instance._totalScore > 20) {
			delay += .5f;
			GameManager.instance._totalScore = 0;
		}

		yield return new WaitForSeconds (delay);

		// If the board manager has signalled MoveNextLevel, the arrow is created only after a
		// second wait in ArrowgenerationChangeLevel.
		if (mBoardLevelManager != null && mBoardLevelManager._currentLevelStatus == BoardLevelManager.eLEVELSTATUS.MoveNextLevel) {
			delay += _delayLevelLoad;
			StartCoroutine (ArrowgenerationChangeLevel (_arrow_generation_Delay));
		} else {
			if (mBoardLevelManager != null) {
				mBoardLevelManager._currentLevelStatus = BoardLevelManager.eLEVELSTATUS.ReachedNextLevel;
			}
			// The special-effect flag is cleared before the new arrow appears.
			_specialEffectsManager._specialEffect = false;
			EventManager.instance.OnArrowCreation ();
			
			Debug.Log ("AddArreowCreate");
		}
	}

	/// <summary>
	/// This is started only when mBoardLevelManager is non-null, so the assignment below has a
	/// target.
	/// </summary>
	IEnumerator ArrowgenerationChangeLevel (float delay)
	{
		Debug.Log ("ChangeLevel1");
		yield return new WaitForSeconds (delay);
		mBoardLevelManager._currentLevelStatus = BoardLevelManager.eLEVELSTATUS.ReachedNextLevel;
		EventManager.instance.OnArrowCreation ();
    
	}

	/// <summary>
	/// Registered in Start on EventManager's _timelimit for timed challenges, and run by ShowResult
	/// after the last arrow of an untimed one; decides complete or not complete.
	/// </summary>
	public void CheckTimeLimit ()
	{
		bool challengeComplete = mCheckChallengeStatus.CheckChallengeComplete (PlayerPrefs.GetInt ("CurrentChallenge"));
		if (challengeComplete) {
			GameManager.instance.SetGameStatus (GameManager.eGameStatus.ChallengeComplete);
			Debug.Log ("com");
		} else {
			GameManager.instance.SetGameStatus (GameManager.eGameStatus.ChallengeNotComplete);
			Debug.Log ("Notcom");
		}	
	}

	/// <summary>
	/// This waits the arrow-generation delay and then judges the challenge through the same path as
	/// the timer.
	/// </summary>
	IEnumerator ShowResult ()
	{
		yield return new WaitForSeconds (_arrow_generation_Delay);
		CheckTimeLimit ();
	}
}
