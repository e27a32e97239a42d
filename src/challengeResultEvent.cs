/*
 * Runs the challenge result screen. Start shows the score, plus the reward when the challenge is
 * complete, and Update plays a win or loss sound once, shortly after loading. OnSelectedEvent
 * handles buttons only once the manager state is Settled. Menu, Restart and Next reset the
 * challenge loader's level index and open the loading screen. The coins button starts a consumable
 * purchase whose outcome arrives later in InAppPurchase.
 */
using UnityEngine;

public class challengeResultEvent : GUIItemsManager
{

	public GUIText _scoreText;
	public GUIText _bestScoreText;
	ScoreManager _scoreManager;
	ChallengesLoader _challengeLoader;
	public AudioClip _lostSoundClip;
	public AudioClip _winSoundClip;
	float mLoadTime;
	bool mIsPlayed;
	/// <summary>
	/// This is the delay in seconds after Start before the result sound plays; mLoadTime and
	/// mIsPlayed together make it play exactly once.
	/// </summary>
	float mPlayWithDelay = 0.05f;
	GUITexture _loadingScreen;
	public AudioClip _buttonPressClip;
	public GUIText _reward;
	AudioClip current;
	/// <summary>
	/// NextButton advances CurrentChallenge only while it is below this value, so the value can be
	/// reached but not passed.
	/// </summary>
	public int _totalChallenge;

	public GUIText _coinsText;
	GameObject mRestart;
	GameObject mMainMenu;

	// Use this for initialization
	void Start ()
	{
	
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;

		Init ();
		// Both objects must exist in the scene, or Start throws.
		_challengeLoader = GameObject.Find ("/GameManager/LevelManager").GetComponent<ChallengesLoader> ();
		_scoreManager = GameObject.Find ("GameManager").GetComponent<ScoreManager> ();

		int _gameScore = _scoreManager.GetGameScore ();
		int _bestScore = _scoreManager.GetBestScore ();


		_scoreText.text = _gameScore.ToString ();

		if (GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.ChallengeComplete) {
			_reward.text = GameManager.instance._rewardsValue.ToString ();
		}

		mLoadTime = Time.time;

		_loadingScreen = GameObject.Find ("Image_Loading").guiTexture;

		GameManager.instance.ChangeLayer ();

		mRestart = GameObject.Find ("RestartLoading");
		mMainMenu = GameObject.Find ("MainMenuLoading");
	}

	
	// Update is called once per frame
	void Update ()
	{

		// The game status is read when the sound plays, not in Start.
		if (!mIsPlayed && (Time.time - mLoadTime) >= mPlayWithDelay) {

			if (GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.ChallengeComplete) {
				current=_winSoundClip;
				Debug.Log("completeCha");
			} else {
				current=_lostSoundClip;
				Debug.Log("NotcompleteCha");
			}
			AudioSource.PlayClipAtPoint (current, Vector3.zero);
			mIsPlayed = true;
		}

		checkBackButton ();

		
	}

	public override void OnSelectedEvent (GUIItem item)
	{	
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {

			if (item.name == "CoinsButton") {
				// Coins are added only later, in InAppPurchase, and only when the purchase reports
				// success.
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.InAppConsumable, "1", InAppPurchase);

				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Flurry, "CoinsButtonPressed", null);
			}

			if (item.name == "Menu") {
		
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
				AudioSource.PlayClipAtPoint (_buttonPressClip, Vector3.zero);
				_challengeLoader.ResetLevelIndex ();	

				// Menu and OnBackButton both store 0 under LevelToLoad before leaving.
				PlayerPrefs.SetInt ("LevelToLoad", 0);
		
		
				_screenManager.LoadScreen ("LoadingScreen");

				// This shows the matching loading image; if the object is missing, the step is
				// skipped.
				if (mMainMenu != null) {
					mMainMenu.gameObject.transform.guiTexture.enabled = true;	
				}
		
			} else if (item.name == "Restart") {
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);


				AudioSource.PlayClipAtPoint (_buttonPressClip, Vector3.zero);
				_challengeLoader.ResetLevelIndex ();

				_screenManager.LoadScreen ("LoadingScreen");

				if (mRestart != null) {
					mRestart.gameObject.transform.guiTexture.enabled = true;
				}
			} else if (item.name == "NextButton") {
				Debug.Log ("NextButton");
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);



				// At the last challenge, the button does nothing beyond the ad request.
				if (PlayerPrefs.GetInt ("CurrentChallenge") < _totalChallenge) {
					PlayerPrefs.SetInt ("CurrentChallenge", PlayerPrefs.GetInt ("CurrentChallenge") + 1);
					AudioSource.PlayClipAtPoint (_buttonPressClip, Vector3.zero);

					_challengeLoader.ResetLevelIndex ();
			
					_screenManager.LoadScreen ("LoadingScreen");
					if (mRestart != null) {
						mRestart.gameObject.transform.guiTexture.enabled = true;
					}
			
				}
			} else if (item.name == "Shop") {
				_screenManager.LoadScreen ("ShopPage");
			}
			
		}
		
		
	}
	
	public override void OnEntryAnimationCompleted ()
	{
	}
	
	void InAppPurchase (eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		switch (reqType) {
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
			// Only the exact string "true" counts as success. For example, 100 stored coins plus a
			// purchase value of 50 saves and shows 150.
			if (receivedStatus == "true") {
				switch (requestedId) {
				case "1":
					PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") + GameManager.instance._addPurchaseCoinsValue);
					_coinsText.guiText.text = PlayerPrefs.GetInt ("totalCoins").ToString ();
					ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Flurry, "CoinsPurchase", null);
					break;
					
				case "2":
					Debug.Log ("InAppConsumable: Request 2 completed");
					break;
					
				case "3":
					break;
				}
			}
			break;
			
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			if (receivedStatus == "true") {
				switch (requestedId) {
				case "1":
					Debug.Log ("AllChallenge Unlock");
					break;
					
				case "2":
					Debug.Log ("InAppNonConsumable: Request 1 completed");
					break;
					
				case "3":
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Unlike the Menu button, this loads scene 0 directly rather than through the loading screen,
	/// and sends no ad request.
	/// </summary>
	public override void OnBackButton ()
	{
		AudioSource.PlayClipAtPoint (_buttonPressClip, Vector3.zero);
		_challengeLoader.ResetLevelIndex ();	
		
		PlayerPrefs.SetInt ("LevelToLoad", 0);
		Application.LoadLevel (0);

	}


}
