using UnityEngine;

/// <summary>
/// Moves its item to _EndPos over _time after _delay; _EndPos is read when it runs.
/// </summary>
public class MenuItemAnim : MonoBehaviour
{
	public Vector3 _EndPos;
	public float _time = 0.3f;
	public float _delay;
	public _EaseType _easeType = _EaseType.linear;

	private float mfEndTime = -1f;

	public bool IsDone
	{
		get { return mfEndTime >= 0f && Time.time >= mfEndTime; }
	}

	public void Play()
	{
		Animations.Move(gameObject, transform.position, _EndPos, _time, _delay, _easeType);
		mfEndTime = Time.time + _delay + _time;
	}
}
