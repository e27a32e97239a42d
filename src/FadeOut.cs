using UnityEngine;

public class FadeOut : MonoBehaviour 
{
	public static FadeOut 			instances;
	public bool 					_fadeOut;

	// Use this for initialization
	void Start ()
	{
		// instances is set in Start, so it is null before this object starts.
		instances = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(_fadeOut)
		{
			// Alpha moves toward 0 at 2 per second, so a fade from full opacity takes 0.5 s.
			guiTexture.color =  new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,Mathf.MoveTowards(guiTexture.color.a,0,2 * Time.deltaTime));
		}
		
	}
}
