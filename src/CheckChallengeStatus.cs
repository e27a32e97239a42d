/*
 * Decides whether a challenge, picked by its 1-based number, has been met. It compares
 * ScoreManager or GameManager figures with that challenge's settings from the
 * CurrentChallengeLoader on the same object. Score challenges test the total against one limit or
 * a range. The consecutive-shot kind searches the recorded shot list for the challenge's pattern.
 * The more-than-one-shot kind compares a counter with a limit. Start must run before
 * CheckChallengeComplete, since it looks up both components.
 */
using UnityEngine;

public class CheckChallengeStatus : MonoBehaviour
{
	//connecting  variables
    CurrentChallengeLoader mScurrentChallenge;
    GameObject mGameManager;
    ScoreManager mScoremanager;

    bool check;

    void Start()
    {
        mScurrentChallenge = this.gameObject.GetComponent<CurrentChallengeLoader>();
        mGameManager = GameObject.Find("GameManager");
        mScoremanager = mGameManager.GetComponent<ScoreManager>();
    }
	
    /// <summary>
    /// pichallenge is 1-based, so challenge 1 reads _Challenge[0].
    /// </summary>
    public bool CheckChallengeComplete(int pichallenge)
    {
        // Only the arrow-and-score kind uses this total. The time kind reads
        // GameManager.instance._playerScore instead.
        int totalscore = mScoremanager.GetGameScore();

        Debug.Log("Total Used Arrow =="+mScoremanager._totalUseArrow);
        switch (mScurrentChallenge._Challenge[pichallenge - 1]._currentChallengeBased)
        {

        case (Challenge.eChallengeBased.Arrow_andScoreBased):
           
                switch (mScurrentChallenge._Challenge [pichallenge - 1]._currentScoreBased) {
            
                // Maximum means strictly above the limit, so a score equal to the limit fails.
                case (Challenge.eScoreBase.Maximum):

                        if (totalscore > mScurrentChallenge._Challenge [pichallenge - 1]._ScoreLimit) {
                                Debug.Log ("CHALLENGE COMPLETE");
                                return true;
                        } else {
                                Debug.Log ("CHALLENGE NOT COMPLETE");
                                return false;
                        }

                case(Challenge.eScoreBase.Equal):

                        if (totalscore == mScurrentChallenge._Challenge [pichallenge - 1]._ScoreLimit) {
                                return true;
                        } else {
                                return false;
                        }

                // Both bounds are exclusive. With [100, 200], a score of 150 passes and scores of
                // 100 or 200 fail.
                case(Challenge.eScoreBase.BetweenTwoValue):

                        if (totalscore > mScurrentChallenge._Challenge[pichallenge - 1]._betweenTwoValue[0] && totalscore < mScurrentChallenge._Challenge[pichallenge - 1]._betweenTwoValue[1]) {
                                return true;
                        } else {
                                return false;
                        }

                // Minimum means strictly below the limit.
                case(Challenge.eScoreBase.Minimum):

                        if (totalscore < mScurrentChallenge._Challenge [pichallenge - 1]._ScoreLimit) {
                                return true;
                        } else {
                                return false;
                        }

                default:

                        return false;
                }

        case(Challenge.eChallengeBased.Time_andScoreBased):	
                        
                switch (mScurrentChallenge._Challenge [pichallenge - 1]._currentScoreBased) {
                    
                    case (Challenge.eScoreBase.Maximum):
                        
                        if (GameManager.instance._playerScore> mScurrentChallenge._Challenge [pichallenge - 1]._ScoreLimit) {
                            return true;
                        } else {
                            return false;
                        }
                        
                    case(Challenge.eScoreBase.Equal):
                        
                        if (GameManager.instance._playerScore == mScurrentChallenge._Challenge [pichallenge - 1]._ScoreLimit) {
                            return true;
                        } else {
                            return false;
                        }
                        
                    case(Challenge.eScoreBase.BetweenTwoValue):
                        
                        if (GameManager.instance._playerScore > mScurrentChallenge._Challenge[pichallenge - 1]._betweenTwoValue[0] && GameManager.instance._playerScore < mScurrentChallenge._Challenge[pichallenge - 1]._betweenTwoValue[1]) {
                            return true;
                        } else {
                            return false;
                        }
                        
                    case(Challenge.eScoreBase.Minimum):
                        
                        if (GameManager.instance._playerScore < mScurrentChallenge._Challenge [pichallenge - 1]._ScoreLimit) {
                            return true;
                        } else {
                            return false;
                        }
                        
                    default:
                        
                        return false;
                }

        case(Challenge.eChallengeBased.Arrow_and_ConsectiveShot):

                                Debug.Log("Total Used Arrow =="+mScoremanager._totalUseArrow);

                                // Overwrites the stored challenge's arrow limit with the arrows
                                // used, and that same Challenge object is what
                                // CurrentChallengeLoader reads from.
                                mScurrentChallenge._Challenge[pichallenge - 1]._arrowLimit =mScoremanager._totalUseArrow;
                                // Tries each start from 0 to (arrows used - pattern length) and
                                // stops at the first one where the whole pattern matches.
                                check = false;
                                // With 5 arrows used and a 3-shot pattern, starts 0, 1 and 2 are
                                // tried, each comparing _consectiveShot[i] to
                                // _consectiveShot[i+2].
                                for(int i=0;!check && i<=mScurrentChallenge._Challenge[pichallenge - 1]._arrowLimit - mScurrentChallenge._Challenge[pichallenge - 1]._consectiveShotnumber.Length;i++)
                                {

                                    for(int j=0;j<mScurrentChallenge._Challenge[pichallenge - 1]._consectiveShotnumber.Length;j++)
                                    {

                                        // A start counts only if every element matches. The last
                                        // comparison made decides check.
                                        if(mScoremanager._consectiveShot[i + j]==mScurrentChallenge._Challenge[pichallenge - 1]._consectiveShotnumber[j])
                                        {
                                            check = true;
                                        }
                                        else
                                        {
                                            // Setting j past the end ends the inner loop at the
                                            // first mismatch and leaves check false, so the next
                                            // start is tried.
                                            j = mScurrentChallenge._Challenge[pichallenge - 1]._consectiveShotnumber.Length; 
                                            check= false;
                                        }
                                        
                                    }



                                }

                                if(check== true)
                                {
                                    return true;
                                }
                            
                            else
                            {
                                    return false;
                            }

        case(Challenge.eChallengeBased.Arrow_and_MoreThanOneShot):
            // Met when the counter reaches the limit or exceeds it.
            if (mScoremanager._MorethanOneShotnumberlimit >= mScurrentChallenge._Challenge [pichallenge - 1]._morethanOneShotLimit) {
                                Debug.Log("Challenge Complete");
                    return true;
                } else {
                                Debug.Log("Challenge Not Complete");
                    return false;
                }
                
        default:

            return false;

        }

    }
}
