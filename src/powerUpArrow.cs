/*
 * Awake disables the super-arrow buy button whenever the stored SuperArrows value is nonzero, and
 * Start looks up the arrows-left display object.
 */
using UnityEngine;

public class powerUpArrow : MonoBehaviour
{
	
	public GUIItemButton _arrowBuyButton;
	
	public GUIText _arrowCounttext;

	int i;
	GameObject mpowerupArrow;
	
	// Use this for initialization
	void Awake ()
	{
		if (PlayerPrefs.GetInt ("SuperArrows") != 0) {
			_arrowBuyButton.setDisabled (true);
		}

	}

	void Start(){
		mpowerupArrow = GameObject.Find ("PowerUpArrowsLeft_Value");

	
	
	}

	void Update ()
	{
	}
}
