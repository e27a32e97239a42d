/*
 * Shows the level-failed or classic game-over screen. Start activates background full-screen ads,
 * fills the score labels and changes the game layer. It also stores "SecondTime", plays the pop-up
 * sound and looks up two loading images. Update plays the lost sound once after one second and
 * calls checkBackButton every frame. Restart, ResetGame and Menu each request a full-screen ad
 * before restarting, reloading or going to scene 0. The coins button starts a consumable purchase
 * whose result arrives through InAppPurchase.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelFailedScreen : GUIItemsManager
{
	#region Variables
	
	#region Editor Exposed
	public GUIText _scoreText;
	
	public GUIText _bestScoreText;
	#endregion
	
	private ScoreManager _scoreManager;
	private ChallengesLoader _challengeLoader;
	public AudioClip _lostSoundClip;
	public AudioClip _popUpSound;
	private float mLoadTime;
	private float mPlayWithDelay = 1f;
	private bool mIsPlayed=false;
	private GUITexture _loadingScreen;
	public AudioClip _buttonPressClip;
	public bool _classicGameOver;
	private bool mRestartPressed;
	private bool mMenuPressed;
	public GUIText _coinsText;
	private GameObject mRestart;
	private GameObject mMainMenu;
	#endregion Variables

	#region Events

	private static Dictionary<string, int> CoinsPurchase;
	private static Dictionary<string, int> AchivePurchase;
	
	/// <summary>
	/// Acts only on a status of exactly "true". Consumable "1" adds GameManager's purchase value to
	/// "totalCoins" and refreshes the label when one is assigned. Non-consumable ids only write log
	/// lines.
	/// </summary>
	void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		
		switch(reqType)
		{
			case eEXTERNAL_REQ_TYPE.InAppConsumable:
				if(receivedStatus=="true")
				{
					switch(requestedId)
					{
						case "1":
							PlayerPrefs.SetInt("totalCoins",PlayerPrefs.GetInt("totalCoins")+GameManager.instance._addPurchaseCoinsValue);
							if(_coinsText!=null)
							_coinsText.guiText.text=PlayerPrefs.GetInt("totalCoins").ToString();
							ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"CoinsPurchase");
						break;
						case "2":
							Debug.Log("InAppConsumable: Request 2 completed");
						break;
						case "3":
						break;
						
						}
				}
			break;
			
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				if(receivedStatus=="true")
				{
					switch(requestedId)
					{
						case "1":
							Debug.Log("AllChallenge Unlock");
						break;
						case "2":
							Debug.Log("InAppNonConsumable: Request 1 completed");
						break;
						case "3":
						break;
						}
					
				}
			break;
		}
			
	}
	
	
	void Start()
	{
		// Set before Init so that background full-screen ads are active while this screen is up.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds=eEXTERNAL_BackGround_FullAds.Activate;
			
		Init();
		
		_challengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		_scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		int score = _scoreManager.GetGameScore();
		int bestScore = _scoreManager.GetBestScore();
		if(_classicGameOver)
		{
			_scoreManager.GetBestClassicScore();
		}
		_scoreText.text = score.ToString();
		_bestScoreText.text = bestScore.ToString();
		mLoadTime = Time.time;
		_loadingScreen = GameObject.Find ("Image_Loading").guiTexture;
		GameManager.instance.ChangeLayer();
		PlayerPrefs.SetInt("SecondTime",1);
		if(_popUpSound!=null)
		{
			AudioSource.PlayClipAtPoint(_popUpSound,Vector3.zero);
		}
		
		// Either lookup may return null; the Restart and Menu handlers enable these images only
		// when they were found.
		mRestart=GameObject.Find("RestartLoading");
		mMainMenu=GameObject.Find("MainMenuLoading");
	}
	
	void Update()
	{
		if(!mIsPlayed && (Time.time - mLoadTime) >= mPlayWithDelay)
		{
			AudioSource.PlayClipAtPoint(_lostSoundClip,Vector3.zero);
			mIsPlayed = true;
		}
		
		checkBackButton();		
	}

	#region Required API Implementations
	public override void OnSelectedEvent(GUIItem item)
	{   Debug.Log(item.name);
		
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Shop")
			{
					_screenManager.LoadScreen("ShopPage");
					
			}
			// Restart reloads no scene here. It resets the level index, switches to the
			// LoadingScreen screen and shows the "RestartLoading" image.
			if(item.name == "Restart")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3");
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
				_challengeLoader.ResetLevelIndex();
				_screenManager.LoadScreen("LoadingScreen");
				mRestartPressed = true;
				mMenuPressed=false;
				if(mRestart!=null)
				mRestart.gameObject.transform.guiTexture.enabled=true;
			}
			else if(item.name == "ResetGame")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3");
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
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3");
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
				_challengeLoader.ResetLevelIndex();
				if(_classicGameOver)
				{
					// Classic game over clears "LevelToLoad" to 0 before leaving; OnBackButton
					// does the same.
					PlayerPrefs.SetInt("LevelToLoad",0);
				}
				Application.LoadLevel(0);
				mRestartPressed = false;
				mMenuPressed=true;
				if(mMainMenu!=null)
				mMainMenu.gameObject.transform.guiTexture.enabled=true;
			}
		}
		
			// Sits outside the Settled check, so the coins purchase can start in any state.
			if(item.name == "CoinsButton")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",InAppPurchase);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"CoinsButtonPressed");
			}
	}
	
	
	public override void OnExitAnimationCompleted()
	{
	}
	
	
	
	public override void OnEntryAnimationCompleted()
	{
	}
	
	
	
	/// <summary>
	/// Device back key mirrors the Menu button but sends no full-screen ad request.
	/// </summary>
	public override void OnBackButton()
	{
		AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
		_challengeLoader.ResetLevelIndex();
		if(_classicGameOver)
		{
			PlayerPrefs.SetInt("LevelToLoad",0);
		}
		Application.LoadLevel(0);
	}
	#endregion Required API Implementations
	#endregion Events

}
