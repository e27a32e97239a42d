/*
 * Runs the settings screen's sound and tutorial toggles, each stored as a 0/1 flag in PlayerPrefs
 * under SoundOff and TutorialOff. Start makes the button artwork match the saved flags.
 * OnSelectedEvent flips a flag, swaps the artwork and, for sound, sets AudioListener.volume. The
 * back button returns to MainMenu.
 */
using UnityEngine;

public class SettingsPageEvent : GUIItemsManager
{    
    public Texture _soundOnImage;
    public Texture _soundOffImage;
    public GUITexture _soundGUITexture;
    /// <summary>
    /// All four of its state textures receive the same image, so hover or selection never changes
    /// its look; only the on/off image shows the setting.
    /// </summary>
    public GUIItemButton _soundButton;
    
    public Texture _tutorialOnImage;
    public Texture _tutorialOffImage;
    public GUITexture _tutorialTexture;
    public GUIItemButton _tutorialButton;
    
	// Use this for initialization
	void Start () {
        // Init from GUIItemsManager runs first, before any texture is changed.
        Init();
        
        // Only the off state is applied here. When the flag is 0 or missing (GetInt returns 0),
        // whatever textures the scene assigned are left in place.
        if( PlayerPrefs.GetInt( "SoundOff" ) == 1 ) {
            _soundGUITexture.texture = _soundOffImage;
            _soundButton._texNormalState = (Texture2D) _soundOffImage;
            _soundButton._texSelectedState = (Texture2D) _soundOffImage;
            _soundButton._texHoverState = (Texture2D) _soundOffImage;
            _soundButton._texDisabledState = (Texture2D) _soundOffImage;
            // AudioListener.volume is global, so reapplying the saved mute here silences every
            // sound, not just this screen's.
            AudioListener.volume = 0;
        }
        
        // The tutorial flag only changes artwork in this class; nothing here reads it for any
        // other behaviour.
        if( PlayerPrefs.GetInt( "TutorialOff" ) == 1 ) {
            _tutorialTexture.texture = _tutorialOffImage;
            _tutorialButton._texNormalState = (Texture2D) _tutorialOffImage;
            _tutorialButton._texSelectedState = (Texture2D) _tutorialOffImage;
            _tutorialButton._texHoverState = (Texture2D) _tutorialOffImage;
            _tutorialButton._texDisabledState = (Texture2D) _tutorialOffImage;
        }
	}
	
	// Update is called once per frame
	void Update () {	
    }
    
    /// <summary>
    /// Taps are handled only in the Settled state.
    /// </summary>
    public override void OnSelectedEvent( GUIItem item ) {
        if( meState == eGUI_ITEMS_MANAGER_STATE.Settled ) {
            if( item.name == "BackButton" )
            {
                _screenManager.LoadScreen( "MainMenu" );
            }
            else if( item.name == "SoundButton" ) {
                // The stored flag is read on each tap instead of being cached, so the toggle
                // always follows the saved value: 1 becomes 0, and 0 becomes 1.
                if( PlayerPrefs.GetInt( "SoundOff" ) == 1 ) {
                    _soundGUITexture.texture = _soundOnImage;
                    _soundButton._texNormalState = (Texture2D) _soundOnImage;
                    _soundButton._texSelectedState = (Texture2D) _soundOnImage;
                    _soundButton._texHoverState = (Texture2D) _soundOnImage;
                    _soundButton._texDisabledState = (Texture2D) _soundOnImage;
                    PlayerPrefs.SetInt( "SoundOff", 0 );
                    AudioListener.volume = 1;
                }
                else if( PlayerPrefs.GetInt( "SoundOff" ) == 0 ) {
                    _soundGUITexture.texture = _soundOffImage;
                    _soundButton._texNormalState = (Texture2D) _soundOffImage;
                    _soundButton._texSelectedState = (Texture2D) _soundOffImage;
                    _soundButton._texHoverState = (Texture2D) _soundOffImage;
                    _soundButton._texDisabledState = (Texture2D) _soundOffImage;
                    PlayerPrefs.SetInt( "SoundOff", 1 );
                    AudioListener.volume = 0;
                }
                
            }
            else if( item.name == "TutorialButton" ) {
                // The same flip as for sound, applied to the tutorial flag and with no audio side
                // effect.
                if( PlayerPrefs.GetInt( "TutorialOff" ) == 1 ) {
                    _tutorialTexture.texture = _tutorialOnImage;
                    _tutorialButton._texNormalState = (Texture2D) _tutorialOnImage;
                    _tutorialButton._texSelectedState = (Texture2D) _tutorialOnImage;
                    _tutorialButton._texHoverState = (Texture2D) _tutorialOnImage;
                    _tutorialButton._texDisabledState = (Texture2D) _tutorialOnImage;
                    PlayerPrefs.SetInt( "TutorialOff", 0 );
                }
                else if( PlayerPrefs.GetInt( "TutorialOff" ) == 0 ) {
                    _tutorialTexture.texture = _tutorialOffImage;
                    _tutorialButton._texNormalState = (Texture2D) _tutorialOffImage;
                    _tutorialButton._texSelectedState = (Texture2D) _tutorialOffImage;
                    _tutorialButton._texHoverState = (Texture2D) _tutorialOffImage;
                    _tutorialButton._texDisabledState = (Texture2D) _tutorialOffImage;
                    PlayerPrefs.SetInt( "TutorialOff", 1 );
                }
            }
        }
    }
}
