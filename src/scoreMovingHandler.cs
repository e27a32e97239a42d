/*
 * Each frame, this object's distance to the Score_Text object is checked, and once it is within
 * 0.1 units, the ScoreGuiManager's screen manager loads FirstScorePage.
 */
using UnityEngine;

public class scoreMovingHandler : MonoBehaviour
{

	public GameObject _TargetObject;
	public GameObject scoremangerObject;

	public ScreenManager _mscreenManager;

	void Start ()
	{
		_TargetObject = GameObject.Find ("Score_Text");
		scoremangerObject = GameObject.Find ("ScoreGuiManager");
		_mscreenManager = scoremangerObject.GetComponent<ScreenManager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{


		// This condition holds on every frame the objects stay close, so LoadScreen is requested
		// repeatedly until they separate.
		if (_TargetObject != null && scoremangerObject != null && _mscreenManager != null && Vector3.Distance (_TargetObject.transform.position, this.transform.position) < 0.1f) {

			_mscreenManager.LoadScreen ("FirstScorePage");
			print("change1");
		
		} 
	}

}
