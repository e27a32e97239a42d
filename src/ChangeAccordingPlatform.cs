using UnityEngine;

/// <summary>
/// Only holds material and texture references; Start and Update are empty.
/// </summary>
public class ChangeAccordingPlatform : MonoBehaviour
{
	public Material 						_tree;
	public Material 						_sky;
	public Material 						_cloud;
	public Texture[]						_texture;
	public Material 						_water;
	public Material 						_board;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
