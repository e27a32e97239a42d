/*
 * Runs the pause menu. Awake activates background ads and hides the coins object for Custom and
 * Premium builds. Start caches the challenge loader, the score manager, the loading image and the
 * optional restart and main-menu loading objects. Resume, Restart and Menu each request a
 * full-screen ad and play a click. Restart and Menu reset the level index, open LoadingScreen and
 * may add back a super arrow. ResetGame clears stage, level and score and reloads the current
 * scene, and coin purchases report back through InAppPurchase.
 */
using UnityEngine;

public class PauseScreen : GUIItemsManager 
{
	public GameObject _coins;
	public bool isSideViewGame;
	private string mBestScoreKey;
	private ChallengesLoader _challengeLoader;
	private ScoreManager _scoreManager;
	private GUITexture _loadingScreen;
	public AudioClip _buttonPressClip;
	public bool _PauseScreen;
	public GUIText _coinsText;
	public AudioClip _popUpSound;
	private GameObject mRestart;
	private GameObject mMainMenu;
	// Use this for initialization
	void Awake()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds=eEXTERNAL_BackGround_FullAds.Activate;
		if(ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Custom ||
			ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Premium)
		{
			_coins.SetActive(false);
		}
	}
	void Start () 
	{
		Init();

		_challengeLoader=FindObjectOfType<ChallengesLoader>();
		_scoreManager=FindObjectOfType<ScoreManager>();
		// isSideViewGame selects SideViewBest or FPSBest as the best-score key.
		if(isSideViewGame)
		{
			mBestScoreKey="SideViewBest";
		}
		else
		{
			mBestScoreKey="FPSBest";
		}


		// Image_Loading must exist; if it is missing, Find returns null and reading guiTexture
		// throws.
		_loadingScreen= GameObject.Find("Image_Loading").guiTexture;
		

		if(_popUpSound!=null)
		{
		AudioSource.PlayClipAtPoint(_popUpSound,Vector3.zero);
		}
		// Both loading objects are optional; their textures are enabled later only when found.
		mRestart=GameObject.Find("RestartLoading");
			mMainMenu=GameObject.Find("MainMenuLoading");
		print(mRestart);
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Presses are handled only while Settled.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
		if(item.name =="CoinsButton")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1", InAppPurchase);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"CoinsButtonPressed",null);
		}
		if(item.name == "Resume")
		{
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);

			_screenManager.LoadScreen("PauseButton");
			GameManager.instance.ChangeDefaultLayer();
			// Resume always switches the power-up ScreenManager back to ArrowPowerUp, which undoes
			// PauseButton's switch to DefaultPowerup in scene 2.
			GameObject tArrowPower=GameObject.Find("ArrowPowerUpManager");
			ScreenManager tArrowScreenManager=tArrowPower.GetComponent<ScreenManager>();
			tArrowScreenManager.LoadScreen("ArrowPowerUp");
			mMenuPressed=false;

		}
		else if(item.name =="Restart")
		{


			Debug.Log("Restart");
				
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			
				
			_challengeLoader.ResetLevelIndex();
			_screenManager.LoadScreen("LoadingScreen");
				
		
			//Save super arrow count if the player is in Power UP arrow;
			if(GameManager.instance._currentArrowType==GameManager.eArrowSelection.PowerUpArrow)
			{
				if(LoadPowerUp.instances._addArrowSuperArrow)
				{
				 PlayerPrefs.SetInt("SuperArrows",PlayerPrefs.GetInt("SuperArrows")+1);
				}
			}
			if(mRestart!=null)
			{
				mRestart.gameObject.transform.guiTexture.enabled=true;}
			mMenuPressed=false;


		}
	 	else if(item.name=="Menu")
		{
			
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			
		
			_challengeLoader.ResetLevelIndex();
			// Unlike Restart, Menu sets LevelToLoad to 0 and sets mMenuPressed.
			PlayerPrefs.SetInt("LevelToLoad",0);
			_screenManager.LoadScreen("LoadingScreen");

			if(GameManager.instance._currentArrowType==GameManager.eArrowSelection.PowerUpArrow)
			{
				if(LoadPowerUp.instances._addArrowSuperArrow)
				{
				PlayerPrefs.SetInt("SuperArrows",PlayerPrefs.GetInt("SuperArrows")+1);
				}
			}
			mMenuPressed=true;
			if(mMainMenu!=null)
			{
				mMainMenu.gameObject.transform.guiTexture.enabled=true;
			}
		}
		else if(item.name =="ResetGame")
		{
			
			Debug.Log("ResetGame");
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			_challengeLoader.ResetStageIndex();
			_challengeLoader.ResetLevelIndex();
			_scoreManager.ResteScore();
			_screenManager.LoadScreen("LoadingScreen");
			_loadingScreen.enabled=true;
				
			// Reloads the current scene index right after the loading image is shown.
			Application.LoadLevel(Application.loadedLevel);

		}
		}
	}
	/// <summary>
	/// Records whether Menu was the last choice; Resume and Restart clear it, and
	/// OnExitAnimationCompleted reads it together with _PauseScreen.
	/// </summary>
	bool mMenuPressed;
	public override void OnExitAnimationCompleted()
	{
		if(mMenuPressed && _PauseScreen)
		{
		}
	}

	public override void OnEntryAnimationCompleted() 
	{
	}
		////InApp Purchase
		void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId, string receivedStatus)
	{
		
		// Only consumable id 1 with status "true" changes state. It adds GameManager's
		// _addPurchaseCoinsValue to totalCoins and refreshes the label; every other result only
		// logs or does nothing.
		switch(reqType) 
		{
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
			if(receivedStatus == "true")
			{
				switch(requestedId) 
				{
				case "1":
					PlayerPrefs.SetInt("totalCoins",PlayerPrefs.GetInt("totalCoins")+GameManager.instance._addPurchaseCoinsValue);
					_coinsText.guiText.text=PlayerPrefs.GetInt("totalCoins").ToString();
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"CoinsPurchase",null);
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
			if(receivedStatus == "true")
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
		public override void OnBackButton() {
			// Back returns to the PauseButton screen like Resume, but without the ad, the layer
			// reset or the power-up screen switch.
			_screenManager.LoadScreen("PauseButton");
		}

}
