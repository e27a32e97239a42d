/*
 * Shows the player's score in a pop-up. Start moves Score_Text to layer 24, calls PlayerScoreAdd
 * on the GameManager's ScoreManager and displays miScore. Entry completion spawns the effect
 * prefab and loads FirstScorePage, and exit puts Score_Text back on layer 0.
 */
using UnityEngine;

public class ScorePopUpEvent : GUIItemsManager
{
	public GUIText _PlayerScore;
	private GameObject mGameScoreManager;
	private ScoreManager mScoreManager;
	private GameObject _scoretext;
	public GameObject AweosomeEffect;
	// Use this for initialization
	void Start () 
	{
		_scoretext=GameObject.Find("Score_Text");
		_scoretext.gameObject.layer=24;
		Init();
		mGameScoreManager=GameObject.Find("GameManager");
		mScoreManager=mGameScoreManager.GetComponent<ScoreManager>();
		mScoreManager.PlayerScoreAdd();
		_PlayerScore.text=mScoreManager.miScore.ToString();

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public override void OnEntryAnimationCompleted() 
	{
		Instantiate(AweosomeEffect,AweosomeEffect.transform.position,AweosomeEffect.transform.rotation);
		_screenManager.LoadScreen("FirstScorePage");
	}
	public override void OnExitAnimationCompleted()
	{
		_scoretext.gameObject.layer=0;
	}

}
