/*
 * Sets its GUIText once at start from the ScoreManager on GameManager: the multiplier when the
 * flag is set, otherwise the current score as "+ N".
 */
using UnityEngine;

public class addTextValue : MonoBehaviour {
    
    public bool multiplier;
    private ScoreManager mScoreManager;
    private GameObject mGameManager;
    // Use this for initialization
    void Start () {
        mGameManager = GameObject.Find( "GameManager" );
        if( mGameManager != null ) {
            mScoreManager = mGameManager.GetComponent<ScoreManager>();
        }
        
        // If GameManager or its ScoreManager is missing, both branches are skipped and the text
        // keeps its scene value.
        if( multiplier && mScoreManager != null ) {
            // A multiplier of 1 or less shows an empty label, so only values of 2 and up appear.
            if( mScoreManager._multiplier > 1 )
                gameObject.guiText.text = mScoreManager._multiplier.ToString();
            else
                gameObject.guiText.text = string.Empty;
        }
        else if( mScoreManager != null ) {
            gameObject.guiText.text = "+ " + mScoreManager._currentPlayerScore.ToString();
        }
    }
	
	// Update is called once per frame
	void Update () {		
	}
}
