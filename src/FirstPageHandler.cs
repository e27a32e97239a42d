using UnityEngine;

/// <summary>
/// Only calls Init and overrides no event handlers.
/// </summary>
public class FirstPageHandler : GUIItemsManager
{
	// Use this for initialization
	void Start ()
	{
		Init();
	}
	
	// Update is called once per frame
	void Update () 
	{	

	}
	
}
