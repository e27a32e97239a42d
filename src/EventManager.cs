/*
 * Serves as a shared hub of public delegate fields that other components fill in and call for
 * effects, scoring, board levels, powerups, pausing and arrow creation, and exposes itself through
 * a static instance. Awake links the arrow generation manager to OnArrowCreation, and a challenge
 * manager reference must be supplied before arrows hit.
 */
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public delegate void ShowEffects(string i);
    public ShowEffects _showEffects;

    public delegate void checkBoardLevel(int _currentScore);
    public checkBoardLevel _checkBoardLevel;

    public delegate int SelectedLevel();
    public SelectedLevel _selectedLevel;

    public delegate void BoardMager();
    public BoardMager _boardmanager;

    public delegate void ScoreManagerHandler(Vector3 _arrowPostion);
    public ScoreManagerHandler _arrowPosAfterHit;

    public delegate void StartBoardMoment();
    public StartBoardMoment StartMoment;

    public delegate void CreateArrow();
    public CreateArrow OnArrowCreation;

    public delegate void GameEvent();
    public GameEvent OnGamePause, OnGameResume;

    public delegate void LoadPowerup();
    public LoadPowerup _loadPower;

    public delegate void UnloadPowerUp();
    public UnloadPowerUp _unloadPower;

    public ArrowGenerationManager _arrowGenerationManager;
    private ChallengeManager mChallengeManager;

    public ChallengesLoader _challengeLoader;

    public static EventManager instance;

    void Awake()
    {
        // The instance is set here and again in the constructor, so whichever runs last leaves
        // this object as the static reference.
        instance = this;

        // Needs _arrowGenerationManager assigned before Awake; after this, each invocation of
        // OnArrowCreation reaches that manager.
        OnArrowCreation += _arrowGenerationManager.OnArrowCreation;

        _challengeLoader.SetCameraAndCharachter();
    }

    public EventManager()
    {
        instance = this;

        OnGamePause = null;
        OnGameResume = null;
    }

    public void OnArrowHit(RaycastHit hit, Transform mArrowTransform)
    {
        // Throws if SetChallengeManagerReference has not been called yet, because
        // mChallengeManager starts null.
        mChallengeManager.OnArrowHitSetGameStats(hit);

        // A new arrow is requested only while the level is neither complete nor failed and the
        // stage is not finished, so the last hit of a level spawns no further arrow.
        if (!GameManager.instance.IsLevelComplete() && !GameManager.instance.IsLevelFailed() && !GameManager.instance.IsStageFinished())
        {
            OnArrowCreation();
            Debug.Log("Call For Arrow Creation");
        }
    }

    public int _currentScore;
    public int _multiplier;
    public GameObject _firstBoard;
    public delegate void CheckTimeLimit();
    public CheckTimeLimit _timelimit;
    public Vector3 _tragetHitPoint;

    public void SetChallengeManagerReference(ChallengeManager mChallengeReference)
    {
        mChallengeManager = mChallengeReference;
    }

    public void InitGame()
    {
        // The stage is loaded first, then the board level is checked with a score of 0, then the
        // first arrow is created; invoking either delegate with no subscriber throws.
        _challengeLoader.LoadStage_Level();
        _checkBoardLevel(0);
        OnArrowCreation();
    }

}
