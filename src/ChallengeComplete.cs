/*
 * Runs once when a challenge ends. It marks the current challenge number as done, may ask the
 * external interface for an app rating, and then re-evaluates the two achievements that depend on
 * those done flags.
 */
using UnityEngine;

public class ChallengeComplete : MonoBehaviour
{

	public int _reviewCounter;
 
	void Start ()
	{

		int challengeLevel = PlayerPrefs.GetInt ("CurrentChallenge");
		// For example, CurrentChallenge 3 writes Nochallenge3 = 1. This must happen before the
		// achievement checks below, which read these keys.
		PlayerPrefs.SetInt ("Nochallenge" + challengeLevel, 1);
		// The rating request is sent only when ReviewPoint exceeds _reviewCounter and no review is
		// recorded. ReviewPoint is reset to 0 right away, and reviewComplete is set only when the
		// callback reports RateApplication.
		if (PlayerPrefs.GetInt ("ReviewPoint") > _reviewCounter && PlayerPrefs.GetInt ("reviewComplete") != 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, InAppPurchase);
			PlayerPrefs.SetInt ("ReviewPoint", 0);
		}
		Achievement.instances.ThirdAchiveMent ();
		Achievement.instances.NinthAchiveMent ();
	}

	void Update ()
	{
 
	}

	// Private Functions 
	void InAppPurchase (eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		switch (reqType) {

		case eEXTERNAL_REQ_TYPE.RateApplication : 
			PlayerPrefs.SetInt ("reviewComplete", 1);
			break;
		}

	}
}
