/*
 * Shows the end-of-stage screen: the current and best scores, a win sound, and four buttons to
 * move on, retry, reset or leave. Start caches ChallengesLoader and ScoreManager, writes both
 * scores and records the start time. Update then plays the win sound once, a second later, unless
 * the entry animation has already played it. Each button resets ChallengesLoader indices as its
 * choice needs before moving on.
 */
using UnityEngine;

public class StageFinishScreen : GUIItemsManager {
    public GUIText _scoreText;
    public GUIText _bestScoreText;
    
    private ScoreManager _scoreManager;
    private ChallengesLoader _challengeLoader;
    
    public AudioClip _winSoundClip;
    private float mLoadTime;
    /// <summary>
    /// Whichever of Update or OnEntryAnimationCompleted plays the sound sets this; once it is true,
    /// Update never plays the sound again.
    /// </summary>
    private bool mIsPlayed;
    
    private GUITexture _loadingScreen;
    private float mPlayWithDelay = 1f;
    // Use this for initialization
    void Start () {
        Init();
        // This path lookup needs LevelManager to be a direct child of the root object GameManager.
        _challengeLoader = GameObject.Find( "/GameManager/LevelManager" ).GetComponent<ChallengesLoader>();
        _scoreManager = GameObject.Find( "GameManager" ).GetComponent<ScoreManager>();
        int lScore = _scoreManager.GetGameScore();
        int lBestScore = _scoreManager.GetBestScore();
        
        _scoreText.text = lScore.ToString();
        _bestScoreText.text = lBestScore.ToString();
        
        mLoadTime = Time.time;
        _loadingScreen = GameObject.Find( "Image_Loading" ).guiTexture;
    }
	
	// Update is called once per frame
	void Update () {	 
        // Example: with mLoadTime 10.0 and the 1-second delay, the sound plays on the first frame
        // at or after time 11.0.
        if( mIsPlayed == false && Time.time - mLoadTime >= mPlayWithDelay ) {
            AudioSource.PlayClipAtPoint( _winSoundClip, Vector3.zero );
            mIsPlayed = true;
        }
    }

    /// <summary>
    /// There is no state check here, so a tap is handled whatever state the manager is in.
    /// </summary>
    public override void OnSelectedEvent( GUIItem item ) {
        if( item.name == "NextStage" )
        {
            _screenManager.LoadScreen( "TransparentScreen" );
            // The stage is advanced and the current level destroyed before the branch. In scene 1
            // the game switches to STAGE_TRANSITION in place; in any other scene the same scene
            // reloads behind the loading image.
            _challengeLoader.UpdateStage();
            _challengeLoader.DestroyCurrentLevel();
            if( Application.loadedLevel == 1 ) {
                GameManager.instance.SetGameStatus( GameManager.eGameStatus.STAGE_TRANSITION );
            }
            else {
                _screenManager.LoadScreen( "LoadingScreen" );
                _loadingScreen.enabled = true;
                Application.LoadLevel( Application.loadedLevel );
            }

        }
        else if( item.name == "Restart" ) {
            
            // Restart clears only the level index, so the stage stays the same; ResetGame below
            // also clears the stage index and the score.
            _challengeLoader.ResetLevelIndex();
            _screenManager.LoadScreen( "LoadingScreen" );
            _loadingScreen.enabled = true;
            Application.LoadLevel( Application.loadedLevel );
            
        }
        else if( item.name == "ResetGame" ) {
            _challengeLoader.ResetStageIndex();
            _challengeLoader.ResetLevelIndex();
            _scoreManager.ResteScore();
            _screenManager.LoadScreen( "LoadingScreen" );
            _loadingScreen.enabled = true;
            Application.LoadLevel( Application.loadedLevel );
        }
        else if (item.name == "Menu") {
             _challengeLoader.ResetLevelIndex();
             _loadingScreen.enabled = true;
             // Menu loads scene 0 and resets the level index, but keeps the stage index.
             Application.LoadLevel( 0 );
        }
    }

    public override void OnEntryAnimationCompleted() {       
        mIsPlayed = true;
        AudioSource.PlayClipAtPoint( _winSoundClip, Vector3.zero );
    }
}
