using UnityEngine;

/// <summary>
/// Start is empty and does not call Init.
/// </summary>
public class IndiEvent : GUIItemsManager {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
