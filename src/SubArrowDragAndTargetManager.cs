/*
 * Implements first-person aim-and-pull controls on top of ArrowDragAndTarget. Joystick input turns
 * the main body. The speed thumb's Y position is mapped linearly onto bow-string pull, camera
 * field of view and the width of a 3D power bar. ReleaseArrow shoots at the handler's maximum
 * speed. SetArrowReference must be given the new arrow before ReleaseArrow runs, and
 * SetControlsActive switches control between these inputs and the camera movement manager.
 */
using UnityEngine;

public class SubArrowDragAndTargetManager : ArrowDragAndTarget {
	public Transform _mainCamera;
	public Transform _cameraInitialPosition;
	public GameObject _speedThumbBG;
	public GameObject _speedThumb;
	public GameObject _speedThumbAlpha;

	public GameObject _navigationBG;
	public GameObject _navigationTab;

	private float mMaxForceBarWidth3D = 0;
	private float mMinForceBarWidth3D = -74;
	private float mWidthFactor3D;
	private float mHeightFactor3D;
	private GUITexture mForceBarTexture3D;
	private Rect mPGPixelInset3D;

	public float _senstivity_X = 3;
	public float _senstivity_Y = 3;

	public CameraMovementManager _cameraMovementManager;

	private float mMinFieldOfView = 25;
	private float mMaxFieldOfView = 40;
	public Transform _mainBody;

	void Start () {
		meArrowState = eArrowStates.IDLE;

		// Set the progress bar Width and the fill factor
		Rect lPGPixelInset;
		lPGPixelInset = mForceBarFilled.pixelInset;
		// The layout was authored for 480x320, so every bar rect is scaled by the actual screen
		// ratios.
		mWidthFactor3D = Screen.width / 480.0f;
		mHeightFactor3D = Screen.height / 320.0f;
		mForceBarFilled.pixelInset = new Rect(lPGPixelInset.x * mWidthFactor3D , lPGPixelInset.y * mHeightFactor3D , lPGPixelInset.width * mWidthFactor3D, lPGPixelInset.height * mHeightFactor3D);
		lPGPixelInset = mForceBarBanner.pixelInset;
		mForceBarBanner.pixelInset = new Rect(lPGPixelInset.x * mWidthFactor3D , lPGPixelInset.y * mHeightFactor3D , lPGPixelInset.width * mWidthFactor3D, lPGPixelInset.height * mHeightFactor3D);

		//Progress bar 3D..
		mForceBarTexture3D = GameObject.Find("/ControlsManager/PowerBar/progressBar2").GetComponent<GUITexture>();
		lPGPixelInset = mForceBarTexture3D.pixelInset;
		// The 3D bar starts at its minimum width of -74, scaled, which is its empty state.
		mForceBarTexture3D.pixelInset = new Rect(lPGPixelInset.x * mWidthFactor3D , lPGPixelInset.y * mHeightFactor3D , mMinForceBarWidth3D * mWidthFactor3D, lPGPixelInset.height * mHeightFactor3D);

		// The full pull length, used by PullArrow and by the bar width mapping.
		mMaxStringDistance = Vector3.Distance (_stringInitialPoint.position, _stringMaxPullPoint.position);
		
		mStartTime = Time.time;
	}

	void Update()
	{
		Debug.Log ("<---FPS Arrow and Drag Manager---->");
	}

	public void RotateControls(float mHorizontalSenstivity, float mVerticalSenstivity)
	{
		// Vertical input pitches the body, scaled by _senstivity_X, and horizontal input yaws it,
		// scaled by _senstivity_Y; roll is then zeroed.
		_mainBody.Rotate(-mVerticalSenstivity * _senstivity_X * Time.deltaTime, mHorizontalSenstivity * _senstivity_Y * Time.deltaTime, 0);
		_mainBody.eulerAngles = new Vector3(_mainBody.eulerAngles.x, _mainBody.eulerAngles.y, 0);
	}

	public void PullArrow(float mMinPixelInsetY, float mMaxPixelInsetY, float mCurrentPixelInsetY)
	{
		// A linear map from thumb Y to pull: maxY gives 0 and minY gives the full distance. With
		// min 40, max 200 and a full distance of 0.5, Y 120 gives a slope of -0.003125 and a pull
		// of 0.25. A Y outside the range extrapolates.
		float mGraphicSlope = mMaxStringDistance / (mMinPixelInsetY - mMaxPixelInsetY);
		float _mStringDistance = mGraphicSlope * (mCurrentPixelInsetY  - mMaxPixelInsetY);

		Debug.Log (mMaxStringDistance+","+_mStringDistance);
		_stringPoint.position = _stringInitialPoint.position - ((_stringInitialPoint.position - _stringMaxPullPoint.position).normalized * _mStringDistance);
	}

