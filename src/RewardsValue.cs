using UnityEngine;

/// <summary>
/// Holds no state or behaviour; Start and Update are empty.
/// </summary>
public class RewardsValue : MonoBehaviour {

	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
