/*
 * Scores arrow hits on a ring target. Start subscribes ArrowAfterHit to EventManager's
 * _arrowPosAfterHit event. That handler measures the arrow's distance from the board centre, picks
 * a ring band from _radius and passes its index to AddScore. AddScore then updates ScoreManager,
 * the GameManager totals and the score screen for that ring. Both methods act only while
 * _currentTarget is Board. Ring 0 is the bull's eye and ring 11 is anything beyond the outermost
 * radius.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {

    /// <summary>
    /// Ring boundaries measured from _boarCenterPoint, innermost first; eleven entries are read,
    /// and the bands join without gaps only when the values ascend.
    /// </summary>
    public float[] _radius;
    /// <summary>
    /// Receives a copy of the first eleven radii in Start, so it needs at least eleven slots.
    /// </summary>
    public float[] _fixRadius;
    public Transform _boarCenterPoint;
    /// <summary>
    /// Passed to AddScore for bull's eye hits; every other band resets it to 1.
    /// </summary>
    private int multiplier;
    private ScoreManager mScoreManager;
    public Transform _showScoreManager;
    private ScreenManager mScreenManager; // Second Page Manager Script
    public Transform _bullEyeManager;
    private ScreenManager mScreenManagerBull;
    /// <summary>
    /// Per-ring score added to ScoreManager: rings 0 and 1 share entry 0, and ring k from 2 to 11
    /// uses entry k-1, so eleven entries are needed.
    /// </summary>
    public int[] _boardScoreCircleHitBase;
    private bool mbullEyeHitCheck;
    /// <summary>
    /// Run of consecutive ring-1 hits: ring 1 adds one, rings 2 to 11 clear it, and a bull's eye
    /// leaves it unchanged.
    /// </summary>
    private int mInCountHitTen;

    public enum Target { Board}

    public Target _currentTarget;
    /// <summary>
    /// True only when the last scored hit was a bull's eye; every other ring clears it.
    /// </summary>
    public bool _bullHitEyeCheck
    {
        get { return mbullEyeHitCheck; }
        set { mbullEyeHitCheck = value; }
    }
    /// <summary>
    /// Total bull's eye hits; only ring 0 increments it, and nothing here resets it.
    /// </summary>
    private int mBullEyehitCount;
    public int _bullEyehitCounter
    {
        get { return mBullEyehitCount; }
        set { mBullEyehitCount = value; }
    }
    void Start()
    {
        // EventManager.instance must exist before this Start runs; after that, each raise of
        // _arrowPosAfterHit calls ArrowAfterHit.
        EventManager.instance._arrowPosAfterHit  += ArrowAfterHit;
        mScoreManager = gameObject.GetComponent<ScoreManager>();
        mScreenManager = _showScoreManager.GetComponent<ScreenManager>();
        mScreenManagerBull = _bullEyeManager.GetComponent<ScreenManager>();
        multiplier = 1; // bull eye multiplier
        // Copies radii 0 to 10 into _fixRadius; if either array has fewer than eleven entries this
        // throws IndexOutOfRangeException.
        for (int x = 0; x < 11;x++ ){
            _fixRadius[x] = _radius[x];
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Ring i from 0 to 11 chooses the case. Any other value, or a target other than Board, changes
    /// nothing beyond clearing ScoreManager._hitbullEye, which happens on every call.
    /// </summary>
    public void AddScore(int i,int multiplier)
    {
        mScoreManager._hitbullEye = false;
        if(_currentTarget == Target.Board){
        switch (i)
        {
            // Bull's eye: adds table entry 0, adds 10 to both GameManager totals, counts the hit,
            // plays the effect, shows the score screen and raises _hitbullEye.
            // _MorethanOneShotnumberlimit rises when morethanOneShot is 11.
            case 0:
            _bullHitEyeCheck = true;
                mScoreManager._currentPlayerScore = _boardScoreCircleHitBase[0];
                mScoreManager._totalFinalScore += _boardScoreCircleHitBase[0];
                _bullEyehitCounter += 1;
                GameManager.instance._playerScore  += 10;
                EventManager.instance._showEffects("AweosomeEffect-1 1");
                mScreenManager.LoadScreen("SecondPageScorePage");
                mScoreManager._hitbullEye = true;
                if (mScoreManager.morethanOneShot == 11)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 10;
                Debug.Log("Bull Eye"); 
                break;
            // Ring 1 scores the same 10 points and table entry 0 as the bull's eye, but it clears
            // the bull flag and extends the run of ring-1 hits.
            case 1:
            _bullHitEyeCheck = false ;
                mScoreManager._currentPlayerScore = _boardScoreCircleHitBase[0];
                mScoreManager._totalFinalScore += _boardScoreCircleHitBase[0];
                mInCountHitTen += 1;
                GameManager.instance._playerScore += 10;
                if (mScoreManager.morethanOneShot == 10)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 10;
                mScreenManager.LoadScreen("SecondPageScorePage");
                Debug.Log("Ten"); 
                break;
            // Rings 2 to 10 follow one pattern: table entry i-1, 11-i points to both GameManager
            // totals, the ring-1 run cleared, the score screen shown, and
            // _MorethanOneShotnumberlimit raised when morethanOneShot equals 11-i. For ring 4 that
            // means entry 3, 7 points and a check against 7.
            case 2:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore =  _boardScoreCircleHitBase[1];
                mScoreManager._totalFinalScore +=  _boardScoreCircleHitBase[1];
                GameManager.instance._playerScore += 9;
                mInCountHitTen = 0;
                if (mScoreManager.morethanOneShot == 9)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 9;
                mScreenManager.LoadScreen("SecondPageScorePage");
                Debug.Log("Nine"); 
                break;
            case 3:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore = _boardScoreCircleHitBase[2];
                mScoreManager._totalFinalScore += _boardScoreCircleHitBase[2];
                GameManager.instance._playerScore += 8;
                mInCountHitTen = 0;
                mScreenManager.LoadScreen("SecondPageScorePage");
                if (mScoreManager.morethanOneShot == 8)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 8;
                Debug.Log("Eight"); 
                break;
            case 4:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore = _boardScoreCircleHitBase[3];
                mScoreManager._totalFinalScore +=  _boardScoreCircleHitBase[3];
                GameManager.instance._playerScore += 7;
                mInCountHitTen = 0;
                mScreenManager.LoadScreen("SecondPageScorePage");
                if (mScoreManager.morethanOneShot == 7)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 7;
                Debug.Log("Seven"); 
                break;
            case 5:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore = _boardScoreCircleHitBase[4];
                mScoreManager._totalFinalScore +=  _boardScoreCircleHitBase[4];
                GameManager.instance._playerScore += 6;
                mInCountHitTen = 0;
                mScreenManager.LoadScreen("SecondPageScorePage");
                if (mScoreManager.morethanOneShot == 6)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 6;
                break;
            case 6:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore =   _boardScoreCircleHitBase[5];
                mScoreManager._totalFinalScore +=   _boardScoreCircleHitBase[5];
                GameManager.instance._playerScore += 5;
                mInCountHitTen = 0;
                mScreenManager.LoadScreen("SecondPageScorePage");
                if (mScoreManager.morethanOneShot == 5)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 5;
                break;
            case 7:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore =   _boardScoreCircleHitBase[6];
                mScoreManager._totalFinalScore +=  _boardScoreCircleHitBase[6];
                mInCountHitTen = 0;
                GameManager.instance._playerScore += 4;
                mScreenManager.LoadScreen("SecondPageScorePage");
                if (mScoreManager.morethanOneShot == 4)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 4;
                break;
            case 8:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore =  _boardScoreCircleHitBase[7];
                mScoreManager._totalFinalScore +=  _boardScoreCircleHitBase[7];
                mInCountHitTen = 0;
                GameManager.instance._playerScore += 3;
                mScreenManager.LoadScreen("SecondPageScorePage");
                if (mScoreManager.morethanOneShot == 3)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 3;
                break;
            case 9:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore =   _boardScoreCircleHitBase[8];
                mScoreManager._totalFinalScore +=  _boardScoreCircleHitBase[8];
                mInCountHitTen = 0;
                mScreenManager.LoadScreen("SecondPageScorePage");
                GameManager.instance._playerScore += 2;
                if (mScoreManager.morethanOneShot == 2)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 2;
                break;
            case 10:
            _bullHitEyeCheck = false;
                    mScoreManager._currentPlayerScore = _boardScoreCircleHitBase[9];
                mScoreManager._totalFinalScore +=  _boardScoreCircleHitBase[9];
                mInCountHitTen = 0;
                mScreenManager.LoadScreen("SecondPageScorePage");
                GameManager.instance._playerScore += 1;
                if (mScoreManager.morethanOneShot == 1)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                GameManager.instance._totalScore = GameManager.instance._totalScore + 1;
                break;
            // Beyond the last ring: table entry 10 is still added to ScoreManager, but
            // _playerScore gains 0, _totalScore is not changed and no screen loads. The limit
            // rises when morethanOneShot is 0.
            case 11:
            _bullHitEyeCheck = false;
                mScoreManager._currentPlayerScore =   _boardScoreCircleHitBase[10];
                mScoreManager._totalFinalScore +=  _boardScoreCircleHitBase[10];
                GameManager.instance._playerScore += 0;
                mInCountHitTen = 0;
                if (mScoreManager.morethanOneShot == 0)
                {
                    mScoreManager._MorethanOneShotnumberlimit += 1;
                }
                break;
            default: break;
        }
    }
    }

    /// <summary>
    /// Only the distance from the arrow position to the board centre matters, so hits in any
    /// direction at the same distance score alike.
    /// </summary>
    public void ArrowAfterHit(Vector3 arrowPos)
    {
       
        if(_currentTarget == Target.Board){
        float i = Vector3.Distance(_boarCenterPoint.position, arrowPos);
     
        // The boundary counts as bull's eye, so a distance equal to _radius[0] scores ring 0. This
        // branch keeps the current multiplier instead of resetting it.
        if (i <= _radius[0])
        {
            AddScore(0,multiplier);
        }
        else if (i > _radius[0] && i <= _radius[1])
        {
            // Each band k covers (radius[k-1], radius[k]]: with radii 0.1 and 0.2, a distance of
            // 0.15 lands here as ring 1, and exactly 0.2 is still ring 1.
            multiplier = 1;
            AddScore(1, multiplier);
        }
        else if (i > _radius[1] && i <= _radius[2])
        {
            multiplier = 1;
            AddScore(2, multiplier);
        }
        else if (i > _radius[2] && i <= _radius[3])
        {
            multiplier = 1;
            AddScore(3, multiplier);
        }
        else if (i > _radius[3] && i <= _radius[4])
        {
            multiplier = 1;
            AddScore(4, multiplier);
        }
        else if (i > _radius[4] && i <= _radius[5])
        {
            multiplier = 1;
            AddScore(5, multiplier);
        }
        else if (i > _radius[5] && i <= _radius[6])
        {
            multiplier = 1;
            AddScore(6, multiplier);
        }
        else if (i > _radius[6] && i <= _radius[7])
        {
            multiplier = 1;
            AddScore(7, multiplier);
        }
        else if (i > _radius[7] && i <= _radius[8])
        {
            multiplier = 1;
            AddScore(8, multiplier);
        }
        else if (i > _radius[8] && i <= _radius[9])
        {
            multiplier = 1;
            AddScore(9, multiplier);
        }
        else if (i > _radius[9] && i <= _radius[10])
        {
            multiplier = 1;
            AddScore(10, multiplier);
        }
        else if (i > _radius[10])
        {
            // Any distance past _radius[10], the outermost boundary, becomes ring 11.
            multiplier = 1;
            AddScore(11, multiplier);
        } }
    }

}
