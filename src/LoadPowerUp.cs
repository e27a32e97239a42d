/*
 * Switches the power-up panel on its own ScreenManager between "ArrowPowerUp" and "DefaultPowerup"
 * in response to EventManager load and unload events. The latest started instance is exposed
 * statically. `_addArrowSuperArrow` is true after a load and false after an unload. The challenge
 * pause screen reads it to decide whether to return a super arrow.
 */
using UnityEngine;

public class LoadPowerUp : MonoBehaviour
{
	private ScreenManager mScreenManager;
	public static LoadPowerUp instances;
	public bool _addArrowSuperArrow;
	
	// Use this for initialization
	void Start ()
	{
		// A later Start replaces this reference, so `instances` points at the last one started.
		instances = this;
		mScreenManager=this.gameObject.GetComponent<ScreenManager>();
		EventManager.instance._loadPower+=LoadArrowPower;
		EventManager.instance._unloadPower+=UnloadPowerup;
		_addArrowSuperArrow=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
	
	public void LoadPower1()
	{
		mScreenManager.LoadScreen("ArrowPowerUp");
	}
	
	public void LoadArrowPower()
	{
		mScreenManager.LoadScreen("ArrowPowerUp");
		_addArrowSuperArrow=true;
	}
	
	public void UnloadPowerup()
	{
		mScreenManager.LoadScreen("DefaultPowerup");
		_addArrowSuperArrow=false;
	}
}
