/*
 * Drives the bow controls for one arrow at a time. Touch input turns the spine toward a raycast
 * point, drags the string between its rest and full-pull points, and on release fires the arrow at
 * a speed set by how far the string was pulled. The state goes from IDLE to MOVE_ARROW to RELEASE
 * and back to IDLE, and then the component disables itself. ArrowGenerationManager turns it back
 * on by calling SetInitialTransforms, SetArrowReference and SetControlsActive(true) for the next
 * arrow. A force bar texture's width follows the pull, and EventManager pause and resume events
 * switch the component off and on.
 */
using UnityEngine;

public class ArrowDragAndTarget : MonoBehaviour {

	public float _pullBackSenstivity;
	public InputCont _inputHandler;

	/// <summary>
	/// Set by SetArrowReference. Update reads its x position while aiming, so it must be assigned
	/// before the first MOVE_ARROW frame.
	/// </summary>
	protected Transform mArrow;

	public Transform _lookAtPivotPoint;
	public Transform _spinePoint;

	public Transform _stringPoint;
	public Transform _stringInitialPoint;
	public Transform _stringMaxPullPoint;

    public Transform _playerHead;

    public Transform _ikTarget;
    public Transform _ikTargetParent;

    public Transform _stringResetPoint;
    public Transform _ikTargetResetPoint;

    public Transform _ikUpperArm;
    public Transform _ikForeArm;
    public Transform _ikHand;

    public Transform _resetLookAtPoint;
    public Transform _resetLookAtInitPointPosition;

    /// <summary>
    /// Cached in Start from _resetLookAtInitPointPosition. The release phase ends when
    /// _resetLookAtPoint equals this value, and SetInitialTransforms moves the point back to it.
    /// </summary>
    Vector3 resetLookAtpointInitPosition;

	//old bar porperties
	float _mMaxForceBarWidth;
	float _mWidthFactor;
	float _mHeightFactor;
	GUITexture _mForceBarTexture;
	public GUITexture mForceBarFilled;
	public GUITexture Backbar;
	
	GameObject _mRestart;
	GameObject _mMainMenu;
	public GUITexture mForceBarBanner;

    /// <summary>
    /// Measured once in Start. It is the upper end of the distance range that both the force bar
    /// and the arrow speed map from.
    /// </summary>
    protected float mMaxStringDistance;

    Ray _ray;
    RaycastHit _raycastHit;
	
	public LayerMask _fingerRaycastHitLayer;
	
	protected float mStartTime;	
    public eArrowStates meArrowState;

    /// <summary>
    /// IDLE waits for a touch, MOVE_ARROW aims and pulls while the finger is down, and RELEASE
    /// eases the string, spine and head back after firing.
    /// </summary>
    public enum eArrowStates
    {

        IDLE,
        MOVE_ARROW,
        RELEASE

    }

	GameObject mBoardLevelManager;
	BoardLevelManager mBoardLevel;

    int mrequiredtouchCount;

	protected ArrowHandler mArrowHandler;

    private float fStringToMaxPullDistance;
    float currentDistance;

    Rect mPGPixelInset;

    public float _lookAtSpeed = 3f;
    private float _stringResetSpeed = 20f;
    private float _headResetSpeed = 100f;
    private float _spineResetSpeed = 10f;
    private float _normalHeadAngle = 347;
    private float _playerHeadTiltSpeed = 100f;
    private float minForceBarWidth = -80f;
    private float mStartWithDelay = 0.02f;



	void Start()
	{	
		meArrowState = eArrowStates.IDLE;

		Rect pgPixelInset = mForceBarFilled.pixelInset;
        Rect bbPixelInset = Backbar.pixelInset;
        
		// Scale factors from a 480x320 layout to the current screen. On a 960x640 screen both are
		// 2, so a 100-pixel-wide inset becomes 200.
		_mWidthFactor = Screen.width/480f;
		_mHeightFactor = Screen.height/320f;

		mForceBarFilled.pixelInset = new Rect (pgPixelInset.x * _mWidthFactor, pgPixelInset.y * _mHeightFactor, pgPixelInset.width * _mWidthFactor, pgPixelInset.height *_mHeightFactor);

		Backbar.pixelInset = new Rect (bbPixelInset.x * _mWidthFactor, bbPixelInset.y * _mHeightFactor, bbPixelInset.width * _mWidthFactor, bbPixelInset.height *_mHeightFactor);

		pgPixelInset = mForceBarBanner.pixelInset;
		mForceBarBanner.pixelInset = new Rect (pgPixelInset.x * _mWidthFactor, pgPixelInset.y * _mHeightFactor, pgPixelInset.width * _mWidthFactor, pgPixelInset.height *_mHeightFactor);

        _mForceBarTexture = GameObject.Find("/ControlsManager/PowerBar/progressBar2").GetComponent<GUITexture>();
        pgPixelInset = _mForceBarTexture.pixelInset;
        _mForceBarTexture.pixelInset = new Rect(pgPixelInset.x * _mWidthFactor, pgPixelInset.y * _mHeightFactor, minForceBarWidth * _mWidthFactor, pgPixelInset.height * _mHeightFactor);

        mMaxStringDistance = Vector3.Distance(_stringInitialPoint.position, _stringMaxPullPoint.position);

        //Player Head Tilt Speed after Fine Tune..

        if (Application.platform ==RuntimePlatform.IPhonePlayer){

            // On iPhone the tilt speed drops from 100 to 50.
            _playerHeadTiltSpeed = _playerHeadTiltSpeed /2;

        }

        EventManager.instance.OnGamePause += OnGamePause;
        EventManager.instance.OnGameResume += OnGameResume;

        mStartTime=Time.time;
        resetLookAtpointInitPosition = _resetLookAtInitPointPosition.position;



        mBoardLevelManager= GameObject.Find("BoardLevelManager");
        if (mBoardLevelManager!=null){
            mBoardLevel = mBoardLevelManager.GetComponent<BoardLevelManager>();
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
            mrequiredtouchCount = 1;
        }
	}

