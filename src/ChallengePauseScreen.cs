/*
 * Handles the pause menu of a challenge level. Start finds the ChallengesLoader and ScoreManager
 * on GameManager objects by path, picks the best-score key from `isSideViewGame`, and finds the
 * loading image. In the Settled state, Resume returns to play. Restart reloads the current scene
 * and Menu loads scene 0. ResetGame clears stage, level and score before reloading.
 */
#region NameSpaces

using UnityEngine;

#endregion

public class ChallengePauseScreen : GUIItemsManager
{
	
	
	
	#region Variables
	
	public bool isSideViewGame;
	
	
	
	
	private string mBestScoreKey;
	
	private ChallengesLoader _challengeLoader;
	private ScoreManager _scoreManager;
	private GUITexture _loadingScreen;
	public AudioClip _buttonPressClip;
	
	#endregion Variables

	#region Events
	private void Start()
	{
		Init();
		_challengeLoader = GameObject.Find("/GameManager/LevelManager").GetComponent<ChallengesLoader>();
		_scoreManager = GameObject.Find("GameManager").GetComponent<ScoreManager>();
		if (isSideViewGame)
			mBestScoreKey = "SideViewBest";
		else
			mBestScoreKey = "FPSBest";
		
		_loadingScreen = GameObject.Find ("Image_Loading").guiTexture;
	}

	#region Required API Implementations
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "Resume")
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
				_screenManager.LoadScreen("PauseButton");
				// Resume restores the default game layer and shows "ArrowPowerUp" again on the
				// ScreenManager of the "ArrowPowerUpManager" object.
				GameManager.instance.ChangeDefaultLayer();
				GameObject arrowManager=GameObject.Find("ArrowPowerUpManager");
				ScreenManager screenmanage=arrowManager.GetComponent<ScreenManager>();
				screenmanage.LoadScreen("ArrowPowerUp");
				
			
			}
			else if(item.name == "Restart")
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
				_challengeLoader.ResetLevelIndex();
				_screenManager.LoadScreen("LoadingScreen");
				_loadingScreen.enabled = true;
				
				// Leaving mid-level with a power-up arrow selected, while LoadPowerUp still
				// reports a super arrow as added, returns one "SuperArrows" before the reload.
				// Menu repeats this, ResetGame does not.
				if(GameManager.instance._currentArrowType == GameManager.eArrowSelection.PowerUpArrow && LoadPowerUp.instances._addArrowSuperArrow)
				{
					PlayerPrefs.SetInt("SuperArrows", PlayerPrefs.GetInt("SuperArrows") + 1);
				}
				Application.LoadLevel(Application.loadedLevel);
			}
			else if(item.name == "Menu")
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
				_challengeLoader.ResetLevelIndex();
				_screenManager.LoadScreen("LoadingScreen");
				_loadingScreen.enabled = true;
				
				if(GameManager.instance._currentArrowType == GameManager.eArrowSelection.PowerUpArrow && LoadPowerUp.instances._addArrowSuperArrow)
				{
					PlayerPrefs.SetInt("SuperArrows", PlayerPrefs.GetInt("SuperArrows") + 1);
				}
				Application.LoadLevel(0);
			}
			else if(item.name == "ResetGame")
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
				// ResetGame clears the stage index and the score as well, where Restart and Menu
				// reset only the level index.
				_challengeLoader.ResetStageIndex();
				_challengeLoader.ResetLevelIndex();
				_scoreManager.ResteScore();
				_screenManager.LoadScreen("LoadingScreen");
				_loadingScreen.enabled = true;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
	#endregion Required API Implementations
	#endregion Events
}
