using UnityEngine;

/// <summary>The state of an apple-shooter arrow.</summary>
public class ArrowState : MonoBehaviour
{
	public enum EArrowStates
	{
		IDLE,
	}

	public EArrowStates _currentArrowState;
}
