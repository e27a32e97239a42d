using UnityEngine;

/// <summary>
/// Power-up subclass whose AddPower override performs no action.
/// </summary>
public class ArrowPower : PowerUpBase
{
	
	public float _addForce;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public override void AddPower ()
	{
		
		
	}
}
