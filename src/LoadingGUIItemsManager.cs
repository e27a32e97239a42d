/*
 * Loading screen GUI that hides banner ads, turns background ads off, and opens MainMenu three
 * seconds after its entry animation.
 */
using UnityEngine;

public class LoadingGUIItemsManager : GUIItemsManager
{
	
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest( eEXTERNAL_REQ_TYPE.Hide_Banner_Ads , string.Empty ,  null);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
	}
	
	// Use this for initialization
	void Start ()
	{
		Init();
	}

	public override void OnEntryAnimationCompleted ()
	{
		// Invoke finds LoadEvent by its name string, so renaming that method stops the delayed
		// call.
		Invoke("LoadEvent",3);
	}
	void LoadEvent()
	{
		_screenManager.LoadScreen("MainMenu");
	}
}
