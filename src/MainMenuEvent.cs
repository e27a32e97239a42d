/*
 * Handles main menu button selections. Each recognised button sets gravity, the frame-time cap and
 * the physics step for its mode, records the mode and a loading status in GameStatusCheck, and
 * then loads that mode's scene.
 */
using UnityEngine;

public class MainMenuEvent : GUIItemsManager
{

    public float _gravityValueClassic;
    public float _gravityValueOther;
    public float _maximumFixedTimeStepValueCLLA;
    public float _maximumFixedTimeStepValueOther;
	void Start () 
    {
        Init();
	}
	
	void Update () 
    {
	
	}

    override public void OnSelectedEvent(GUIItem item)
    {
        // Selections count only while the inherited manager state is Settled; other selections are
        // ignored.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "ClassicModeBUTTON")
            {
                Physics.gravity = new Vector3(0, _gravityValueClassic, 0);
                Time.maximumDeltaTime = _maximumFixedTimeStepValueCLLA;// This is the limit for the frame independece
                // A 0.01 second step gives 100 physics updates per second, twice the 50 of the
                // other mode's 0.02.
                Time.fixedDeltaTime = 0.01f;
                // GameStatusCheck.instances must already be set here, or this line throws.
                GameStatusCheck.instances._currentGameMOde = GameStatusCheck.eGameMode.CLASSICMODE;
                GameStatusCheck.instances._currentGameStatus = GameStatusCheck.eGameStatus.ISLOAD;
                Application.LoadLevel(2);
            }
            else if (item.name == "2.5ViewModeButton")
            {
                Physics.gravity = new Vector3(0, _gravityValueOther, 0);
                Time.maximumDeltaTime = _maximumFixedTimeStepValueOther; // This is the limit for the frame independece
                Time.fixedDeltaTime = 0.02f;
                GameStatusCheck.instances._currentGameMOde = GameStatusCheck.eGameMode.OTHERMODE;
                GameStatusCheck.instances._currentGameStatus = GameStatusCheck.eGameStatus.ISLOAD;
                Application.LoadLevel(3);
            }
        }
    }
}
