using UnityEngine;

public class LoadScene : MonoBehaviour
{
	public ScreenManager _screenManager;
	public GameObject _mainScreenManager;
	public string _defaultScreen;
	
	// Use this for initialization
	void Awake ()
	{
	
	}
	
	// Use this for initialization
	void Start ()
	{
		// On a restart, defaultScreen must be set before the manager is enabled so that it opens
		// _defaultScreen, and the game starts at once.
		if(PlayerPrefs.GetInt("Restart")==1)
		{
			_screenManager.defaultScreen=_defaultScreen;
			this._screenManager.enabled=true;
			EventManager.instance.InitGame();
		}
		else
		{
			// The screen manager is enabled only here.
			this._screenManager.enabled=true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	

	}
	
}
