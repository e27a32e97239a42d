/*
 * Links the speed thumb GUI texture to the arrow manager. PullTab moves the thumb to a new Y and
 * has SubArrowDragAndTargetManager update string pull, zoom and the power bar from that same Y.
 * OnReleaseSpeedThumb fires the arrow and puts the thumb back. Init must run before a release,
 * because it records the thumb's resting rect.
 */
using UnityEngine;

public class JoystickControlsManager : MonoBehaviour {

	public SubArrowDragAndTargetManager _arrowDragAndTargetManager;
	public GUITexture _speedThumb;
	public float _minPixelInset_Y;
	public float _maxPixelInset_Y;

	private Rect defaultRect;

	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") != 0)
		{
		}
		if(Input.GetMouseButton(0)  
		   &&_speedThumb.HitTest(Input.mousePosition))
		{
			
		}

		if(Input.GetMouseButtonUp(0))
		{
		}
	}

	public void OnReleaseSpeedThumb()
	{
		_arrowDragAndTargetManager.ReleaseArrow();
		_speedThumb.pixelInset = defaultRect;
	}

	public void PullTab(float mPixelInsetY)
	{
		_speedThumb.pixelInset = new Rect(_speedThumb.pixelInset.x, mPixelInsetY, _speedThumb.pixelInset.width, _speedThumb.pixelInset.height);
		_arrowDragAndTargetManager.PullArrow(_minPixelInset_Y, _maxPixelInset_Y, _speedThumb.pixelInset.y);
		_arrowDragAndTargetManager.SetFieldOfView(_minPixelInset_Y, _maxPixelInset_Y, _speedThumb.pixelInset.y);
		_arrowDragAndTargetManager.CallBackProgressBarWidth();
	}

	public void Init()
	{
		float wr = Screen.width / 480.0f;
		float hr = Screen.height / 320.0f;

		_speedThumb.pixelInset = new Rect(_speedThumb.pixelInset.x * wr , _speedThumb.pixelInset.y * hr , _speedThumb.pixelInset.width * wr, _speedThumb.pixelInset.height * hr);
		defaultRect = _speedThumb.pixelInset;
		// The transform position is a screen fraction. It is folded into the pixel rect and then
		// zeroed, so the offset is not applied twice.
		defaultRect.x += _speedThumb.transform.position.x * Screen.width;
		defaultRect.y += _speedThumb.transform.position.y * Screen.height;

		_speedThumb.transform.position = new Vector3(0, 0 , _speedThumb.transform.position.z);

		_speedThumb.pixelInset = defaultRect;
	}

	public void SetMinMaxPixelInset()
	{
		float hr = Screen.height / 320.0f;
		// Scales in place, so each extra call multiplies the limits again.
		_minPixelInset_Y *= hr;
		_maxPixelInset_Y *= hr;
	}
}
