/*
 * Abstract base component; each subclass implements AddPower to apply its power-up.
 */
using UnityEngine;

public abstract class PowerUpBase : MonoBehaviour {
	
	
	#region virtual_function
	public abstract void AddPower();
	#endregion
	
}
