/*
 * Fills its own GUIText with one game-over statistic at start, chosen by inspector flags. Values
 * come from ScoreHandler and ScoreManager on GameManager and from ArrowGenerationManager. If
 * several flags are set, each overwrites the text, and the last one checked wins.
 */
using UnityEngine;

public class ShowGameOverValue : MonoBehaviour {
    
    public bool _showBullEye;
    public bool _showAverageScore;
    public bool _showTotalUsedArrows;
    
    private ArrowGenerationManager mArrowGeneration;
    private ScoreManager mScoremanager;
    // Use this for initialization
    void Start () {
        mArrowGeneration = GameObject.Find( "ArrowGenerationManager" ).GetComponent<ArrowGenerationManager>();
        mScoremanager = GameObject.Find( "GameManager" ).GetComponent<ScoreManager>();
        
        if( _showBullEye ) {
            gameObject.guiText.text = GameObject.Find( "GameManager" ).GetComponent<ScoreHandler>()._bullEyehitCounter.ToString();
        }
        
        if( _showAverageScore ) {
            int lTotalBullEye = mScoremanager.GetGameScore();
            int lTotalArrow = mArrowGeneration._totalUsedArrow;
            // Integer division truncates the result: a score of 250 over 3 arrows shows 83.
            int lAverageScore = lTotalBullEye / lTotalArrow;
            gameObject.guiText.text = lAverageScore.ToString();
        }
        
        if( _showTotalUsedArrows ) {
            gameObject.guiText.text = mArrowGeneration._totalUsedArrow.ToString();
        }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
