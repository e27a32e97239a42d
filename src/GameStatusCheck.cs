using UnityEngine;

public class GameStatusCheck : MonoBehaviour {

    public enum eGameMode { CLASSICMODE,OTHERMODE}
    public enum eGameStatus {ISGUI,ISLOAD,ISGAMEOVER,ISGAMEPAUSED,ACTIVE}

    public eGameMode _currentGameMOde;
    public eGameStatus _currentGameStatus;
    public static GameStatusCheck instances;
	// Use this for initialization
	void Start () {
        // Set in Start, not Awake, so it is still null during any Awake.
        instances = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
