using UnityEngine;

public class Fader : MonoBehaviour {
	public Camera _camera;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// HitTest takes screen pixels, so the mouse position is passed unchanged.
		if (guiTexture.HitTest (Input.mousePosition)) {
			Vector3 mGUIPointInCamerSpace = _camera.WorldToScreenPoint(Input.mousePosition);
		}
	}
}
