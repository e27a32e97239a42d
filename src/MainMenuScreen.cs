/*
 * Drives the main menu. Awake sends the external Initialize and Hide_Banner_Ads requests, then
 * CustomCondition runs 0.15 seconds later and shows or hides the remove-ads, achievement and coins
 * buttons by build type. Start restores saved state from PlayerPrefs: the remove-ads button, the
 * sound toggle and its textures, and a first-launch super-arrow grant. Button presses arrive in
 * OnSelectedEvent, which loads other screens, starts a game mode or toggles sound. Purchase
 * requests made there report back through InAppPurchase, which updates coins and PlayerPrefs
 * flags.
 */
using UnityEngine;

public class MainMenuScreen : GUIItemsManager 
{
	public GameObject _AchievmentButton;
	public GameObject _CoinsButton;
	public GameObject _RemAds;
	public AudioClip _buttonPressClip;

	//Texture for tutorials
	public Texture _classicTutorial;
	public Texture _standardTutorial;
	private Camera mSecondryCamera;

	//Sound button
	public GUIItemButton _soundButton;
	public GUITexture _soundGUITexture;
	public Texture _soundOnImage;
	public Texture _soundOffImage;
	public int _defaultPowerUpArrow;
	public Texture _soundOnImagehold;
	public Texture _soundOffImagehold;
	

	//arrowBackGround
	public GameObject _arrowClassic;
	public GameObject _arrowChallenge;
	float mblackValue;
    public GameObject _classicArrowManager;
    public GameObject _challengeArrowManager;

