/*
 * Shows the in-game pause button. Awake requests a bottom banner ad and deactivates background
 * ads, and Start puts the splash and level-up objects on layer 0. A press while the game is
 * running opens the pause screen for the current scene, pauses the game and moves those objects to
 * layer 24. When this screen's entry animation completes, the game resumes.
 */
using UnityEngine;

public class PauseButton : GUIItemsManager
{
	public bool _startEvent;
	GameObject msplashImage;
	GameObject mlevelUp;
	public AudioClip _buttonPressClip;
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds=eEXTERNAL_BackGround_FullAds.Deactivate;
	}
	void Start () 
	{
		if(_startEvent)
		{
		}
		Init();
		msplashImage=GameObject.Find("levelChangeSplashImage");
		mlevelUp=GameObject.Find("LevelUp");
		
		if(msplashImage!=null)
		{
			msplashImage.gameObject.layer=0;
		}
			if(mlevelUp!=null)
		{
			mlevelUp.gameObject.layer=0;
		}
	}
	
	
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name =="Pause")
		{
			if(GameManager.instance._gameCurrentStatus==GameManager.eGameStatus.RUNNING)
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);//Button click event
				// Scene index 1 opens Pause Screen, and every other scene opens challengePause.
				if(Application.loadedLevel==1)//First page Pause Screen
				{
					_screenManager.LoadScreen("Pause Screen");
				}
				else
				{
					_screenManager.LoadScreen("challengePause");
				}
				EventManager.instance.OnGamePause();
				GameManager.instance.SetGameStatus(GameManager.eGameStatus.PAUSED);
				GameManager.instance.ChangeLayer();
				// Scene 2 also switches the ArrowPowerUpManager's ScreenManager to DefaultPowerup;
				// PauseScreen's Resume switches it back to ArrowPowerUp.
				if(Application.loadedLevel==2)//Second page Arrow Power UP
				{
					GameObject tArrowPower=GameObject.Find("ArrowPowerUpManager");
					ScreenManager tArrowScreenManager=tArrowPower.GetComponent<ScreenManager>();
					tArrowScreenManager.LoadScreen("DefaultPowerup");
				}
			
			if(msplashImage!=null)
			{
				// Start resets these objects to layer 0; they stay on layer 24 while paused.
				msplashImage.gameObject.layer=24;
			}
			if(mlevelUp!=null)//LevelUp
			{
				mlevelUp.gameObject.layer=24;
			}
			}
		}
		}
	}
	public override void OnEntryAnimationCompleted() 
	{
		EventManager.instance.OnGameResume();
		GameManager.instance.SetGameStatus(GameManager.eGameStatus.RUNNING);
	}
	public override void OnBackButton() {
		_screenManager.LoadScreen("Pause Screen");
		 
	}
}
