/*
 * Fetches this GameObject's GUITexture in Awake and holds public position and size values.
 */
using UnityEngine;

public class resizeguitex : MonoBehaviour {
	GUITexture myGUITexture;
	public float _posx;
	public float _posy;
	public float widthx;
	public float widthy;

	private void Awake(){
		myGUITexture=gameObject.GetComponent("GUITexture") as GUITexture;
		
		}
	void Start () {
		
	}
}
