using UnityEngine;

/// <summary>
/// Component with empty lifecycle methods; it does no per-frame work.
/// </summary>
public class PlatformCheck : MonoBehaviour
{
	CharacterShadow mCharacterShadow;
	#region Default method
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	#endregion
}
