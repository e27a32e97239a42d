/*
 * Places the score display at the point where the target was hit, then moves on to the next score
 * page. Start puts _Score there and gives the entry animation the same end point. When the entry
 * animation completes, FirstScorePage is loaded. When the exit animation completes, the score is
 * added to the player's total through ScoreManager.
 */
using UnityEngine;

public class ShowScoreScreen : GUIItemsManager {
    
    public Transform _addScoretext;
    private ScoreManager mScoreManager;
    private GameObject mGameManager;
    public Transform _Score;
    public MenuItemEntryAnim _entryMenu;
   
    public GameObject[] AweosomeEffect;
    
    // Use this for initialization
    void Start () {
        Init();
        mGameManager = GameObject.Find( "GameManager" );
        if( mGameManager != null ) {
            mScoreManager = mGameManager.GetComponent<ScoreManager>();
        }
        
       _Score.position = new Vector3( EventManager.instance._tragetHitPoint.x, EventManager.instance._tragetHitPoint.y + 0.023f, -8f );
       // The end point equals the start position just set, so the entry animation finishes where
       // the text already stands.
       _entryMenu._EndPos = new Vector3( EventManager.instance._tragetHitPoint.x, EventManager.instance._tragetHitPoint.y + 0.023f, -8f );
       Debug.Log("EventManager.instance._tragetHitPoint=="+EventManager.instance._tragetHitPoint);
    }
	
	// Update is called once per frame
	void Update () {
	}
    #region EVENT SOLVER
    public override void OnEntryAnimationCompleted()
    {
         	_screenManager.LoadScreen( "FirstScorePage" );
	}

	public override void OnExitAnimationCompleted()
    {
    	// mScoreManager stays null when Start found no GameManager, and then nothing is added.
    	if( mScoreManager != null ) {
             mScoreManager.PlayerScoreAdd();
        }
  	}
#endregion
}
