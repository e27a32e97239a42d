/*
 * Tracks ten achievements as PlayerPrefs flags and reports the earned ones through
 * ExternalInterfaceHandler. Start publishes this component in the static instances field and then
 * resends every achievement already earned. Each unlock method sets its own "...AchiveMentCom" key
 * to 1 only if it is not already 1, and some also check other saved counters or flags. After
 * setting a key, the unlock method calls CheckAchiveMentCom, which resends every earned
 * achievement, not only the new one. Other scripts reach this class through instances, so this
 * Start must run before they call it.
 */
using UnityEngine;

public class Achievement : MonoBehaviour
{

	/// <summary>
	/// Assigned in Start. It stays null until then, so callers such as ChallengeComplete depend on
	/// this object's Start having run first.
	/// </summary>
	public static Achievement instances;

	public GameObject _Achevement;
	GameObject mac;
	void Start ()
	{
		// This is set before the report below so that code triggered by the report can already
		// find the instance.
		instances = this;
		CheckAchiveMentCom ();
	}
 
	void Update ()
	{
 
	}
	/// <summary>
	/// Each key is read on its own and counts as earned only when it equals exactly 1. A missing
	/// key reads as 0. For example, with the first and second keys set, unlocking the fourth sends
	/// "1", "2" and "4". The key strings, including the "Five", "Six" and similar spellings, must
	/// match the ones written by the unlock methods below.
	/// </summary>
	public void CheckAchiveMentCom ()
	{
		if (PlayerPrefs.GetInt ("FirstAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "1", null);
		}
		if (PlayerPrefs.GetInt ("SecondAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "2", null);
		}
		if (PlayerPrefs.GetInt ("ThirdAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "3", null);
		}
		if (PlayerPrefs.GetInt ("FourthAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "4", null);
		}
		if (PlayerPrefs.GetInt ("FiveAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "5", null);
		}
		if (PlayerPrefs.GetInt ("SixAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "6", null);
		}
		if (PlayerPrefs.GetInt ("SevenAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "7", null);
		}
		if (PlayerPrefs.GetInt ("EightAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "8", null);
		}
		if (PlayerPrefs.GetInt ("NineAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "9", null);
		}
		if (PlayerPrefs.GetInt ("TenAchiveMentCom") == 1) {
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Send_Achievement, "10", null);
		}
	}


	public void FirstAchievMent ()
	{
		// This guard makes each unlock idempotent: a repeated call writes nothing and sends
		// nothing.
		if (PlayerPrefs.GetInt ("FirstAchiveMentCom") != 1) {
			PlayerPrefs.SetInt ("FirstAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	public void SecondAchievMent ()
	{
		if (PlayerPrefs.GetInt ("SecondAchiveMentCom") != 1) {
			PlayerPrefs.SetInt ("SecondAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	public void ThirdAchiveMent ()
	{
		// This needs Nochallenge1 through Nochallenge5 all equal to 1. ChallengeComplete sets one
		// of those keys per finished challenge number.
		if (PlayerPrefs.GetInt ("ThirdAchiveMentCom") != 1 && PlayerPrefs.GetInt ("Nochallenge1") == 1 && PlayerPrefs.GetInt ("Nochallenge2") == 1 && PlayerPrefs.GetInt ("Nochallenge3") == 1 && PlayerPrefs.GetInt ("Nochallenge4") == 1 && PlayerPrefs.GetInt ("Nochallenge5") == 1) {
			PlayerPrefs.SetInt ("ThirdAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	public void FourthAchiveMent ()
	{
		if (PlayerPrefs.GetInt ("FourthAchiveMentCom") != 1) {
			PlayerPrefs.SetInt ("FourthAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	public void FifthAchiveMent ()
	{
		if (PlayerPrefs.GetInt ("FiveAchiveMentCom") != 1) {
			PlayerPrefs.SetInt ("FiveAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	public void SixthAchiveMent ()
	{
		if (PlayerPrefs.GetInt ("SixAchiveMentCom") != 1) {
			PlayerPrefs.SetInt ("SixAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	public void SevenAchiveMent ()
	{
		// This unlocks only when the saved total reaches 40. A total of 39 leaves the achievement
		// locked.
		if (PlayerPrefs.GetInt ("SevenAchiveMentCom") != 1 && PlayerPrefs.GetInt ("TotalSuperArrowUsed") >= 40) {
			PlayerPrefs.SetInt ("SevenAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	public void NinthAchiveMent ()
	{
		// This is the same check as the third achievement, extended to Nochallenge1 through
		// Nochallenge15.
		if (PlayerPrefs.GetInt ("NineAchiveMentCom") != 1 && PlayerPrefs.GetInt ("Nochallenge1") == 1 && PlayerPrefs.GetInt ("Nochallenge2") == 1 && PlayerPrefs.GetInt ("Nochallenge3") == 1 && PlayerPrefs.GetInt ("Nochallenge4") == 1 && PlayerPrefs.GetInt ("Nochallenge5") == 1 && PlayerPrefs.GetInt ("Nochallenge6") == 1 && PlayerPrefs.GetInt ("Nochallenge7") == 1 && PlayerPrefs.GetInt ("Nochallenge8") == 1 && PlayerPrefs.GetInt ("Nochallenge9") == 1 && PlayerPrefs.GetInt ("Nochallenge10") == 1 && PlayerPrefs.GetInt ("Nochallenge11") == 1 && PlayerPrefs.GetInt ("Nochallenge12") == 1 && PlayerPrefs.GetInt ("Nochallenge13") == 1 && PlayerPrefs.GetInt ("Nochallenge14") == 1 && PlayerPrefs.GetInt ("Nochallenge15") == 1) {
			PlayerPrefs.SetInt ("NineAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	public void TenAchiveMent ()
	{
		if (PlayerPrefs.GetInt ("TenAchiveMentCom") != 1) {
			PlayerPrefs.SetInt ("TenAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}
	/// <summary>
	/// This re-checks the seventh achievement, then the eighth. EightAchiveMent has no condition of
	/// its own, so its threshold of HithatrickShot at least 20 lives here.
	/// </summary>
	public void checekSevneAc ()
	{
		SevenAchiveMent ();
		if (PlayerPrefs.GetInt ("HithatrickShot") >= 20) {
			EightAchiveMent ();
		}
	}

	public void EightAchiveMent ()
	{
		if (PlayerPrefs.GetInt ("EightAchiveMentCom") != 1) {
			PlayerPrefs.SetInt ("EightAchiveMentCom", 1);
			CheckAchiveMentCom ();
		}
	}

}
