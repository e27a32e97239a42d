/*
 * Holds the game's shared state in a static instance, set in the constructor, that other scripts
 * read and write. That state covers the current game status, game mode, arrow type and reward
 * values. SetGameStatus is the entry point for a status change. It stores the status and,
 * depending on _gameFinish and on whether a challenge was completed, either loads the matching
 * result screen at once or starts coroutines that play the win effect and load the screen after a
 * delay. Result screens move the splash image and level-up text to layer 24 and credit challenge
 * rewards to the saved coin total.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour 
{
	public enum eGameStatus
	{
		IDLE,
		RUNNING,
		PAUSED,
		LEVEL_FINISHED,
		STAGE_FINISHED,
		STAGE_TRANSITION,
		LAST_STAGE_LASTLEVEL_FINISH,
		LEVEL_FAILED,
		TimeOver,
		ChallengeComplete,
		ChallengeNotComplete,
		GameOver,
	}
	public enum eChallengeGameStatus
	{
		ChallengeComplete,
		 ChallengeNotComplete,
	}
	public enum eGameMode
	{
		ClassicMode,
		ChallengeMode,
		
	}
	public enum eGameScene
	{
		Game = 2,
	}
	public enum eArrowSelection
	{
		NormalArrow,
		PowerUpArrow
	}
	
	
	public static GameManager 			instance;
	
	public eGameStatus 					_gameCurrentStatus;
	
	public ScreenManager 				_screenManager;
	
	public Transform[] 					_layerChangeObject;
	
	public eGameMode 					_currentGameMode;
	public eChallengeGameStatus 		_challengeStatus;

	public Transform 					_splashImage;
	
	public eArrowSelection				_currentArrowType;
	
	public int 							_rewardsValue;
	
	public bool 						_gameFinish;
	public GameObject					_specialEffectsManager;
	private SpecialEffectsManager		mSpecialEffectsManager;
	
	public int 							_addPurchaseCoinsValue;
	
	public GUIText  					_levelUp;
	
	public int 							_totalScore;
	 
	public int 							_playerScore;
	
    // Use this for initialization
    void Start () 
	{
		if(_specialEffectsManager != null)
		{
			mSpecialEffectsManager = _specialEffectsManager.GetComponent<SpecialEffectsManager>();
		}
    }
	public GameManager()// Constructor 
    {
        instance = this;
    }
	/// <summary>
	/// Same test as IsLevelFailed: true only for LEVEL_FAILED.
	/// </summary>
	public bool IsGameOver()
	{
		if(_gameCurrentStatus == eGameStatus.LEVEL_FAILED)
		{
			return true;
		}
		return false;
	}
	
	public bool IsLevelComplete()
	{
		if(_gameCurrentStatus != eGameStatus.LEVEL_FINISHED)
		{
			return false;
		}
		return true;
	}
	
	public bool IsLevelFailed()
	{
		if(_gameCurrentStatus != eGameStatus.LEVEL_FAILED)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// A stage in transition also counts as finished.
	/// </summary>
	public bool IsStageFinished()
	{
		if(_gameCurrentStatus != eGameStatus.STAGE_FINISHED&&
			_gameCurrentStatus != eGameStatus.STAGE_TRANSITION)
		{
			return false;
		}
		return true;
	}
	
	
	public void SetGameStatus(eGameStatus meStatus)
	{
		_gameCurrentStatus = meStatus;
		
		// When the game is finished, ChallengeComplete shows the effect at 1.2 s and the screen at
		// 2.2 s, and any other status waits 2 s. Otherwise ChallengeComplete uses 0.3 s and 1 s,
		// and every other status loads its screen immediately.
		if(_gameFinish)
	   {
			if(_gameCurrentStatus == eGameStatus.ChallengeComplete)
			{
				StartCoroutine(Showffect(1.2f));
				StartCoroutine(GameOverDelay(2.2f));
				
			}
			else
			{
				StartCoroutine(GameOverDelay(2.0f));
				
			}
		   
	   }
	    else
		{
			if(_gameCurrentStatus == eGameStatus.ChallengeComplete)
			{
				StartCoroutine(Showffect(0.3f));
				StartCoroutine(GameOverDelay(1f));
			}
			else
			{
				LoadGameStatusScreen();
			}
			
		}
		
	}
	public void SetGameChallengeStatus(eChallengeGameStatus mestatus)
	{
		_challengeStatus =  mestatus;
		LoadGameChallengeStatusScreen();
		
	}
	public void LoadGameChallengeStatusScreen ()
	{
		// Credits _rewardsValue to the saved totalCoins, so 250 coins plus a reward of 50 stores
		// 300.
		if(_challengeStatus == eChallengeGameStatus.ChallengeComplete)
		{
			int mCoin = PlayerPrefs.GetInt("totalCoins");
			mCoin = mCoin+_rewardsValue;
			PlayerPrefs.SetInt("totalCoins",mCoin);
			_screenManager.LoadScreen("ChallengeModeComplete");
		}
		if(_challengeStatus == eChallengeGameStatus.ChallengeNotComplete)
		{
			
			_screenManager.LoadScreen("ChallengeModeNotComplete");
		}	
   }
	public void LoadGameStatusScreen ()
	{
		// These are separate ifs, but the status holds one value, so at most one screen loads.
		// Statuses with no branch, such as RUNNING, load nothing.
		if(_gameCurrentStatus == eGameStatus.LEVEL_FINISHED)
		{
			_screenManager.LoadScreen("LevelCompleteScreen");
		}
		if(_gameCurrentStatus == eGameStatus.LEVEL_FAILED)
		{
			_screenManager.LoadScreen("ClassicModeGameOverScreen");
		}
		
		if(_gameCurrentStatus == eGameStatus.STAGE_FINISHED)
		{
			_screenManager.LoadScreen("StageFinishScreen");
		}
		if(_gameCurrentStatus == eGameStatus.LAST_STAGE_LASTLEVEL_FINISH)
		{
			_screenManager.LoadScreen("LastStage_LastLevel_FinishScreen");
		}
		if(_gameCurrentStatus == eGameStatus.ChallengeComplete)
		{
			_splashImage.gameObject.layer = 24;
			if(_levelUp !=null)
				_levelUp.gameObject.layer = 24;
			int mCoin = PlayerPrefs.GetInt("totalCoins");
			mCoin = mCoin+_rewardsValue;
			PlayerPrefs.SetInt("totalCoins",mCoin);
			_screenManager.LoadScreen("ChallengeModeComplete");
			// Static counter, shared by every GameManager object and kept only in memory. Every
			// third completed challenge asks for a rating and restarts the count at 0.
			miRateApp ++;
			   if(miRateApp == 3)
				{
					ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.RateApplication , string.Empty ,  null);
					miRateApp = 0;
				}
			
			Debug.Log("11Com");
		}
		if(_gameCurrentStatus == eGameStatus.ChallengeNotComplete)
		{
			_splashImage.gameObject.layer = 24;
			if(_levelUp !=null)
				_levelUp.gameObject.layer = 24;
			_screenManager.LoadScreen("ChallengeModeNotComplete");
		}	
		if(_gameCurrentStatus == eGameStatus.GameOver)
		{
			
			_splashImage.gameObject.layer = 24;
			if(_levelUp !=null)
				_levelUp.gameObject.layer = 24;
			_screenManager.LoadScreen("ClassicModeGameOverScreen");
		}			   
	}
	public void ChangeLayer()
	{
		for(int i=0;i<_layerChangeObject.Length;i++)
		{
			_layerChangeObject[i].gameObject.layer =  24;
		}
	}
	public void ChangeDefaultLayer()
	{
		for(int i=0;i<_layerChangeObject.Length;i++)
		{
			_layerChangeObject[i].gameObject.layer =  0;
		}
	}
	IEnumerator GameOverDelay(float delay) 
	{
		yield return new WaitForSeconds(delay);
		LoadGameStatusScreen();
	}
	/// <summary>
	/// Needs mSpecialEffectsManager, which Start fills only when _specialEffectsManager is
	/// assigned.
	/// </summary>
	IEnumerator Showffect(float delay)
	{
		yield return new WaitForSeconds(delay);
		mSpecialEffectsManager.ShowEffects("WiningEffect");
		}
	public void removeArrow()
	{
		
	}
	static int miRateApp = 0;
}
