/*
 * Pushes the current challenge's settings into the running game. The challenge number stored in
 * PlayerPrefs picks an entry from the inspector array. Its limits are copied into ChallengeManager
 * and ScoreManager, and a reward value is chosen for GameManager.
 */
using UnityEngine;

public class CurrentChallengeLoader : MonoBehaviour
{
    //Manual variables

    public Challenge[] _Challenge;


    //connecting variables
    GameObject mGgameManager;
	ScoreManager mSscoreManager;

	
	void Start()
    {
	}
	
    public void LoadCurrentChallenge()
    {
        mGgameManager = GameObject.Find("GameManager");
        mSscoreManager = mGgameManager.GetComponent<ScoreManager>();

       ChallengeManager manager = this.gameObject.GetComponent<ChallengeManager>();

       // A 1-based number, so challenge 3 reads _Challenge[2].
       int currentchallenge = PlayerPrefs.GetInt("CurrentChallenge");
       manager._weoponLimit = _Challenge[currentchallenge - 1]._arrowLimit;
                    
       manager._morethanOneShotnumber = _Challenge[currentchallenge - 1]._morethanOneShotnumber;
       mSscoreManager.morethanOneShot = _Challenge[currentchallenge - 1]._morethanOneShotnumber;
       manager._timeLimit = _Challenge[currentchallenge - 1]._timeLimit;

        // A flag of 1 under Nochallenge plus the number selects the second reward, and 0,
        // including an absent key, selects the first. Any other value leaves the reward unchanged.
        if (PlayerPrefs.GetInt("Nochallenge" + currentchallenge) == 1) {
          GameManager.instance._rewardsValue= _Challenge[currentchallenge - 1]._secondrewardValue;
        }
        if (PlayerPrefs.GetInt("Nochallenge" + currentchallenge) == 0) {
            GameManager.instance._rewardsValue = _Challenge[currentchallenge - 1]._firstrewardValue;
        }  

    }
}
