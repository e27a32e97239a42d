/*
 * Picks a loading image from "LevelToLoad" and "Restart". After `_delay` seconds it loads the
 * scene whose index is stored in "LevelToLoad". Start sets one mode flag from the current scene
 * index 0, 1 or 2. If a power-up arrow was selected, Start also clears that selection and lowers
 * "TotalSuperArrowUsed" by one. Update loads only once, guarded by `mbLoadingDone`, and resets
 * "FirstTimeLoadPowerUp".
 */
using UnityEngine;

public class LoadingScreens : GUIItemsManager {

	// Use this for initialization
	public Texture _classicModeLoading;
	public Texture _standardModeLoading;
	public GUITexture _loadingImageGuiTexture;
	
	public float _delay = 2.0f;
	
	private float mfStartTime;
	private bool mbLoadingDone = false;
	
	public Texture _RestartLoading;
	public bool _classicMode;
	public bool _challengeMode;
	public bool _GuiMode;
	
	void Start ()
	{
		Init();
		// "LevelToLoad" 1 shows the classic image, or the restart image when "Restart" is 1. A
		// value of 2 shows the standard image, and any other value keeps the assigned texture.
		if(PlayerPrefs.GetInt("LevelToLoad") == 1 && PlayerPrefs.GetInt("Restart")!=1)
		{
			_loadingImageGuiTexture.texture = _classicModeLoading;
		}
		if(PlayerPrefs.GetInt("LevelToLoad") == 1 && PlayerPrefs.GetInt("Restart")==1)
		{
			_loadingImageGuiTexture.texture = _RestartLoading;
		}
		
		if( PlayerPrefs.GetInt("LevelToLoad") == 2 )
		{
			_loadingImageGuiTexture.texture = _standardModeLoading;
		}
		
		mfStartTime = Time.time;
		// A scene index other than 0, 1 or 2 sets no mode flag, and then Update never loads a
		// level.
		if(Application.loadedLevel==0)
		{
			_GuiMode=true;
			if(PlayerPrefs.GetInt("SelectedPowerUpArrow")==1)
			{
				PlayerPrefs.SetInt("SelectedPowerUpArrow",0);
				PlayerPrefs.SetInt("TotalSuperArrowUsed",PlayerPrefs.GetInt("TotalSuperArrowUsed")-1);
			}
		}
		if(Application.loadedLevel==1)
		{
			_classicMode=true;
			if(PlayerPrefs.GetInt("SelectedPowerUpArrow")==1)
			{
				PlayerPrefs.SetInt("SelectedPowerUpArrow",0);
					PlayerPrefs.SetInt("TotalSuperArrowUsed",PlayerPrefs.GetInt("TotalSuperArrowUsed")-1);
			}
		}
		if(Application.loadedLevel==2)
		{
			_challengeMode=true;
			if(PlayerPrefs.GetInt("SelectedPowerUpArrow")==1)
			{
				PlayerPrefs.SetInt("SelectedPowerUpArrow",0);
				PlayerPrefs.SetInt("TotalSuperArrowUsed",PlayerPrefs.GetInt("TotalSuperArrowUsed")-1);
			}
		}
			
	}
	
	// Update is called once per frame
	void Update ()
	{
		// All three branches act the same. With `_delay` 2 and a start at 10 s, the load runs on
		// the first frame at or after 12 s, and `mbLoadingDone` prevents a second load.
		if(_GuiMode && Time.time - mfStartTime >= _delay && !mbLoadingDone)
		{
			Application.LoadLevel(PlayerPrefs.GetInt("LevelToLoad"));
			mbLoadingDone = true;
			PlayerPrefs.SetInt("FirstTimeLoadPowerUp", 0);
		}
		if(_classicMode && Time.time - mfStartTime >= _delay && !mbLoadingDone)
		{
			Application.LoadLevel(PlayerPrefs.GetInt("LevelToLoad"));
			mbLoadingDone = true;
			PlayerPrefs.SetInt("FirstTimeLoadPowerUp", 0);
			Debug.Log("Re==");
		}
		if(_challengeMode && Time.time - mfStartTime >= _delay && !mbLoadingDone)
		{
			Application.LoadLevel(PlayerPrefs.GetInt("LevelToLoad"));
			mbLoadingDone = true;
			PlayerPrefs.SetInt("FirstTimeLoadPowerUp", 0);
		}
	}
}
