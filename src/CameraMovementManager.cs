using UnityEngine;

/// <summary>
/// After OnReleaseArrow, while enabled, keeps the camera at its distance behind the flying arrow.
/// </summary>
public class CameraMovementManager : MonoBehaviour
{
	public Transform _camera;

	private Transform mArrow;
	private Vector3 mvOffset;
	private float mfSpeed;

	public void OnReleaseArrow(Transform arrow, float speed)
	{
		mArrow = arrow;
		mfSpeed = speed;
		mvOffset = _camera.position - arrow.position;
	}

	void LateUpdate()
	{
		if(mArrow == null)
			return;
		_camera.position = Vector3.MoveTowards(_camera.position, mArrow.position + mvOffset, mfSpeed * 2f * Time.deltaTime);
	}
}
