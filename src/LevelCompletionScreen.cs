/*
 * Shows the level-complete screen. Start finds the level loader, score manager and loading image,
 * fills the score labels, and records the load time. Update uses that time to play the win sound
 * once after `mPlayWithDelay` seconds. NextLevel advances inside the same scene and sets the game
 * running. Restart, ResetGame and Menu reset indices and load a scene.
 */
using UnityEngine;

public class LevelCompletionScreen : GUIItemsManager
{
	#region Variables
	
	#region Editor Exposed
	public GUIText _scoreText;
	
	public GUIText _bestScoreText;
	#endregion
	
	private ScoreManager _scoreManager;
	public AudioClip _winSoundClip;
	/// <summary>
	/// Time.time at Start. With the 1-second delay, a screen opened at 20.0 s plays its sound on
	/// the first frame at or after 21.0 s.
	/// </summary>
	private float mLoadTime;
	private float mPlayWithDelay = 1f;
	private bool mIsPlayed=false;
	private GUITexture _loadingScreen;
	public AudioClip _buttonPressClip;
	private ChallengesLoader _challengeLoader;
	
	#endregion Variables

	#region Events
	void Start()
	{
		Init();
		_challengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		_scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		int score = _scoreManager.GetGameScore();
		int bestScore = _scoreManager.GetBestScore();
		_scoreText.text = score.ToString();
		_bestScoreText.text = bestScore.ToString();
		mLoadTime = Time.time;
		_loadingScreen = GameObject.Find ("Image_Loading").guiTexture;
		
	}
	
	void Update()
	{
		if(!mIsPlayed && (Time.time - mLoadTime) >= mPlayWithDelay)
		{
			AudioSource.PlayClipAtPoint(_winSoundClip,Vector3.zero);
			mIsPlayed = true;
		}
	}

	#region Required API Implementations
	public override void OnSelectedEvent(GUIItem item)
	{
		// This handler has no Settled check, so selections act even while the screen is animating.
		if(item.name == "NextLevel")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			_screenManager.LoadScreen("PauseButton");
			// NextLevel reloads nothing: the loader moves to the next level and a new arrow is
			// created in the running scene.
			_challengeLoader.JumpOnNextLevel();
			EventManager.instance.OnArrowCreation();
			GameManager.instance.SetGameStatus(GameManager.eGameStatus.RUNNING);
		}
		else if(item.name == "Restart")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			_challengeLoader.ResetLevelIndex();
			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(item.name == "ResetGame")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			_challengeLoader.ResetStageIndex();
			_challengeLoader.ResetLevelIndex();
			_scoreManager.ResteScore();
			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(item.name == "Menu")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			_challengeLoader.ResetLevelIndex();
			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled = true;
			Application.LoadLevel(0);
		}
	}
	#endregion Required API Implementations
	#endregion Events
}
