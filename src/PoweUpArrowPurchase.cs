/*
 * Lets the player buy super arrows with coins. Start shows the saved SuperArrows count and plays a
 * pop-up sound, and presses are handled only while Settled. The super-arrow button spends saved
 * coins when there are enough. Otherwise it sends a consumable purchase request, like the coins
 * button, and the success callback adds coins. Back returns to ArrowPowerUp, marks the game
 * running and requests the bottom banner.
 */
using UnityEngine;

public class PoweUpArrowPurchase : GUIItemsManager 
{
	public string _loadingScene;
	public AudioClip _buttonPressClip;
	public AudioClip _popUp;
	/// <summary>
	/// Only element 0 is read, as the coin price of one purchase, so the array needs at least one
	/// element.
	/// </summary>
	public int[] _powerUpArrowValue;
	public Transform _coinsText;
	/// <summary>
	/// Number of super arrows one coin purchase adds.
	/// </summary>
	public int _powerUparrow;
	public GUIText _arrowTotalVlaue;
	public int _addPurchaseCoins;

	// Use this for initialization
	void Start ()
	{
		Init();
		_arrowTotalVlaue.text=PlayerPrefs.GetInt("SuperArrows").ToString();
		if(_popUp!=null)
		{
			
		AudioSource.PlayClipAtPoint(_popUp,Vector3.zero);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
		if(item.name =="CoinsButton")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1", InAppPurchase);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"PowerUpArrowPurchasePressed",null);
		}
		if(item.name == "BackButton")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
			_screenManager.LoadScreen("ArrowPowerUp");
			GameManager.instance._gameCurrentStatus=GameManager.eGameStatus.RUNNING;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		}
		if(item.name == "superArrowButton")
		{
			AudioSource.PlayClipAtPoint(_buttonPressClip,Vector3.zero);
	
			// With totalCoins 120, a price of 100 and _powerUparrow 3, SuperArrows rises by 3 and
			// totalCoins drops to 20, and both labels refresh. With 80 coins the in-app request is
			// sent instead.
			if(PlayerPrefs.GetInt("totalCoins")>=_powerUpArrowValue[0])
			{
				PlayerPrefs.SetInt("SuperArrows", PlayerPrefs.GetInt("SuperArrows")+_powerUparrow);
				PlayerPrefs.SetInt("totalCoins",PlayerPrefs.GetInt("totalCoins")-_powerUpArrowValue[0]);
				// _coinsText is a Transform; the label text lives on its guiText component.
				_coinsText.guiText.text=PlayerPrefs.GetInt("totalCoins").ToString();
				_arrowTotalVlaue.text=PlayerPrefs.GetInt("SuperArrows").ToString();
			}
			else
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1", InAppPurchase);
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"PowerUpArrowPurchasePressed",null);
			}
		}
		}
	}
	void InAppPurchase(eEXTERNAL_REQ_TYPE reqType,string requestedId, string receivedStatus)
	{
		switch(reqType) 
		{
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
			if(receivedStatus == "true")
			{
				switch(requestedId) 
				{
				case "1":
					Debug.Log("InAppConsumable: Request 1 completed");
					// The coins added come from GameManager's _addPurchaseCoinsValue, not from a
					// field of this class.
					PlayerPrefs.SetInt("totalCoins",PlayerPrefs.GetInt("totalCoins")+GameManager.instance._addPurchaseCoinsValue);
					_coinsText.guiText.text=PlayerPrefs.GetInt("totalCoins").ToString();
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Flurry,"PowerUpArrowPurchase",null);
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
			if(receivedStatus == "true")
			{
				switch(requestedId) 
				{
				case "1":
					Debug.Log("AllChallenge Unlock"); 
					break;
				case "2":
					Debug.Log("InAppNonConsumable: Request 1 completed");
					break;
				
				case "3":
					break;
				}
			}
			break;
		}
	}
	
	
	public override void OnEntryAnimationCompleted() 
	{

	}
}
