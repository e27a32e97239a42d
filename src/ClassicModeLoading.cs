/*
 * Shows the classic-mode start screen. On a fresh start it moves the listed children to layer 0
 * and enables the start button. When "Restart" is 1, the button stays inactive and the game starts
 * by itself once the entry animation ends.
 */
using UnityEngine;

public class ClassicModeLoading : GUIItemsManager
{
	
	#region Variables
	public Transform[] _child;
	/// <summary>
	/// Becomes true only in changelayer. It gates the start button and blocks the automatic start.
	/// </summary>
	private bool meventwork;
	public AudioClip _buttonPressClip;
	
	#endregion Variables
	// Use this for initialization
	void Start ()
	{
		Init();
		if(PlayerPrefs.GetInt("Restart")!=1)
		{
			changelayer();
		}
	}
	
	#region Required API Implementations
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name=="StartGameButton" && meventwork)
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
				EventManager.instance.InitGame();
				_screenManager.LoadScreen("PauseButton");
				// Marks later loads of this scene as restarts, so they go straight into play
				// without the button.
				PlayerPrefs.SetInt("Restart",1);
				
				
			}
			
		}
		
	}

	#endregion Required API Implementations
	
	private void changelayer()
	{
		for(int i=0;i<_child.Length;i++)
		{
			_child[i].gameObject.layer=0;
		}
		meventwork=true;
	}
	
	
	/// <summary>
	/// Only the restart path starts the game here; a fresh start waits for the button instead.
	/// </summary>
	public override void OnEntryAnimationCompleted()
	{
		if(PlayerPrefs.GetInt("Restart")==1 && meventwork ==false)
		{
			EventManager.instance.InitGame();
			_screenManager.LoadScreen("PauseButton");
		}
	}
	public override void OnBackButton()
	{
		Application.LoadLevel(0);
	}
}
