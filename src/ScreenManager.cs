using UnityEngine;

/// <summary>
/// Opens one screen at a time from its list of screen prefabs: LoadScreen lets the open screen
/// exit, then destroys it and opens the named one as "name(Clone)".
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GameObject[] _screens;
	public string defaultScreen;

	private GUIItemsManager mCurrentScreen;
	private string mNextScreen;

	void Start()
	{
		if(!string.IsNullOrEmpty(defaultScreen))
			LoadScreen(defaultScreen);
	}

	public void LoadScreen(string screenName)
	{
		mNextScreen = screenName;
		if(mCurrentScreen == null)
			OpenNext();
		else
			mCurrentScreen.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
	}

	public void OnScreenExited(GUIItemsManager screen)
	{
		if(screen != mCurrentScreen)
			return;
		Destroy(screen.gameObject);
		mCurrentScreen = null;
		OpenNext();
	}

	void OpenNext()
	{
		string screenName = mNextScreen;
		mNextScreen = null;
		if(screenName == null)
			return;
		foreach(GameObject prefab in _screens)
		{
			if(prefab.name != screenName)
				continue;
			GameObject screen = Instantiate(prefab, prefab.transform.position, prefab.transform.rotation) as GameObject;
			screen.transform.parent = transform;
			mCurrentScreen = screen.GetComponent<GUIItemsManager>();
			mCurrentScreen._screenManager = this;
			return;
		}
		Debug.Log("ScreenManager " + name + ": no screen " + screenName);
	}

	public void closeScreenManager()
	{
		if(mCurrentScreen != null)
			Destroy(mCurrentScreen.gameObject);
		Destroy(gameObject);
	}
}
