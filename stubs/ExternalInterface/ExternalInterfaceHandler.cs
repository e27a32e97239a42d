// Stand-in for the native platform bridge (ads, in-app purchases, analytics, achievements, app
// rating). The real bridge talks to the phone's store and services; this one records each request
// and answers at once. Purchases answer unpaid unless a test's own call says otherwise.
using System.Collections.Generic;
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	Hide_Banner_Ads,
	Show_Banner_Bottom_Ads,
	Show_FullScreen_Ads,
	InAppConsumable,
	InAppNonConsumable,
	Send_Flurry,
	Send_Achievement,
	Show_Achievement,
	RateApplication,
	ApplicationQuit,
}

public enum eEXTERNAL_BackGround_FullAds { Activate, Deactivate }

public enum eEXTERNAL_Build_Type { Free, Premium, Custom }

public class ExternalInterfaceHandler
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	static ExternalInterfaceHandler instance;
	public static ExternalInterfaceHandler Instance
	{
		get { if (instance == null) instance = new ExternalInterfaceHandler(); return instance; }
	}

	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;
	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;

	/// <summary>Every request so far, in order, as "Type id".</summary>
	public readonly List<string> Requests = new List<string>();
	public bool BannerShown;
	bool mPayNext;

	/// <summary>Forgets everything: a new bridge, as at the app's start.</summary>
	public static void Reset() { instance = null; }

	/// <summary>Only a test calls this: the next purchase answers paid.</summary>
	public void PayNextPurchase() { mPayNext = true; }

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ReceivedCallBack callBack = null)
	{
		Requests.Add(reqType + " " + requestedId);
		Debug.Log("[platform] " + reqType + " " + requestedId);
		if (reqType == eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads) BannerShown = true;
		if (reqType == eEXTERNAL_REQ_TYPE.Hide_Banner_Ads) BannerShown = false;
		if (callBack == null) return;
		string answer = "true";
		if (reqType == eEXTERNAL_REQ_TYPE.InAppConsumable || reqType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
		{
			answer = mPayNext ? "true" : "false";
			mPayNext = false;
		}
		callBack(reqType, requestedId, answer);
	}
}
