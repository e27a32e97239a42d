/*
 * Marks one challenge button as finished or unlocked. With `check` false, it disables the button
 * and swaps in the pressed texture when all challenges are unlocked or challenge `i` is flagged.
 * Otherwise it subscribes ChangeLock to the challenge page's unlock delegate. With `check` true
 * and current challenge 15, it disables the button and moves the restart button and menu animation
 * end points to x 0.8.
 */
using UnityEngine;

public class CheckLockChallenge : MonoBehaviour
{
	
	public int i;
	public GUIItemButton _currentButton;
	public bool check;
	private ChallengePage mSchallengePage;
	private GameObject mChallengeObject;
	public GUIItemButton _button;
	public Texture2D _buttonpressedImage;	
	public Transform _restartButton;
	public MenuItemEntryAnim _entryMenu;
	public MenuItemExitAnim _exitMenu;
	// Use this for initialization
	void Start ()
	{
		// `i` is lowered by one before any key is built, so an inspector value of 5 reads
		// "Nochallenge4".
		i=i-1;
		if(!check)
		{
			if(PlayerPrefs.GetInt("UnlockChallenge")==1 ||PlayerPrefs.GetInt("Nochallenge"+i)==1)
			{
				_currentButton.setDisabled(true);
				_button._texSelectedState=_buttonpressedImage;
				_button._texHoverState=_buttonpressedImage;	
			}
		}
		
		
		
		
		if(!check && PlayerPrefs.GetInt("UnlockChallenge")!=1)
		{
			// Depends on the page object keeping the "(Clone)" name that instantiation gives it;
			// when it isn't found, no later unlock reaches this button.
			mChallengeObject=GameObject.Find("ChallengePage(Clone)");
			
			if(mChallengeObject!=null)
			{
				mSchallengePage=mChallengeObject.GetComponent<ChallengePage>();
				mSchallengePage._changelock+=ChangeLock;
			
			}
		
		}
		if(check)
		{
			if(PlayerPrefs.GetInt("CurrentChallenge")==15)
			{
				_currentButton.setDisabled(true);
				_restartButton.position=new Vector3(0.8f,_restartButton.position.y,_restartButton.position.z);
					_entryMenu._EndPos=new Vector3(0.8f,0.1f,0.3f);
					_exitMenu._EndPos=new Vector3(0.8f,0.1f,0.3f);
			}
		
		}
									
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Called through ChallengePage's delegate right after a successful unlock purchase, so the
	/// button changes without reloading the page.
	/// </summary>
	public void ChangeLock()
	{
		_currentButton.setDisabled(true);
		_button._texSelectedState=_buttonpressedImage;
		_button._texHoverState=_buttonpressedImage;
	}
}
