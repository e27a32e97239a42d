/*
 * Serializable settings for one challenge, edited as an array on CurrentChallengeLoader. Which
 * fields are read depends on the challenge kind and the score kind.
 */
using UnityEngine;

[System.Serializable]
public class Challenge
{
    public enum eChallengeBased
    {

        Arrow_andScoreBased,
        Time_andScoreBased,
        Arrow_and_MoreThanOneShot,
        Arrow_and_ConsectiveShot

    };

    public enum eScoreBase
    {
        Minimum,
        Maximum,
        Equal,
        BetweenTwoValue
    };

    public string _name;

    public eChallengeBased _currentChallengeBased;
    public eScoreBase _currentScoreBased;

    public int _arrowLimit;
    public int _ScoreLimit;
    public int _timeLimit;
    public int _morethanOneShotnumber;
    public int _morethanOneShotLimit;
    public int[] _consectiveShotnumber;
    /// <summary>
    /// Read as an exclusive range, with index 0 as the lower bound and index 1 as the upper bound.
    /// </summary>
    public int[] _betweenTwoValue;
    public int _firstrewardValue;
    public int _secondrewardValue;
}
