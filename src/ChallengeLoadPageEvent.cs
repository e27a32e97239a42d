/*
 * Runs the challenge intro and pause menus. Awake hides the banner ad and turns background
 * full-screen ads on. Start looks up the level and score managers, fills in the current challenge
 * number and its description from the saved CurrentChallenge, and plays a pop-up sound. Button
 * presses are accepted only once the manager is Settled. They start the challenge, resume play, or
 * reset the level index and go to the loading screen for a restart or the main menu.
 */
using UnityEngine;
using System.Collections;

public class ChallengeLoadPageEvent : GUIItemsManager
{
	public GUIText				_currentChallengeNo;
	public GUIText				_currentChallenge;

 	/// <summary>
 	/// Challenge descriptions, where challenge n reads entry n-1.
 	/// </summary>
 	public string[]				_Challenge;	
	private  ChallengesLoader	_challengeLoader;
	private  ScoreManager 		_scoreManager;
	
	public bool         		isSideViewGame;
	string     					mBestScoreKey;
	
	private GUITexture 			_loadingScreen;
	
	public AudioClip 			_buttonPressClip;
	public AudioClip			_PopUp;
	
	private GameObject			mRestart;
	private GameObject			mMainMenu;
 	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Hide_Banner_Ads , string.Empty ,  null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}
	// Use this for initialization
	void Start () 
	{
		Init();
		
		_challengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		_scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		
		if(isSideViewGame)
			mBestScoreKey = "SideViewBest";
		else
			mBestScoreKey = "FPSBest";
		
		_loadingScreen = GameObject.Find("Image_Loading").guiTexture;

		_currentChallengeNo.text = PlayerPrefs.GetInt("CurrentChallenge").ToString();
		// Values 1 to 15 pick _Challenge[value-1], so 4 shows _Challenge[3]. Any other value
		// leaves the description text as it was.
		switch(PlayerPrefs.GetInt("CurrentChallenge"))
		{
			case 1 :
				_currentChallenge.text = _Challenge[0].ToString();
				break;
			case 2 :
				_currentChallenge.text = _Challenge[1].ToString();
				break;
			case 3 :
				_currentChallenge.text = _Challenge[2].ToString();
				break;
			case 4 :
				_currentChallenge.text = _Challenge[3].ToString();
				break;
			case 5 :
				_currentChallenge.text = _Challenge[4].ToString();
				break;
			case 6 :
				_currentChallenge.text = _Challenge[5].ToString();
				break;
			case 7 :
				_currentChallenge.text = _Challenge[6].ToString();
				break;
			case 8 :
				_currentChallenge.text = _Challenge[7].ToString();
				break;
			case 9 :
				_currentChallenge.text = _Challenge[8].ToString();
				break;
			case 10 :
				_currentChallenge.text = _Challenge[9].ToString();
				break;
			case 11 :
				_currentChallenge.text = _Challenge[10].ToString();
				break;
			case 12 :
				_currentChallenge.text = _Challenge[11].ToString();
				break;
			case 13 :
				_currentChallenge.text = _Challenge[12].ToString();
				break;
			case 14 :
				_currentChallenge.text = _Challenge[13].ToString();
				break;
			case 15 :
				_currentChallenge.text = _Challenge[14].ToString();
				break;
		}
		
		if(_PopUp != null)
		{
			AudioSource.PlayClipAtPoint(_PopUp, Vector3.zero);
		}
		// These loading overlays may be absent; their use below is guarded by null checks.
		mRestart = GameObject.Find("RestartLoading");
		mMainMenu= GameObject.Find("MainMenuLoading");
	}
	
	// Update is called once per frame
	void Update () 
	{
		checkBackButton();
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		Debug.Log(item.name);
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
        {
			// Not part of the if/else chain below, so this button name is checked independently of
			// the others.
			if(item.name =="StartGameButton")
			{ 
				Debug.Log("StartGameButton");
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				EventManager.instance.InitGame();
				 _screenManager.LoadScreen("PauseButton");
				// The analytics name is the challenge's number, e.g. CurrentChallenge 3 sends
				// "Challenge3".
				string mChallenge = "Challenge"+PlayerPrefs.GetInt("CurrentChallenge");
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,mChallenge,null);
			}
			if(item.name =="Resume")
			{
				ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , "2" , null);
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				 _screenManager.LoadScreen("PauseButton");
				// Puts the layer-change objects back on layer 0 before play continues.
				GameManager.instance.ChangeDefaultLayer();
				GameObject mManager =GameObject.Find("ArrowPowerUpManager");
				// The arrow power-up GUI has its own ScreenManager on ArrowPowerUpManager,
				// separate from this page's _screenManager.
				ScreenManager mScreen =  mManager.GetComponent<ScreenManager>();
				mScreen.LoadScreen("ArrowPowerUp");
			}
			else if(item.name =="Restart")
			{
 				ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , "2" , null);
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
				_challengeLoader.ResetLevelIndex();
				_screenManager.LoadScreen("LoadingScreen");
				// When LoadPowerUp's flag allows it, a super arrow in use goes back into the saved
				// count before leaving.
				if(GameManager.instance._currentArrowType == GameManager.eArrowSelection.PowerUpArrow
					&& LoadPowerUp.instances._addArrowSuperArrow)
				{
					PlayerPrefs.SetInt("SuperArrows",PlayerPrefs.GetInt("SuperArrows")+1);
				}
				if(mRestart != null)
				{
					mRestart.gameObject.transform.guiTexture.enabled = true;
				}
			}
			else if(item.name =="Menu")
			{
				ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads , "2" , null);
				AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);	
				_challengeLoader.ResetLevelIndex();
				// Only Menu and the back button reset LevelToLoad to 0; Restart leaves it
				// unchanged.
				PlayerPrefs.SetInt("LevelToLoad",0);
				_screenManager.LoadScreen("LoadingScreen");
				if(GameManager.instance._currentArrowType == GameManager.eArrowSelection.PowerUpArrow
					&& LoadPowerUp.instances._addArrowSuperArrow)
				{
					PlayerPrefs.SetInt("SuperArrows",PlayerPrefs.GetInt("SuperArrows")+1);
				}	
				if(mMainMenu != null)
				{
					mMainMenu.gameObject.transform.guiTexture.enabled = true;
				}
			}
		}
	}
	/// <summary>
	/// Waits 0.1 seconds and then ends without further work.
	/// </summary>
	IEnumerator waitForLoading()
	{
		

		yield return new WaitForSeconds(0.1f);
	}
	
	public override void OnEntryAnimationCompleted ()
	{
	}
	/// <summary>
	/// Acts like Menu but loads scene 0 directly, with no full-screen ad and no super-arrow refund.
	/// </summary>
	public override void OnBackButton ()
	{
		AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);	
		_challengeLoader.ResetLevelIndex();
		PlayerPrefs.SetInt("LevelToLoad",0);
		Application.LoadLevel(0);
	}
}
