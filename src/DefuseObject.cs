using UnityEngine;

/// <summary>
/// Only holds a list of transforms; Start and Update are empty.
/// </summary>
public class DefuseObject : MonoBehaviour 
{
	public Transform[] _defuseObject;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
