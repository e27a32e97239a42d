/*
 * Holds the current game status, difficulty mode and arrow hold/release state, reachable through
 * the static instances that Awake assigns so other scripts' Start can read it.
 */
using UnityEngine;

public class Status : MonoBehaviour {

    public enum gameStatus { guiMode,runningMode,PauseMode,GameOveMode}
    public enum GameMode { easyMode, MediumMode , HardMode}
    public enum Arrowstatus {arrowHold,arrowRealese}
    public gameStatus _currentStatus;
    public GameMode __currentGameMode;
    public static Status instances;
    public Arrowstatus _currentArrowStatus;
	// Use this for initialization
	void Awake () 
    {
        instances = this;
	}

	void Start () 
    {
	    
	}
	
	void Update () 
    {
	    
	}
}
