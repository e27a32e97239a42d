/*
 * Spawns a copy of the high-score prefab with a sound when it starts, then loads DefaultPowerup
 * once the entry animation finishes.
 */
using UnityEngine;

public class NewScoreEvent : GUIItemsManager 
{
	public GameObject _newHighScore;
	public AudioClip _highScoreClip;
	// Use this for initialization
	void Start () 
	{
		Init();
		if(_newHighScore!=null)
		{
			Instantiate(_newHighScore,_newHighScore.transform.position,_newHighScore.transform.rotation);

			AudioSource.PlayClipAtPoint(_highScoreClip,Vector3.zero);
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	public override void OnEntryAnimationCompleted() 
	{
		_screenManager.LoadScreen("DefaultPowerup");
	}
}
