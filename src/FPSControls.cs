using UnityEngine;

/// <summary>The first-person controls; isCollision records that the view ran into an apple or a body.</summary>
public class FPSControls : MonoBehaviour
{
	public static FPSControls instance;
	public bool isCollision;

	void Awake()
	{
		instance = this;
	}
}
