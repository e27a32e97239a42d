/*
 * Handles the shop screen's buttons, which read and write coins, the challenge unlock and the
 * super-arrow count in PlayerPrefs. Coin changes go through the totalCoins key and are shown at
 * once in the _coinsText GUIText.
 */
using UnityEngine;

public class ShopPageScreen : GUIItemsManager
{
    public int _sperArrowValue;
    public Transform _coinsText;    
    public AudioClip _buttonPressClip;
    public string _loadingScene;    
    public string _secondloading;
    
    public int _powerUparrow;
    public int[] _powerUpArrowValue;
    
	// Use this for initialization
	void Start () {
        Init();
	}
	
	// Update is called once per frame
	void Update () {	
        
	}

#region EVENT SOLVER
    public override void OnSelectedEvent( GUIItem item ) {
        if( meState == eGUI_ITEMS_MANAGER_STATE.Settled ) {
            // The back target depends on where the shop was opened: in scene index 2 while the
            // game mode is ChallengeMode it loads _secondloading, otherwise _loadingScene.
            if( item.name == "BackButton" ) {
                AudioSource.PlayClipAtPoint( _buttonPressClip, Vector3.zero );
                if( Application.loadedLevel == 2 && GameManager.instance._currentGameMode ==  GameManager.eGameMode.ChallengeMode ) {
                    _screenManager.LoadScreen( _secondloading );
                }
                else {
                    _screenManager.LoadScreen( _loadingScene );
                }
            }
            else if( item.name == "5000CoinsButton" ) {
                AudioSource.PlayClipAtPoint( _buttonPressClip, Vector3.zero );
                // Coins are added directly through addCoins; for example, with 300 coins stored
                // this leaves 5300.
                addCoins( 5000 );
            }
            else if( item.name == "12000CoinsButton" ) {
                AudioSource.PlayClipAtPoint( _buttonPressClip, Vector3.zero );
                addCoins( 12000 );
            }
            else if( item.name == "unlockChallengeButton" ) {
                AudioSource.PlayClipAtPoint( _buttonPressClip, Vector3.zero );
                // Writes the global flag that the challenge list checks, which opens every
                // challenge button whatever the per-challenge flags say.
                PlayerPrefs.SetInt( "UnlockChallenge", 1 );
                Debug.Log( "====" + PlayerPrefs.GetInt( "UnlockChallenge" ) );
            }

            else if( item.name == "superArrowButton" ) {
                AudioSource.PlayClipAtPoint( _buttonPressClip, Vector3.zero );
                // The purchase goes ahead only when the stored coins reach the first entry of
                // _powerUpArrowValue; otherwise only the click plays.
                if (PlayerPrefs.GetInt ("totalCoins") >= _powerUpArrowValue [0]) {
                    
                   // Example: with _powerUparrow 5 and _sperArrowValue 1000, a store of 3000 coins
                   // and 2 arrows becomes 2000 coins and 7 arrows.
                   PlayerPrefs.SetInt( "SuperArrows", PlayerPrefs.GetInt( "SuperArrows" ) + _powerUparrow );
                   PlayerPrefs.SetInt( "totalCoins", PlayerPrefs.GetInt( "totalCoins" ) - _sperArrowValue );
                   _coinsText.guiText.text = PlayerPrefs.GetInt( "totalCoins" ).ToString();
               }
           }
        }
    }

#endregion 
    /// <summary>
    /// Reads, adds and writes back the total, then refreshes the label from the stored value, so
    /// the label shows what was saved.
    /// </summary>
    private void addCoins( int i) {
        PlayerPrefs.SetInt( "totalCoins", PlayerPrefs.GetInt( "totalCoins" ) + i );
        _coinsText.guiText.text = PlayerPrefs.GetInt( "totalCoins" ).ToString();

    }

}