	//ScoreValue
	public int _addPurchaseCoins;
	public GUIText _coinsText;
	public GUIItemButton _removeAdd;
	float mafterhitbalckValue=0.3f;
	private GameObject mArrowPowerGui;
	private ScreenManager mScreenManager;
	/// <summary>
	/// Set once a game mode is started; after that the mode, sound, coins, GameCenter and
	/// remove-ads presses are ignored, while the settings and shop buttons still respond.
	/// </summary>
	bool check;
	// Use this for initialization
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize,string.Empty,null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds=eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
		// Invoke calls CustomCondition by name 0.15 seconds later, after the Initialize request
		// above has been sent.
		Invoke("CustomCondition",0.15f);
	}
	void Start ()
	{
		Init();
		mArrowPowerGui=GameObject.Find("ArrowScreenManager");
		// mScreenManager is the ScreenManager on ArrowScreenManager and is used for the game-mode
		// screens; menu screens go through the inherited _screenManager.
		mScreenManager=mArrowPowerGui.GetComponent<ScreenManager>();

		//Disable the add Button if the all features are unlocked
		    if(PlayerPrefs.GetInt("RemoveAdd")==1 && _removeAdd!=null)
			{
				_removeAdd.setDisabled(true);
				_RemAds.SetActive(false);
			}
			PlayerPrefs.SetInt("Restart",0);

		// SoundOff holds the mute choice: 1 means muted, so the button gets the off textures and
		// the global listener volume is set to 0. The as casts give null for a texture that is not
		// a Texture2D.
		if(PlayerPrefs.GetInt("SoundOff")==1)
			{
				_soundGUITexture.texture=_soundOffImage;
				_soundButton._texNormalState=_soundOffImage as Texture2D;

				_soundButton._texSelectedState=_soundOffImagehold as Texture2D;

				_soundButton._texHoverState=_soundOffImagehold as Texture2D;

				
				AudioListener.volume=0;
			}
		mSecondryCamera=GameObject.Find("SecondryCamera").camera;
		//assign one powerup arrow when the game open firstTime;
		if(PlayerPrefs.GetInt("oneTime")==0)
		{
			PlayerPrefs.SetInt("SuperArrows",_defaultPowerUpArrow);
			PlayerPrefs.SetInt("oneTime",1);
		}
	}
	//Set the respective buttons
	void CustomCondition()
	{
		// Free shows all three buttons, Premium hides only remove-ads, and Custom hides all three;
		// any other build type changes nothing.
		switch (ExternalInterfaceHandler.Instance.BuildType)
		{
			case eEXTERNAL_Build_Type.Free:
				_RemAds.SetActive(true);
				_AchievmentButton.SetActive(true);
				_CoinsButton.SetActive(true);
			break;
		case eEXTERNAL_Build_Type.Premium:
				_RemAds.SetActive(false);
				_AchievmentButton.SetActive(true);
				_CoinsButton.SetActive(true);
			break;
		 	case eEXTERNAL_Build_Type.Custom:
				_RemAds.SetActive(false);
				_AchievmentButton.SetActive(false);
				_CoinsButton.SetActive(false);
			break;
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Only presses made while Settled reach this block; the CoinsButton, GameCenter and
		// RemoveAdd checks below sit outside it and run in any state.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
		if(item.name =="SettingsButton")
		{
			_screenManager.LoadScreen("SettingsPage 1");
		}
		if(item.name =="ShopButton")
		{

			_screenManager.LoadScreen("ShopGuiPage");
		}
		if(item.name =="ClassicMode" && !check)
		{		
			Debug.Log ("CLASSICMODE");
				
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);

            // Classic mode sets gravity to -9.8 on Y and a 0.01 s fixed step, which is 100 physics
            // steps per second. Frame delta is capped at 0.02 s.
            Physics.gravity = new Vector3(0, -9.8f, 0);
			Time.fixedDeltaTime=0.01f; 
			Time.maximumDeltaTime=0.02f;

			//assig the level to load
			PlayerPrefs.SetInt("LevelToLoad",1);
			mSecondryCamera.enabled=false;
			mScreenManager.LoadScreen("arrowPClassic");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"ClassicMode",null);
			check=true;
			
		}
		else if(item.name =="StandardMode" && !check)
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			 mScreenManager.LoadScreen("arrowPchallenge");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"ChallengeMode",null);
			check=true;
		}
		else if(item.name =="Sound")
		{

		}
		
		if(item.name =="SoundButton" && !check)
		{
			
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			// Flips SoundOff between 0 and 1 and swaps all three button textures and the listener
			// volume to match; a stored value other than 0 or 1 matches neither branch and changes
			// nothing.
			if(PlayerPrefs.GetInt("SoundOff")==1)
			{
				_soundGUITexture.texture=_soundOnImage;

				_soundButton._texNormalState=_soundOnImage as Texture2D;

				_soundButton._texSelectedState=_soundOnImagehold as Texture2D;
			

				_soundButton._texHoverState=_soundOnImagehold as Texture2D;

				PlayerPrefs.SetInt("SoundOff",0);
				AudioListener.volume=1f;
			}
			else if(PlayerPrefs.GetInt("SoundOff")==0)
			{
				_soundGUITexture.texture=_soundOffImage;

				_soundButton._texNormalState=_soundOffImage as Texture2D;

				_soundButton._texSelectedState=_soundOffImagehold as Texture2D;

				_soundButton._texHoverState=_soundOffImagehold as Texture2D;
				
				PlayerPrefs.SetInt("SoundOff",1);
				AudioListener.volume=0f;
			}
		}
		}
		if(item.name == "CoinsButton" && !check)
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			// Requests consumable id 1 with InAppPurchase as the callback; on success it adds
			// _addPurchaseCoins to the saved coins.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1", InAppPurchase);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"CoinsButtonPressed",null);
		}
		if(item.name =="GameCenter" && !check)
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			Achievement.instances.checekSevneAc();
			Achievement.instances.CheckAchiveMentCom();
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement," ",null);
		}
		if(item.name == "RemoveAdd" && !check)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", InAppPurchase);
			Debug.Log("RemoveAdd");
		}
	}
	public override void OnEntryAnimationCompleted() 
	{
	}
	////InApp Purchase
	void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId, string receivedStatus)
	{
		// Only a status string exactly equal to "true" counts as success. Consumable 1 adds
		// _addPurchaseCoins to totalCoins, so 50 saved plus 100 gives 150, and refreshes the
		// label. Non-consumable 1 sets RemoveAdd and disables the button, and 2 sets
		// UnlockChallenge. Other ids only log or do nothing.
		switch(reqType) 
		{
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
			if(receivedStatus == "true")
			{
				switch(requestedId) 
				{
				case "1":
					PlayerPrefs.SetInt("totalCoins",PlayerPrefs.GetInt("totalCoins")+_addPurchaseCoins);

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
				case "2":
					PlayerPrefs.SetInt("UnlockChallenge",1);
					break;
				case "1":
					PlayerPrefs.SetInt("RemoveAdd",1);
					DisableAddButton();
					Debug.Log("InAppNonConsumable: Request 1 completed");
					break;
				case "3":
					break;
				}
			}
			break;
		}
	}
	public void DisableAddButton()
		{
			// The null check lets this run when no remove-ads button is assigned; unlike Start it
			// leaves _RemAds active.
			if(_removeAdd!=null)
			_removeAdd.setDisabled(true);
		}
	public override void OnBackButton() {
		// On the main menu, back sends an ApplicationQuit request instead of loading a screen.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty,null);
	}
}
