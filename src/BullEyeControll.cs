using UnityEngine;

public class BullEyeControll : GUIItemsManager 
{
	// Use this for initialization
	void Start () 
	{
		Init();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Moves straight to FirstScorePage once the entry animation completes.
	/// </summary>
	public override void OnEntryAnimationCompleted ()
	{
		_screenManager.LoadScreen("FirstScorePage");
	}
	public override void OnExitAnimationCompleted ()
	{
		
	}
	
}