	public void SetFieldOfView(float mMinPixelInsetY, float mMaxPixelInsetY, float mCurrentPixelInsetY)
	{
		// Maps the same Y to 40 at maxY and 25 at minY, so pulling zooms in; halfway gives 32.5.
		float mGraphicSlope = (mMinFieldOfView - mMaxFieldOfView) / (mMinPixelInsetY - mMaxPixelInsetY);
		float mFieldOfView_Target = mGraphicSlope * (mCurrentPixelInsetY  - mMaxPixelInsetY) + mMaxFieldOfView;

		Camera.main.fieldOfView = mFieldOfView_Target;
	}

	public void ReleaseArrow()
	{
		Debug.Log (mArrowHandler.GetMaximumSpeed() + "," + mArrowHandler.GetMinimumSpeed());
		// The shot always uses the maximum speed along the camera's forward axis. Disabling the
		// controls afterwards hands the camera back to the movement manager.
		mArrowHandler.ReleaseArrow (mArrowHandler.GetMaximumSpeed(), _mainCamera.forward);
		_cameraMovementManager.OnReleaseArrow (mArrow, mArrowHandler.GetMaximumSpeed ());
		SetControlsActive (false);
	}

	public override void  SetArrowReference (Transform mCreatedArrow)
	{
		mArrow = mCreatedArrow;
		mArrowHandler = mArrow.GetComponent<ArrowHandler> ();
	}

	public override void SetControlsActive (bool isActive)
	{
		enabled = isActive;
		
		_speedThumbBG.SetActive (isActive);
		_speedThumb.SetActive (isActive);
		_speedThumbAlpha.SetActive (isActive);
		_navigationBG.SetActive (isActive);
		_navigationTab.SetActive (isActive);

		_cameraMovementManager.enabled = !isActive;
	}

	public override void SetInitialTransforms ()
	{
		// Restores the camera, body, string and IK target to their rest poses, with the widest
		// field of view, ready for the next arrow.
		_mainCamera.localPosition = _cameraInitialPosition.localPosition;
		Camera.main.fieldOfView = mMaxFieldOfView;
		_mainCamera.localEulerAngles = Vector3.zero;
		_mainBody.localEulerAngles = Vector3.zero;
		_stringPoint.position = _stringInitialPoint.position;

		_ikTarget.position = _ikTargetResetPoint.position;
		_ikTarget.parent = _ikTargetParent;
		_ikTarget.localEulerAngles = new Vector3 (0.7f, -90, -90);
	}
	
	#region 3D Progress Bar.
	private void GetProgressBarWidth(float mMaxWidth, float mMinWidth, float mMinDistance, float mMaxDistance, float mCurrentDistance)
	{
		float lIProgressBarSlope;
		float lICurrentWidth;
		// Width runs from mMinWidth at mMaxDistance to mMaxWidth at mMinDistance. The intercept
		// reads mMinForceBarWidth3D, which equals mMinWidth as it is called here.
		lIProgressBarSlope = (mMaxWidth - mMinWidth)/(mMinDistance - mMaxDistance);
		lICurrentWidth = lIProgressBarSlope * (mCurrentDistance - mMaxDistance) + mMinForceBarWidth3D;
		mPGPixelInset3D = mForceBarTexture3D.pixelInset;
		mForceBarTexture3D.pixelInset = new Rect(mPGPixelInset3D.x, mPGPixelInset3D.y, lICurrentWidth * mWidthFactor3D, mPGPixelInset3D.height);
	}

	public void CallBackProgressBarWidth()
	{
		// Distance is measured to the max-pull point, so a resting string gives -74 and a full
		// pull gives 0. With a full distance of 0.5 and 0.25 remaining, the width is -37 before
		// scaling.
		GetProgressBarWidth (mMaxForceBarWidth3D, mMinForceBarWidth3D, 0, mMaxStringDistance, Vector3.Distance (_stringPoint.position, _stringMaxPullPoint.position));
	}
	#endregion
}
