/*
 * Drives one shot per arrow. While the game is active and the arrow is kinematic and idle, a held
 * touch aims the character and drags the bow string, filling the power bar. Releasing the touch
 * launches the arrow. It relies on ArrowControll on the same object for the rig references its
 * Start fills in, on GameStatus and ArrowState to gate input, and on the InputCont and
 * StringAnimation singletons for touch data and string animation.
 */
using UnityEngine;

public class ArrowMoment : MonoBehaviour {
	public float _arrowSpeed = 14;
	public float _arrowMaxSpeed = 14;
	public float _arrowMinSpeed = 2;
	private float mFmaxDistance = 250;
	private Vector3 velocityDi;
	public GameObject _gameController;
	public GameObject _powerBar;
	
	private GameStatus mSgameStatus;
	
	private ArrowState mSArrowState;
	private Vector3 mVstartTouchPosition;
	private Vector3 mVendTouchPosition;
	private ArrowControll mSarrowControll;
	private PowerBar mSpowerBar;
	private Transform mtmyObject;
	private float mFstringZ;
	private float roat;
	private Ray ray1;
	private RaycastHit hit;
	private ArrowDirection mSArrowdirectionScript;
	public Transform _rayPoint;

	void Start () {
		
		mtmyObject = transform;
		mSArrowdirectionScript = gameObject.GetComponent<ArrowDirection> ();
		_powerBar = GameObject.Find ("progressBar").gameObject;
		mSpowerBar = _powerBar.GetComponent<PowerBar> ();
		_gameController = GameObject.Find ("GameController").gameObject;
		mSgameStatus = _gameController.GetComponent<GameStatus> ();
		mSArrowState = gameObject.GetComponent<ArrowState> ();
		mSarrowControll = gameObject.GetComponent<ArrowControll> ();
		
		StringAnimation.instances.intialSet ();
		
	}
	
	void Update () {

		// All input handling is gated here. Once the shot below turns off isKinematic, this block
		// stops running for this arrow.
		if ((mSgameStatus._currentGameStatus == GameStatus.EGameStates.ACTIVE) &&
			GetComponent<Rigidbody> ().isKinematic &&
			mSArrowState._currentArrowState == ArrowState.EArrowStates.IDLE) {
			if (InputCont.instances.isTouchBegan()) {

				mVstartTouchPosition = InputCont.instances.touchPositions();
				mSpowerBar.ShowProgressBar = true;
			}

			if (GetComponent<Rigidbody> ().isKinematic && InputCont.instances.isTouchStationary()) {

				Ray ray = Camera.main.ScreenPointToRay(InputCont.instances.touchPositions());
				RaycastHit hit;
				if(Physics.Raycast(ray.origin,ray.direction,out hit,100))
				{
					// Mostly vertical drags aim: the character turns toward the point under the
					// finger, with the ray limited to 100 units.
					if(Mathf.Abs(InputCont.instances.deltaXAndDeltaY().y) > Mathf.Abs(InputCont.instances.deltaXAndDeltaY().x))
					{
						mSarrowControll._characterMoment.LookAt(new Vector3(hit.point.x,hit.point.y,hit.point.z));

						// Only the pitch from LookAt is kept; y is zeroed and z is fixed at 270,
						// so the rig does not yaw or roll.
						mSarrowControll._characterMoment.localEulerAngles = new Vector3(mSarrowControll._characterMoment.localEulerAngles.x,0,270);
					}
				}
				
				// Mostly horizontal drags to the right of the touch start pull the string, scaled
				// by ArrowSpeed and frame time.
				if(Mathf.Abs(InputCont.instances.deltaXAndDeltaY().x) > Mathf.Abs(InputCont.instances.deltaXAndDeltaY().y))
				{
					if (mVstartTouchPosition.x < Input.mousePosition.x) {
						mFstringZ = mSarrowControll._string.localPosition.z + mSarrowControll._ArrowSpeed * InputCont.instances.deltaXAndDeltaY().x * Time.deltaTime;
						mSarrowControll._string.Translate (0, mSarrowControll._ArrowSpeed * InputCont.instances.deltaXAndDeltaY().x * Time.deltaTime, 0);
						// Keeps the string's local z between about -1.135 and -0.470054; that z is
						// passed straight to the power bar as its status.
						if (mSarrowControll._string.localPosition.z <= -1.14f) {
							mSarrowControll._string.localPosition = new Vector3 (mSarrowControll._string.localPosition.x, mSarrowControll._string.localPosition.y, -1.135f);
						}
						if (mSarrowControll._string.localPosition.z >= -0.470054f) {
							mSarrowControll._string.localPosition = new Vector3 (mSarrowControll._string.localPosition.x, mSarrowControll._string.localPosition.y, -0.470054f);
						}
						mSpowerBar._barStatus = mSarrowControll._string.localPosition.z;
						mSpowerBar.ShowProgressBar = true;
					}
				}
			}
			float deltaDistance = 0.0f;
			if (InputCont.instances.isTouchMoving () && InputCont.instances.isTouchStationary()) {
				if (mVstartTouchPosition.x < Input.mousePosition.x) {
					deltaDistance = Vector3.Distance (Input.mousePosition, mVstartTouchPosition);
				}
			}
			if (InputCont.instances.isTouchEnded()) {
						mVendTouchPosition = InputCont.instances.touchPositions();
						deltaDistance = Vector3.Distance (mVendTouchPosition , mVstartTouchPosition);
						float speed = (deltaDistance/mFmaxDistance) * _arrowSpeed;
						// Launch speed is the power bar's distance times 110, clamped to 10..40.
						// For example, 0.2 gives 22, and 0.5 gives 55, which is cut to 40.
						float distanceSpeed = mSpowerBar._distances * 110;
						if (distanceSpeed > 40) {
							distanceSpeed = 40;
						}
						
						if (distanceSpeed < 10) {
							distanceSpeed = 10;
						}
						// ArrowDirection then keeps the arrow's up axis pointing opposite its
						// travel, matching the launch along -up.
						mSArrowdirectionScript.enabled = true;
						GetComponent<Rigidbody> ().isKinematic = false;
						GetComponent<Rigidbody> ().velocity = transform.up * distanceSpeed * -1;
						// The input area's collider is disabled so it no longer takes raycasts
						// once the arrow is loose.
						mSarrowControll._inputArea.GetComponent<Collider> ().enabled = false;
						StringAnimation.instances.stringAnimation1 ();
						
						mSpowerBar.Reset ();
						mSpowerBar.ShowProgressBar = false;
					}
			
		}
	}
}
