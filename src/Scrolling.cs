/*
 * Handles taps on the scrolling challenge-select list and turns a tap on a challenge button into a
 * game launch. Awake first sets up the scroll from the ScrollAndPaging base. It then caches the
 * ChallengePage and ScreenManager components, which OnSelectedEvent uses to close the challenge
 * page and show the loading screen. Progress lives in PlayerPrefs: a challenge opens when the
 * global UnlockChallenge flag is 1 or when the Nochallenge flag of the challenge before it is 1. A
 * launch writes LevelToLoad and CurrentChallenge to PlayerPrefs, so both values persist beyond
 * this screen.
 */
using UnityEngine;
using System.Collections;

public class Scrolling : ScrollAndPaging {
    public GUIText[] _ChallengeText;
    private int _completechallenge;
    public GUITexture _challengebg;
    public GUITexture _challengpopup;
    public GUITexture _challengebackbutton;
    public Transform _changeScroll;
    
    private GameObject mMainScreenManager;
    /// <summary>
    /// Cached once in Awake; each launch calls CloseSubScreenManager on it before the loading
    /// screen is requested.
    /// </summary>
    private ChallengePage mChallengePage;
    
    private GameObject mGameScreenManager;
    /// <summary>
    /// Cached once in Awake; every launch asks it for the screen named LoadingScreen.
    /// </summary>
    private ScreenManager mGameScreen;
    
    public AudioClip _buttonPressClip;
    
	/// <summary>
	/// Both lookups go by exact object name, so an instance named "ChallengePage(Clone)" and an
	/// object named ScreenManager must already exist in the scene when Awake runs.
	/// </summary>
	void Awake()
    {
        InitScroll();
        // The "(Clone)" suffix is the name Unity gives an instantiated prefab, so this finds the
        // ChallengePage created at runtime.
        mMainScreenManager = GameObject.Find("ChallengePage(Clone)");
        mChallengePage = mMainScreenManager.GetComponent<ChallengePage>();
        
        mGameScreenManager = GameObject.Find("ScreenManager");
        mGameScreen = mGameScreenManager.GetComponent<ScreenManager>();
    }
    
	/// <summary>
	/// Called from the GUI manager base when an item is chosen. Item names map to challenge
	/// numbers: ChallengeNButton launches challenge N, for N from 1 to 15. A name that matches no
	/// branch, or a locked challenge, does nothing at all, not even the click sound.
	/// </summary>
	public override void OnSelectedEvent(GUIItem item) {
        // A tap counts only when the base manager's state is Settled; in any other state it is
        // dropped and nothing launches.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
            // Challenge 1 has no unlock check and always launches.
            if (item.name == "Challenge1Button")
            {
                // Every launch runs the same steps in this order: close the challenge page, store
                // the scene and challenge number, request the loading screen, play the click, then
                // start the fade if a FadeOut instance exists.
                mChallengePage.CloseSubScreenManager();                
                // LevelToLoad holds the Game member of eGameScene cast to int; because PlayerPrefs
                // persists it, code running after this screen can read it back.
                PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                // CurrentChallenge holds the same 1-based number as the button name, so challenge
                // 1 stores 1.
                PlayerPrefs.SetInt("CurrentChallenge", 1);
                mGameScreen.LoadScreen("LoadingScreen");
                // PlayClipAtPoint plays through a temporary audio object of its own rather than a
                // source on this screen.
                AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                
                // When no FadeOut instance exists the launch still goes ahead, just without the
                // fade.
                if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
            }
            else if (item.name == "Challenge2Button") {
                // Challenge 2 opens if UnlockChallenge is 1 or Nochallenge1 is 1. Any other value,
                // including the 0 that GetInt returns for a missing key, leaves the button inert.
                if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge1") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 2);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
            } else if (item.name == "Challenge3Button") {
                 // Same rule shifted by one: challenge 3 reads Nochallenge2.
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge2") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 3);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge4Button") {
                 // In general ChallengeNButton checks Nochallenge(N-1). Without the global unlock,
                 // a player therefore opens challenges one after another in order.
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge3") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 4);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge5Button") {
                 // Example: with UnlockChallenge 0 and Nochallenge4 0, a tap on challenge 5 is
                 // ignored; setting either flag to 1 opens it.
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge4") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    // The stored number is always one more than the flag checked in the gate: 5
                    // here, after Nochallenge4.
                    PlayerPrefs.SetInt("CurrentChallenge", 5);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge6Button") {
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge5") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 6);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge7Button") {
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge6") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 7);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge8Button") {
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge7") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 8);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge9Button") {
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge8") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 9);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge10Button") {
                 // The two-digit keys follow the same pattern with no padding: challenge 10 reads
                 // Nochallenge9, not a zero-filled name.
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge9") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    // A value of 10 stored here is read back as CurrentChallenge exactly like the
                    // single-digit numbers.
                    PlayerPrefs.SetInt("CurrentChallenge", 10);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge11Button") {
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge10") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 11);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge12Button") {
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge11") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 12);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge13Button") {
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge12") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 13);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge14Button") {
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge13") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    PlayerPrefs.SetInt("CurrentChallenge", 14);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }else if (item.name == "Challenge15Button") {
                 // Challenge 15 is the last branch; it checks Nochallenge14, and no Nochallenge15
                 // key is read anywhere in this method.
                 if (PlayerPrefs.GetInt("UnlockChallenge") == 1 || PlayerPrefs.GetInt("Nochallenge14") == 1) {
                    mChallengePage.CloseSubScreenManager();                    
                    PlayerPrefs.SetInt("LevelToLoad", (int)GameManager.eGameScene.Game);
                    // Apart from the gate key and this number 15, the launch steps match every
                    // other branch.
                    PlayerPrefs.SetInt("CurrentChallenge", 15);
                    mGameScreen.LoadScreen("LoadingScreen");
                    AudioSource.PlayClipAtPoint(_buttonPressClip, Vector3.zero);
                    
                    if (FadeOut.instances != null) FadeOut.instances._fadeOut = true;
                }
             }
        }
    }

    public void unlockshow() {
    }
	
	
    /// <summary>
    /// Waits 0.15 seconds before looking up the indicator by its clone name. If no such object
    /// exists then, the coroutine ends without changing anything.
    /// </summary>
    IEnumerator SetScrollIndicatorLayer() {
        yield return new WaitForSeconds(0.15f);
        GameObject indicator = GameObject.Find("Scrollindicater(Clone)");
        if (indicator != null) {
            // Layer index 31 is the last of Unity's 32 layers, numbered 0 to 31.
            indicator.gameObject.layer = 31;

        }
    }
}