	void Update()
	{
        // Input is processed only while the game is running and the board has reached its level.
        if (GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.RUNNING && mBoardLevel._currentLevelStatus == BoardLevelManager.eLEVELSTATUS.ReachedNextLevel){
            // A new touch starts aiming from IDLE and keeps aiming in MOVE_ARROW. During RELEASE,
            // touches are ignored until the reset finishes.
            if (_inputHandler.isTouchBegan() && meArrowState != eArrowStates.RELEASE)
            {
                meArrowState = eArrowStates.MOVE_ARROW;
            }
            if(meArrowState == eArrowStates.MOVE_ARROW){
                _ray = Camera.main.ScreenPointToRay(_inputHandler.touchPositions());
                // Only hits on _fingerRaycastHitLayer turn the body. On a miss the spine keeps its
                // last direction, but the string still follows the drag.
                if (Physics.Raycast(_ray.origin, _ray.direction, out _raycastHit, Mathf.Infinity, _fingerRaycastHitLayer))
                {
                    // The look target keeps the arrow's x and takes the hit's y and z, so the
                    // pivot turns only within that plane.
                    _lookAtPivotPoint.LookAt(new Vector3(mArrow.position.x, _raycastHit.point.y, _raycastHit.point.z));
                    _spinePoint.forward = _lookAtPivotPoint.forward;

                    _resetLookAtPoint.position = new Vector3(_resetLookAtInitPointPosition.position.x,_raycastHit.point.y,_resetLookAtInitPointPosition.position.z);
                }
                // Dragging right pulls the string toward full pull and dragging left eases it back
                // to rest. A zero delta leaves it in place.
                if (_inputHandler.deltaXAndDeltaY().x > 0)
                {
                    _stringPoint.position = Vector3.MoveTowards(_stringPoint.position, _stringMaxPullPoint.position, _pullBackSenstivity * Time.deltaTime);
                }
                else if (_inputHandler.deltaXAndDeltaY().x < 0)
                {
                    _stringPoint.position = Vector3.MoveTowards(_stringPoint.position, _stringInitialPoint.position, _pullBackSenstivity * Time.deltaTime);
                }
                // Distance is measured to the full-pull point, so it shrinks as the string is
                // pulled back.
                GetProgressBarWidth(_mMaxForceBarWidth, minForceBarWidth, 0, mMaxStringDistance, Vector3.Distance(_stringPoint.position, _stringMaxPullPoint.position));
                TiltPlayerHead();
            }
            if(meArrowState!=eArrowStates.IDLE && _inputHandler.isTouchEnded())
            {
                // A touch that ends in the leftmost quarter of the screen does not fire. The state
                // stays MOVE_ARROW and aiming resumes with the next touch.
                if (_inputHandler.touchPositions().x > Screen.width / 4 && meArrowState != eArrowStates.RELEASE)
                {
                    meArrowState = eArrowStates.RELEASE;

					float newDistance = Vector3.Distance(_stringInitialPoint.position, _stringMaxPullPoint.position);
					float currentDistance = Vector3.Distance(_stringPoint.position, _stringMaxPullPoint.position);
                    // At rest the string is newDistance from full pull, which gives the minimum
                    // speed. At full pull the distance is 0, which gives the maximum speed.
                    float arrowSpeed = GetArrowSpeed(mArrowHandler.GetMaximumSpeed(), mArrowHandler.GetMinimumSpeed(), 0, newDistance, currentDistance);

                    mArrowHandler.ReleaseArrow(arrowSpeed);
                    EventManager.instance._unloadPower();
                    // Detaches the IK target while the body resets. SetInitialTransforms parents
                    // it again for the next arrow.
                    _ikTarget.parent = null;
                }
            }
            if (meArrowState == eArrowStates.RELEASE)
            {
                _stringPoint.position = Vector3.MoveTowards(_stringPoint.position, _stringResetPoint.position, _stringResetSpeed * Time.deltaTime);
                _resetLookAtPoint.position = Vector3.MoveTowards(_resetLookAtPoint.position, _resetLookAtInitPointPosition.position, _spineResetSpeed * Time.deltaTime);
                _lookAtPivotPoint.LookAt(_resetLookAtPoint.position);
                _spinePoint.forward = _lookAtPivotPoint.forward;

                // Turns the head back up until its local z angle reaches 347 degrees.
                if (_playerHead.localEulerAngles.z < _normalHeadAngle)
                {
                    _playerHead.Rotate(0f, 0f, _headResetSpeed * Time.deltaTime);
                }
                if (_resetLookAtPoint.position == resetLookAtpointInitPosition)
                {
                    meArrowState = eArrowStates.IDLE;

                    // Stays off until the next arrow is handed over with SetControlsActive(true).
                    this.enabled = false;
                }
            }
        }
    }

    

