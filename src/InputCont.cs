using UnityEngine;

/// <summary>
/// One place to read the player's finger: the first touch on a phone (_checkIsMobile), else the
/// mouse.
/// </summary>
public class InputCont : MonoBehaviour
{
	public static InputCont instances;
	public bool _checkIsMobile;

	private Vector3 mvLastPosition;
	private Vector3 mvDelta;

	void Awake()
	{
		instances = this;
	}

	void Update()
	{
		Vector3 position = touchPositions();
		mvDelta = isTouchBegan() ? Vector3.zero : position - mvLastPosition;
		mvLastPosition = position;
	}

	public bool isTouchBegan()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
		return Input.GetMouseButtonDown(0);
	}

	public bool isTouchMoving()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved;
		return Input.GetMouseButton(0) && mvDelta != Vector3.zero;
	}

	/// <summary>The finger is held down, moving or not.</summary>
	public bool isTouchStationary()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved);
		return Input.GetMouseButton(0);
	}

	public bool isTouchEnded()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled);
		return Input.GetMouseButtonUp(0);
	}

	public Vector3 touchPositions()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : mvLastPosition;
		return Input.mousePosition;
	}

	/// <summary>How far the finger moved since the last frame.</summary>
	public Vector3 deltaXAndDeltaY()
	{
		if(_checkIsMobile)
			return Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).deltaPosition : Vector3.zero;
		return mvDelta;
	}
}
