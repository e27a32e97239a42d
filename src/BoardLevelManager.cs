/*
 * Chooses and spawns the board prefab for each difficulty tier, and runs the level-up transition.
 * BoardInit spawns a board when EventManager raises _checkBoardLevel. changeBoardLevel receives
 * scores and, once enough points are gained, advances the tier and starts two chained coroutines
 * that fade the splash in, swap the board, and fade the splash out. Speeds are stored here before
 * each new board is spawned because BoardControll copies them in its Start.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// One difficulty tier holds the candidate board prefabs, the score threshold checkBoardLevel uses,
/// and the speeds given to its boards.
/// </summary>
[System.Serializable]
public class level {

	public string _name;
	public GameObject[] _board;
	public int _changeLevelBasedOnScore;
	public float _movingSpeed;
	public float _scallingSpeed;

}
public class BoardLevelManager : MonoBehaviour {
	
	public level[] _boardLevel;
	
	public GameObject currentBoard;
	public float _movingSpeed;
	public float _scallingSpeed;
	int currentScore;
	/// <summary>
	/// This is the index of the current tier in _boardLevel; only changeBoardLevel raises it, and
	/// never past the last index.
	/// </summary>
	int level=0;
	
	public GUITexture _splashImage;
	public GUIText _LevelUp;
	
	int storeScore;
	int targetScore;
	public int _changeLevelScoreLimit;
	
	public GameObject _gameManager;
	
	ScoreHandler mScoreHandler;
	
	float specialeffectDelay;
	
	public bool _changeLevel;
	public enum eLEVELSTATUS{
		ReachedNextLevel,
		MoveNextLevel
	};
	
	public eLEVELSTATUS _currentLevelStatus;

	public GameObject _effect;
	public GameObject _specialEffectsManager;
	SpecialEffectsManager mSpecialEffectsManager;
	public float _specialEffectDelay;
	public GameObject _newHighScoreManager;
	ScreenManager mSscreenmanager;
	bool mBruntimeAchiveHighScoreCheck;
	public bool _classicMode;
	void Start ()
	{
		EventManager.instance._checkBoardLevel += BoardInit;
		
		mScoreHandler = _gameManager.GetComponent<ScoreHandler> ();
		mSpecialEffectsManager = _specialEffectsManager.GetComponent<SpecialEffectsManager> ();
		mSscreenmanager = _newHighScoreManager.GetComponent<ScreenManager>();
		
	}
	/// <summary>
	/// Tiers are scanned in array order, the first one whose threshold is below _score is used, and
	/// setting i to Length ends the loop. With thresholds 0, 50 and 100 and a score of 70, tier 0
	/// matches first. With no current board, nothing happens.
	/// </summary>
	public void checkBoardLevel (int _score)
	{
		for (int i = 0; i < _boardLevel.Length; i++) {
					
			if (_score > _boardLevel [i]._changeLevelBasedOnScore && currentBoard != null) {
			
				currentBoard.GetComponent<BoardControll>().DeleteReff();
				Destroy (currentBoard);
				int _currnet = UnityEngine.Random.Range (0, _boardLevel [i]._board.Length);
				_movingSpeed = _boardLevel [i]._movingSpeed;
				_scallingSpeed = _boardLevel [i]._scallingSpeed;
				
				currentBoard = Instantiate (_boardLevel [i]._board [_currnet], _boardLevel [i]._board [_currnet].transform.position, _boardLevel [i]._board [_currnet].transform.rotation) as GameObject;
				i = _boardLevel.Length;
				print ("currnet" + _currnet); 
			} 
		}
	}
	
	public void changeBoardLevel (int score)
	{
		
		// This is the number of points gained since the last level-up. Example: limit 20 and
		// stored 0; a score of 21 advances the tier and stores 21, so the next advance needs more
		// than 41.
		targetScore = score - storeScore;
	
		if (level < _boardLevel.Length-1 && targetScore > _changeLevelScoreLimit) {
				
			storeScore = score;
			level = level + 1;
			_currentLevelStatus = eLEVELSTATUS.MoveNextLevel;	
			
			int _currnet = UnityEngine.Random.Range (0, _boardLevel [level]._board.Length);
			_movingSpeed = _boardLevel [level]._movingSpeed;
			_scallingSpeed = _boardLevel [level]._scallingSpeed;
		
			// The board swap happens later, in waitForzeroalpha, and the new board picks up the
			// speeds set just above.
			StartCoroutine (waitForfullalpha ());
			
	
		} else if ( !mBruntimeAchiveHighScoreCheck && score > PlayerPrefs.GetInt ("SideViewBest") && PlayerPrefs.GetInt ("SecondTime") == 1 && _classicMode) {
			// This is reached only when no level-up happens. The flag shows the new-best screen at
			// most once, and only in classic mode with SecondTime set to 1.
			Debug.Log ("Acheive BestScore");
			mSscreenmanager.LoadScreen ("NewhighScore");
			mBruntimeAchiveHighScoreCheck=true;
		} 
	}
	
	public void BoardInit (int _currentlevel)
	{
		// The tier index must be within _boardLevel. The board is spawned at the prefab's own
		// position and rotation.
		int _currnet = UnityEngine.Random.Range (0, _boardLevel [_currentlevel]._board.Length);
		_movingSpeed = _boardLevel [_currentlevel]._movingSpeed;
		_scallingSpeed = _boardLevel [_currentlevel]._scallingSpeed;
		
		currentBoard = Instantiate (_boardLevel [_currentlevel]._board [_currnet], _boardLevel [_currentlevel]._board [_currnet].transform.position, _boardLevel [_currentlevel]._board [_currnet].transform.rotation) as GameObject;
		
	}
	
	IEnumerator waitForfullalpha()
	{
		
		// The extra delay applies only while the special-effect flag is on. If the level has
		// failed, the fades and the board swap are both skipped.
		if(mSpecialEffectsManager._specialEffect){
			specialeffectDelay=_specialEffectDelay;
		}else{
			specialeffectDelay =0.0f;
		}
		yield return new WaitForSeconds (0.0001f+specialeffectDelay);
	
			if (GameManager.instance._gameCurrentStatus != GameManager.eGameStatus.LEVEL_FAILED) {
		
			Animations.Fade(_splashImage.transform.gameObject,_splashImage.guiTexture.color.a,0.5f,0.5f,0.0f,_EaseType.linear,0,false,false,null,null,null);
				if (_LevelUp != null) {
					Animations.Fade(_LevelUp.transform.gameObject,_LevelUp.guiText.color.a,1f,0.5f,0.0f,_EaseType.linear,0,false,false,null,null,null);
				}
		
			StartCoroutine (waitForzeroalpha ());
		}
	}
	
	IEnumerator waitForzeroalpha ()
	{
	
			// The flag is cleared first, so later level-ups use only the minimal delay unless
			// something sets it again. After 0.7 s a random board of the new tier replaces the old
			// one, the fades return toward zero, and the status becomes ReachedNextLevel.
			mSpecialEffectsManager._specialEffect=false;
		yield return new WaitForSeconds (0.7f);
		// Without a current board, the status stays MoveNextLevel.
		if (currentBoard != null) {
			currentBoard.GetComponent<BoardControll>().DeleteReff();
			if(FireManager.instances!=null){
				FireManager.instances.Unparrent();
			}
			Destroy (currentBoard); 
			int _currnet = UnityEngine.Random.Range (0, _boardLevel [level]._board.Length);
		
			currentBoard = Instantiate (_boardLevel [level]._board [_currnet], _boardLevel [level]._board [_currnet].transform.position, _boardLevel [level]._board [_currnet].transform.rotation) as GameObject;
	
			Animations.Fade(_splashImage.transform.gameObject,_splashImage.guiTexture.color.a,0,0.5f,0.0f,_EaseType.linear,0,false,false,null,null,null);
				if (_LevelUp != null) {
					Animations.Fade(_LevelUp.transform.gameObject,_LevelUp.guiText.color.a,0f,0.5f,0.0f,_EaseType.linear,0,false,false,null,null,null);
				}
			
			_currentLevelStatus = eLEVELSTATUS.ReachedNextLevel;	
			
		}
	}
	
	
}
