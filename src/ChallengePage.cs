/*
 * Runs the challenge selection page. On start it makes a copy of the `_scrollManager` prefab and
 * keeps that copy's ScreenManager. It also disables the unlock button when the stored
 * "UnlockChallenge" or "Nochallenge14" flag is 1. Button presses play a click sound, then either
 * return to the main menu or send an in-app purchase request. Returning to the menu closes the
 * copied scroll screen manager first. Purchase results come back through InAppPurchase. A
 * confirmed unlock stores the flag, disables the button and invokes `_changelock`.
 * CheckLockChallenge components subscribe to `_changelock` so their own buttons update at the same
 * moment.
 */
#region NameSpaces

using UnityEngine;
using System.Collections.Generic;


#endregion

public class ChallengePage : GUIItemsManager
{
	#region Variables
	
	public delegate void changelock();
	public AudioClip _buttonPressClip;
	public GameObject _scrollManager;
	private ScreenManager mScreenManager;
	public GUIItemButton _unlockButton;

	/// <summary>
	/// CheckLockChallenge.Start adds handlers here after finding this page by its "(Clone)" object
	/// name. InAppPurchase invokes it after non-consumable purchase "2" reports success.
	/// </summary>
	public changelock _changelock;
	/// <summary>
	/// Number of coins added to "totalCoins" when consumable purchase "1" reports success.
	/// </summary>
	public int _addPurchaseCoins;
	
	public GUIText _coinsText;
	
	
	#endregion
	
	#region Events
	private void Start()
	{
		Init();
		if(_scrollManager!=null)
		{
			// The prefab is copied rather than used in place, so `mScreenManager` refers to the
			// new instance. It stays null when `_scrollManager` is unassigned.
			GameObject _scrollmanagergame=GameObject.Instantiate(_scrollManager,_scrollManager.transform.position,_scrollManager.transform.rotation) as GameObject;
			mScreenManager=_scrollmanagergame.GetComponent<ScreenManager>();
		}
		if(PlayerPrefs.GetInt("UnlockChallenge")==1 ||PlayerPrefs.GetInt("Nochallenge14")==1)
		{
			_unlockButton.setDisabled(true);	
		}
		
		
		
	}
	
	#region Required API Implementations
	public override void OnSelectedEvent(GUIItem item)
	{
		// Only the back button waits for the Settled state; the unlock and coin buttons below
		// respond in any state.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "BackButton")
			{
				AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
				mScreenManager.closeScreenManager();
				_screenManager.LoadScreen("MainMenu");
				if(FadeOut.instances!=null)
				{
					FadeOut.instances._fadeOut=true;	
				}
				
			}
		}
		if(item.name=="unlockButton")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			// Asks for non-consumable product "2" and names InAppPurchase as the callback that
			// receives the request type, the id and a status string.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable,"2",InAppPurchase); 
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"UnlockButtonPressed");
			
		}
		if(item.name=="CoinsButton")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",InAppPurchase); 
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"CoinsButtonPressed");
		}
		
	}
	
	public void CloseSubScreenManager()
	{
		mScreenManager.closeScreenManager();
		_screenManager.LoadScreen("MainMenu");
	}
	#endregion Required API Implementations
	
	private static Dictionary<string, int> CoinsPurchase;
	private static Dictionary<string, int> AchivePurchase;
	
	void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		
		// Success is only a status string equal to "true", and ids are matched as strings.
		// Consumable "1" adds `_addPurchaseCoins` and refreshes the label. Non-consumable "2"
		// unlocks all challenges, and non-consumable "1" sets "RemoveAdd".
		switch(reqType)
		{
			case eEXTERNAL_REQ_TYPE.InAppConsumable:
				if(receivedStatus=="true")
				{
					switch(requestedId)
					{
						case "1":
							PlayerPrefs.SetInt("totalCoins",PlayerPrefs.GetInt("totalCoins")+_addPurchaseCoins);
							_coinsText.guiText.text=PlayerPrefs.GetInt("totalCoins").ToString();
							ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"CoinsPurchase", null);
							break;
						case "2":
							Debug.Log("InAppConsumable: Request 2 completed");
						break;
						case "3":
						break;
						
						}
				}
			break;
			
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				if(receivedStatus=="true")
				{
					switch(requestedId)
					{
						case "2":
							Debug.Log("AllChallenge Unlock");
							PlayerPrefs.SetInt("UnlockChallenge",1);
							_unlockButton.setDisabled(true);
							_changelock();	
						break;
						case "1":
							PlayerPrefs.SetInt("RemoveAdd",1);
						break;
						case "3":
						break;
						}
					
				}
			break;
		}
			
	}

	
	/// <summary>
	/// Device back key does the same as the BackButton item but skips the Settled check.
	/// </summary>
	public override void OnBackButton()
	{
		AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
		mScreenManager.closeScreenManager();
		_screenManager.LoadScreen("MainMenu");
		if(FadeOut.instances!=null)
		{
			FadeOut.instances._fadeOut=true;	
		}
	}
	#endregion Events

}
