using UnityEngine;
using System.Collections;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Idle,
	Entering,
	Settled,
	Exiting,
}

/// <summary>
/// Base of every screen. Init runs the items' entry animations, then the screen is Settled;
/// setting State to Exiting runs the exit animations, then the exit callbacks. Clicks on the
/// screen's items arrive in OnSelectedEvent.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public delegate void ExitCompleteCallBack();

	// Set by the ScreenManager that opened this screen.
	public ScreenManager _screenManager;
	public ExitCompleteCallBack onExitCompleteCallBack;

	protected eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Idle;

	public eGUI_ITEMS_MANAGER_STATE State
	{
		get { return meState; }
		set
		{
			if(meState == value)
				return;
			meState = value;
			if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting)
				StartCoroutine(PlayExit());
		}
	}

	public void Init()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine(PlayEntry());
	}

	void Update()
	{
		checkBackButton();
	}

	public void checkBackButton()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
			OnBackButton();
	}

	// The screen's Start has finished (it may set _EndPos) before the animations run.
	IEnumerator PlayEntry()
	{
		yield return null;
		MenuItemEntryAnim[] anims = GetComponentsInChildren<MenuItemEntryAnim>();
		foreach(MenuItemEntryAnim anim in anims)
			anim.Play();
		while(meState == eGUI_ITEMS_MANAGER_STATE.Entering && !AllDone(anims))
			yield return null;
		if(meState != eGUI_ITEMS_MANAGER_STATE.Entering)
			yield break;
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted();
	}

	// Waits a frame, so a callback set right after State = Exiting is still called.
	IEnumerator PlayExit()
	{
		yield return null;
		MenuItemExitAnim[] anims = GetComponentsInChildren<MenuItemExitAnim>();
		foreach(MenuItemExitAnim anim in anims)
			anim.Play();
		while(!AllDone(anims))
			yield return null;
		OnExitAnimationCompleted();
		if(onExitCompleteCallBack != null)
			onExitCompleteCallBack();
		if(_screenManager != null)
			_screenManager.OnScreenExited(this);
	}

	static bool AllDone(MenuItemAnim[] anims)
	{
		foreach(MenuItemAnim anim in anims)
			if(anim != null && !anim.IsDone)
				return false;
		return true;
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	public virtual void OnBackButton()
	{
	}
}
