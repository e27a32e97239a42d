/*
 * Counts classic plays in PlayerPrefs. It asks for an app rating once the review counter passes
 * `_reviewCounter`, unless a rating callback was already recorded.
 */
using UnityEngine;

public class ClassicGamePlayCounter : MonoBehaviour
{
	public int _reviewCounter;
	void Start ()
	{
		PlayerPrefs.SetInt("TotalGamePlay",PlayerPrefs.GetInt("TotalGamePlay")+1);
		
		PlayerPrefs.SetInt("ReviewPoint",PlayerPrefs.GetInt("ReviewPoint")+1);
		
		// With `_reviewCounter` 5, the request fires on the sixth start since the last reset, and
		// then "ReviewPoint" returns to 0.
		if(PlayerPrefs.GetInt("ReviewPoint") >_reviewCounter && PlayerPrefs.GetInt("reviewComplete")!=1){
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication, string.Empty, InAppPurchase);
			PlayerPrefs.SetInt("ReviewPoint",0);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
		private void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		
		switch(reqType)
		{
			// Any RateApplication callback, whatever its status, sets "reviewComplete" and stops
			// further prompts.
			case eEXTERNAL_REQ_TYPE.RateApplication:
			PlayerPrefs.SetInt("reviewComplete",1);
			break;
		}
	}
}
