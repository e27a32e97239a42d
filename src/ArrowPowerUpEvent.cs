/*
 * Drives the super-arrow toggle on the in-game GUI. Start reads saved PlayerPrefs to decide
 * whether the player owns super arrows, records that in mSuperArrowSet, and disables the buy
 * button if so. Each press of ArrowSelectButton then does one of two things. With super arrows
 * owned, it swaps GameManager's arrow type between normal and power-up, spends or refunds one
 * stored super arrow, and switches gravity and the fire effect to match. With none owned, it opens
 * the purchase screen.
 */
using UnityEngine;

public class ArrowPowerUpEvent : GUIItemsManager
{

			public GUIItemButton					_arrowBuyButton;
	public GUIItemButton 					_superarrowButton;
			GameObject 						mpowerupArrow;
	public	GUIText 						_arrowCounttext;
	public bool 							_check;
		
	public	bool 							_checkBuyMeshShow;
	public	float 							_changegravity ;
	public	float 							_defaultgravity;
	
	public 	Texture2D						_normalButton;
	public 	Texture2D						_selectedButton;
	public 	Texture2D						_activeState;
	
	
			/// <summary>
			/// True once Start finds a selected or stored super arrow; it decides whether a press
			/// toggles the arrow or leads to the purchase screen.
			/// </summary>
			bool 							mSuperArrowSet;
	
	
	public AudioClip 						_buttonPressClip;
	void Start ()
	{
		Init();
		
		mpowerupArrow = GameObject.Find("PowerUpArrowsLeft_Value");
		
		// Both checks need _check. A saved selection also repaints the button in its active look,
		// so the toggle shows as on after a reload.
		if(PlayerPrefs.GetInt("SelectedPowerUpArrow") == 1 && _check)
		{
			_superarrowButton.guiTexture.texture =  _activeState ;
			_superarrowButton._texNormalState = 	_activeState ;
			_superarrowButton._texSelectedState = _activeState  ;
			_superarrowButton._texHoverState = 	_activeState  ;
			_arrowBuyButton.setDisabled(true);
			_arrowCounttext.text = PlayerPrefs.GetInt("SuperArrows").ToString();
			mSuperArrowSet = true;
			
		}
		if(PlayerPrefs.GetInt("SuperArrows")!=0 && _check)
		{
			_arrowBuyButton.setDisabled(true);
			_arrowCounttext.text = PlayerPrefs.GetInt("SuperArrows").ToString();
			mSuperArrowSet = true;
			
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		
		if( meState == eGUI_ITEMS_MANAGER_STATE.Settled )
        {
			if(item.name == "ArrowSelectButton")
			{
				if(GameManager.instance._currentArrowType == GameManager.eArrowSelection.NormalArrow )
				{	
					if(mSuperArrowSet)
					{
						AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
						// With no stored arrows (count 0), the press plays the sound but nothing
						// else changes.
						if(PlayerPrefs.GetInt(	"SuperArrows") >= 1)
						{
							GameManager.instance._currentArrowType = GameManager.eArrowSelection.PowerUpArrow;
							
							// Selecting spends an arrow up front: SuperArrows 3 becomes 2 and the
							// counter shows 2. Deselecting below adds it back.
							PlayerPrefs.SetInt("SuperArrows",PlayerPrefs.GetInt("SuperArrows")-1);
							PlayerPrefs.SetInt("TotalSuperArrowUsed",PlayerPrefs.GetInt("TotalSuperArrowUsed")+1);
							PlayerPrefs.SetInt("SelectedPowerUpArrow",1);
							
							_arrowCounttext.text = PlayerPrefs.GetInt("SuperArrows").ToString();
							// Only the vertical gravity changes; x and z are kept.
							Physics.gravity = new Vector3(Physics.gravity.x,_changegravity,Physics.gravity.z);
							
							 _superarrowButton._texNormalState = 	_activeState;
							_superarrowButton._texSelectedState = _activeState ;
							_superarrowButton._texHoverState = 	_activeState;
							
							if(	FireManager.instances != null)
							{
								FireManager.instances.FireActive();
								Debug.Log("FireActive");
							}
						}
					}
				}
				else if(GameManager.instance._currentArrowType ==GameManager.eArrowSelection.PowerUpArrow )
				{
					if(mSuperArrowSet)
					{
						AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
						GameManager.instance._currentArrowType = GameManager.eArrowSelection.NormalArrow;
						// The refund mirrors the spend, so a select followed by a deselect leaves
						// both SuperArrows and TotalSuperArrowUsed where they started.
						PlayerPrefs.SetInt("SuperArrows",PlayerPrefs.GetInt("SuperArrows")+1);
						PlayerPrefs.SetInt("TotalSuperArrowUsed",PlayerPrefs.GetInt("TotalSuperArrowUsed")-1);
						_arrowCounttext.text = PlayerPrefs.GetInt("SuperArrows").ToString();
						Physics.gravity = new Vector3(Physics.gravity.x,_defaultgravity,Physics.gravity.z);
						
						PlayerPrefs.SetInt("SelectedPowerUpArrow",0);
						  _superarrowButton._texNormalState = 	_normalButton ;
						  _superarrowButton._texSelectedState = _selectedButton ;
						  _superarrowButton._texHoverState = 	_selectedButton;
						
						if( FireManager.instances !=null)
						{
							FireManager.instances.FireOff();
						}
					}
				}

			}
			// Runs after the toggle above. That branch only ever turns a normal arrow into a
			// power-up when a super arrow is owned, so this one fires only when none is owned.
			if(item.name == "ArrowSelectButton")
			{
				if(GameManager.instance._currentArrowType == GameManager.eArrowSelection.NormalArrow )
				{	
					if(!mSuperArrowSet)
					{	
						AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
						GameManager.instance._gameCurrentStatus = GameManager.eGameStatus.IDLE;
						_screenManager.LoadScreen("SuperArrowPurchase");
					}
				}
			}
		}
	}
}
