/*
 * Keeps the running score for a round and the saved statistics that feed achievements.
 * PlayerScoreAdd adds the per-shot value held in _currentPlayerScore and logs each shot into
 * _consectiveShot. It also tracks bullseye streaks and counts, and pushes the new total to the
 * board level manager. The final score in _totalFinalScore is set from outside; GetGameScore
 * returns it, and the best-score methods compare it against the saved records.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour 
{
	public GUIText 					_scoreText;
	public int						_scoreToAdd = 100;
	
	public int						miScore;
	
	public bool         			isSideViewGame;
	string     						mBestScoreKey;
	
	public GUIText					_multiPliertext;
	
	
	private GameObject 				mBoardLevelManager;
	private BoardLevelManager 		mBoardManager;
	
	
	private int 					mCurrentScore ;
	public int  					_currentPlayerScore
	{
		
		get { return mCurrentScore; }
		set { mCurrentScore = value;}
		
	}
	
	
	private int 					mItotalFinalScore ;
	public int  					_totalFinalScore
	{
		
		get { return mItotalFinalScore; }
		set { mItotalFinalScore = value;}
		
	}
	private int 					mInMultiplier ;
	public int  					_multiplier
	{
		
		get { return mInMultiplier; }
		set { mInMultiplier = value;}
		
	}
	
	
	public GUIText          		_scoretext;
	
	public bool						_classicMode;
	bool							mOnetime;	
	bool 							mOnetime200;
	int 							mClassicHighScore;	
	
	
	int 							mMorethanOneShotnumberlimit;
	private  int 					mMorethanOneShotNumber;	
	public int  					_MorethanOneShotnumberlimit
	{
		get { return mMorethanOneShotnumberlimit;	}
		set { mMorethanOneShotnumberlimit = value; }	
         
	}
	
	public int morethanOneShot
	{
		get { return mMorethanOneShotNumber; }
		set { mMorethanOneShotNumber = value;}	
	}
	
	
	
	private int				 		mtoatlusesArrow;
	public int 						_totalUseArrow
	{
		get { return mtoatlusesArrow; }
		set { mtoatlusesArrow = value; }	
		
		
	}
	public int[]			_consectiveShot;
	/// <summary>
	/// Next free slot in _consectiveShot.
	/// </summary>
	int								i =0;
	
	public bool						_hitbullEye;
	int 							mHithatrickShot;
	
    // Use this for initialization
    void Start () 
	{
		mBoardLevelManager = GameObject.Find("BoardLevelManager");
		mBoardManager = mBoardLevelManager.GetComponent<BoardLevelManager>();
		if(isSideViewGame)
			mBestScoreKey = "SideViewBest";
		else
			mBestScoreKey = "FPSBest";
		
		_multiplier = 1;
		// Scene index 1 clears mCheckGameMode and index 2 sets it; any other scene keeps the
		// default false.
		if(Application.loadedLevel == 1)
		{
			mCheckGameMode = false;
		}
		if(Application.loadedLevel == 2)
		{
			mCheckGameMode = true;
		}
    }
	public void PlayerScoreAdd()
	{
		// Once the array is full, shots are no longer logged and bullseye streaks and counts stop,
		// but the score below is still added.
		if(i<_consectiveShot.Length )
		{
			if(_hitbullEye)
			{
				// A bullseye is logged as 11 rather than as its score.
				_consectiveShot[i++] = 11;
				mHithatrickShot ++;
				
				// Three bullseyes in a row make a hat trick. A non-bullseye resets the streak, and
				// after each hat trick it restarts from 0.
				if(mHithatrickShot ==3)
				{
					if(PlayerPrefs.GetInt("HithatrickShot")<20)
					{
						
						PlayerPrefs.SetInt("HithatrickShot",PlayerPrefs.GetInt("HithatrickShot")+1);
						if(PlayerPrefs.GetInt("HithatrickShot")>=20)	
						{
							
							Achievement.instances.EightAchiveMent();
						}
					}
					mHithatrickShot = 0;
				}
				PlayerPrefs.SetInt("HITBullEyeCount",PlayerPrefs.GetInt("HITBullEyeCount")+1);	
				// For integers this holds only at exactly 20, so the achievement fires once; the
				// check below likewise fires only at 30.
				if(PlayerPrefs.GetInt("HITBullEyeCount")>=20 && PlayerPrefs.GetInt("HITBullEyeCount")<21)	
				{
					Achievement.instances.SecondAchievMent();
				}
				if(PlayerPrefs.GetInt("HITBullEyeCount")>=30  && PlayerPrefs.GetInt("HITBullEyeCount")<31)
				{
					Achievement.instances.FifthAchiveMent();
				}	
			}
				
			else 
			{
				_consectiveShot[i++] = mCurrentScore ;
				
				mHithatrickShot = 0;
			}
		}
		miScore+=mCurrentScore;
		PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+mCurrentScore);
		_scoreText.text = miScore.ToString();
		mBoardManager.changeBoardLevel(miScore);
		
		if(_classicMode)
		{
			// mOnetime makes each threshold count at most once per ScoreManager. Because the test
			// is > 10, the achievement fires from the 11th counted round onward.
			if(miScore > 100 && !mOnetime)
			{
				
				PlayerPrefs.SetInt("MoreThan100",PlayerPrefs.GetInt("MoreThan100")+1);
				mOnetime = true;
				
				if(PlayerPrefs.GetInt("MoreThan100")>10)
				{
					Achievement.instances.FourthAchiveMent();
				}			
			}
			if(miScore > 200 && !mOnetime200)
			{
				
				PlayerPrefs.SetInt("MoreThan200",PlayerPrefs.GetInt("MoreThan200")+1);
				mOnetime200 = true;
				if(PlayerPrefs.GetInt("MoreThan200")>10)
				{
					Achievement.instances.SixthAchiveMent();
				}
			}
		}
		
	}

	
	public void AddGameScore(int mScoreMultiPlier)
	{
		// With _scoreToAdd 100 and a multiplier of 3, this adds 300. Unlike PlayerScoreAdd, it
		// leaves the saved TotalScore and the board level alone.
		miScore +=_scoreToAdd*mScoreMultiPlier;
		_scoreText.text = miScore.ToString();
	}
	
	public int GetGameScore()
	{
		return mItotalFinalScore;
	}
	public int GetBestScore()
	{
		int mientireBestScore = PlayerPrefs.GetInt(mBestScoreKey);
		if(_classicMode)
		{
			if(mItotalFinalScore > mientireBestScore)
			{
				mientireBestScore = mItotalFinalScore ;
				
				PlayerPrefs.SetInt(mBestScoreKey,mItotalFinalScore);
			}
		}
		return mientireBestScore;
	}
	public void StoreTotalScore()
	{
		
	}
	public void ResteScore()
	{
		PlayerPrefs.SetInt(mBestScoreKey,0);
			
	}
	public void GetBestClassicScore()
	{
		// Only the first 16 new records count. Once TotalBeat reaches 16 the achievement fires,
		// and later records are no longer saved here.
		if(PlayerPrefs.GetInt("TotalBeat")<16)
		{
			int mientireBestScore = PlayerPrefs.GetInt("mClassicBestScore");
			if(mItotalFinalScore > mientireBestScore)
			{
				mientireBestScore = mItotalFinalScore ;
				PlayerPrefs.SetInt("mClassicBestScore",mientireBestScore);
				PlayerPrefs.SetInt("TotalBeat",PlayerPrefs.GetInt("TotalBeat")+1);
				
				if(PlayerPrefs.GetInt("TotalBeat")>=16)
					{
						Achievement.instances.TenAchiveMent();
					}
			}
		}
	}
	bool mCheckGameMode;
}
