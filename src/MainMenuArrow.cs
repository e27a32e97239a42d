/*
 * Plays a press sound once the entry animation ends, asks the scene's ScreenManager to load
 * _loadingScene, switches itself to Exiting and registers SelfDestroy as the exit-complete
 * callback.
 */
using UnityEngine;

public class MainMenuArrow : GUIItemsManager 
{
	public string _loadingScene;
	public AudioClip _buttonPressClip;
	private ScreenManager mScreenManager;

	private static string _DefaultScreen="OnLaunchScreen";
	// Use this for initialization
	void Start () 
	{
		Init();
		mScreenManager=GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
	}
	
	public override void OnEntryAnimationCompleted() 
	{
		AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);			
		mScreenManager.LoadScreen(_loadingScene);
		// The private static starts as OnLaunchScreen and is switched here before use, so
		// defaultScreen is set to MainMenu on every call.
		if(_DefaultScreen=="OnLaunchScreen")
		{
			_DefaultScreen="MainMenu";
		}
		mScreenManager.defaultScreen=_DefaultScreen;
		State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		onExitCompleteCallBack = SelfDestroy;	
	}
    
    public override void OnExitAnimationCompleted()
	{
	}
    
    private void SelfDestroy() {
        Destroy(gameObject);
    }
}