	public virtual void SetArrowReference(Transform mCreatedArrow)
	{
		mArrow = mCreatedArrow;
		mArrowHandler = mArrow.GetComponent<ArrowHandler>();
	}
	
	public virtual void SetControlsActive(bool isActive)
	{
		this.enabled = isActive;
	}
	
	/// <summary>
	/// Returns the head, spine, string, IK target and reset look point to their start poses and
	/// sets the state to IDLE, which undoes the detach done at release.
	/// </summary>
	public virtual void SetInitialTransforms()
	{
        _playerHead.localEulerAngles = new Vector3(_playerHead.localEulerAngles.x, _playerHead.localEulerAngles.y, _normalHeadAngle);
        _spinePoint.transform.rotation = Quaternion.identity;
        _lookAtPivotPoint.localEulerAngles = new Vector3(0, 0, 90);
        _stringPoint.position = _stringInitialPoint.position;

        _ikTarget.position = _ikTargetResetPoint.position;
        _ikTarget.parent= _ikTargetParent;
        _ikTarget.localEulerAngles = new Vector3(0.7f, -90f ,-90f);
        _resetLookAtPoint.position = resetLookAtpointInitPosition;

		meArrowState = eArrowStates.IDLE;

		if (_mForceBarTexture != null)
		{
			// Keeps the bar's place and height and sets it to the minimum width.
			mPGPixelInset = _mForceBarTexture.pixelInset;
			_mForceBarTexture.pixelInset = new Rect(mPGPixelInset.x, mPGPixelInset.y, minForceBarWidth * _mWidthFactor, mPGPixelInset.height);
		}
    }

    public void TiltPlayerHead()
    {
        _playerHead.Rotate(0f, 0f, -_inputHandler.deltaXAndDeltaY().x * (_playerHeadTiltSpeed) * Time.deltaTime);
    }

    /// <summary>
    /// Linear map from string distance to speed. With MaxSpeed 30, MinSpeed 10 and distances 0 to
    /// 2, the slope is -10, so a CurrentDistance of 2 gives 10, 1 gives 20 and 0 gives 30. No
    /// clamping is applied.
    /// </summary>
    float GetArrowSpeed(float MaxSpeed, float MinSpeed, float MinDistance, float MaxDistance, float CurrentDistance)
    {
        float slope = (MaxSpeed - MinSpeed) / (MinDistance - MaxDistance);
        float arrowSpeed = slope * (CurrentDistance - MaxDistance) + MinSpeed;

        return arrowSpeed;
    }

    /// <summary>
    /// Applies the same linear map to the force bar width, with minForceBarWidth as the intercept.
    /// The result, scaled by the width factor, is written straight into the texture's pixel inset.
    /// </summary>
    void GetProgressBarWidth(float MaxWidth, float MinWidth, float MinDistance, float MaxDistance, float CurrentDistance)
    {
        float barValue;

        float Slope = (MaxWidth - MinWidth) / (MinDistance - MaxDistance);
        barValue = Slope * (CurrentDistance - MaxDistance) + minForceBarWidth;

        mPGPixelInset = _mForceBarTexture.pixelInset;
        _mForceBarTexture.pixelInset = new Rect(mPGPixelInset.x, mPGPixelInset.y, barValue * _mWidthFactor, mPGPixelInset.height);
    }

    #region Overriden Event Methods

    bool mEnabledBeforePause;

    public void OnGamePause()
    {
        // Remembers whether the controls were on, so OnGameResume restores that state rather than
        // forcing them on.
        mEnabledBeforePause = this.enabled;
        this.enabled = false;
    }

    public void OnGameResume()
    {
        // Controls that were off at the pause (an arrow released, the next not yet handed over)
        // stay off.
        if (mEnabledBeforePause)
            this.enabled = true;
        mStartTime=Time.time;
    }

    #endregion
}
