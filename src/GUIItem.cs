using UnityEngine;

/// <summary>
/// An item of a screen, on a child object with a GUITexture: a press and a release on it (mouse,
/// or a touch on a phone) calls the owning screen's OnSelectedEvent.
/// </summary>
public class GUIItem : MonoBehaviour
{
	protected bool mbPressed;
	protected bool mbDisabled;

	void Update()
	{
		if(mbDisabled || guiTexture == null)
			return;
		Vector3 point;
		bool down, up;
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			point = touch.position;
			down = touch.phase == TouchPhase.Began;
			up = touch.phase == TouchPhase.Ended;
		}
		else
		{
			point = Input.mousePosition;
			down = Input.GetMouseButtonDown(0);
			up = Input.GetMouseButtonUp(0);
		}
		bool inside = guiTexture.HitTest(point);
		if(down && inside)
			SetPressed(true);
		if(up && mbPressed)
		{
			GUIItemsManager owner = Owner();
			if(inside && owner != null)
				owner.OnSelectedEvent(this);
			// The event may have disabled this item, which shows its disabled texture.
			if(mbPressed)
				SetPressed(false);
		}
	}

	GUIItemsManager Owner()
	{
		for(Transform t = transform.parent; t != null; t = t.parent)
		{
			GUIItemsManager manager = t.GetComponent<GUIItemsManager>();
			if(manager != null)
				return manager;
		}
		return null;
	}

	protected virtual void SetPressed(bool pressed)
	{
		mbPressed = pressed;
	}
}
