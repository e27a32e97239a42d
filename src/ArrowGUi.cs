using UnityEngine;

/// <summary>
/// Only runs the shared Init; Update is empty.
/// </summary>
public class ArrowGUi : GUIItemsManager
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
