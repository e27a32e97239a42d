using UnityEngine;

/// <summary>
/// Screen with no behaviour beyond the base Init. StageFinishScreen loads it when moving to the
/// next stage.
/// </summary>
public class TransparentScreen : GUIItemsManager {
	
	// Use this for initialization
	void Start () {
        Init();
	}
}
