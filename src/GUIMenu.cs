/*
 * Draws two menu buttons whose rectangles are rescaled once in Start; one button loads scene 1 and
 * the other scene 2.
 */
using UnityEngine;

public class GUIMenu : MonoBehaviour {
	public Rect modeFPS;
	public Rect modeSide;

	void Start () {
		modeFPS=ResulutionHelper.instance.SetResulution(modeFPS);
		modeSide=ResulutionHelper.instance.SetResulution(modeSide);
	}

	void OnGUI () {
		if (GUI.Button(modeFPS,"3D View"))
		{
			Application.LoadLevel(1);
		}
		if (GUI.Button(modeSide,"2D View"))
		{
			Application.LoadLevel(2);			
		}
	}
}
