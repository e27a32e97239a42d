/*
 * Drives one target board. Start takes speeds from BoardLevelManager and waypoints from
 * StoreMomentPoint, and resets ScoreHandler's scoring radii to their fixed values. Update then
 * moves the board between random waypoints, pulses its scale, or does both, depending on
 * _currentState. While scaling, it rewrites ScoreHandler._radius each frame so the scoring rings
 * match the board's visible size. It also turns itself off and on through the pause and resume
 * events, and BoardLevelManager calls DeleteReff before destroying it.
 */
using UnityEngine;

public class BoardControll : MonoBehaviour {
	
	/// <summary>
	/// Each value selects a branch in Start, which decides the waypoints to load, and a branch in
	/// Update, which decides how to move or scale.
	/// </summary>
	public enum eBOARD_State  {
		Static_State,
		Moving_Horizontal_State,
		Moving_Vertical_State,
		Moving_BothSide_State,
		Static_And_Scalling_State,
		Moving_Hrizontal_Scalling,
		Moving_Vertical_Scalling,
		Moving_Both_Side_Scalling
	};
	public eBOARD_State _currentState;
	
	/// <summary>
	/// Both speeds are copied once in Start from BoardLevelManager, so a board keeps the speeds
	/// that manager held when the board started.
	/// </summary>
	float mscallingSpeed;
	float mfmovingSpeed;
	
	/// <summary>
	/// Start fills these from StoreMomentPoint. The both-sides array needs six source entries and
	/// the others need two each, or Start throws an index error.
	/// </summary>
	private Transform[] mMovingPoint = new Transform[6];
	private Transform[] mMovingPointhorizontal = new Transform[2];
	private Transform[] mMovingPointvertical = new Transform[2];
	
	/// <summary>
	/// This is a copy of ScoreHandler._fixRadius. The code indexes exactly 11 rings, so both
	/// ScoreHandler radius arrays need at least 11 entries.
	/// </summary>
	private float[] mboardRadius=new float[11];


	/// <summary>
	/// A null value means Update picks a new waypoint on its next call. mTargetPosition caches that
	/// waypoint's position at the moment it is picked.
	/// </summary>
	private Transform mtargetPoint;
	
	public float _minScallingValue;	
	public float _maxScallingValue;
	
	private StoreMomentPoint mStoreMomentPoint;
	private GameObject mMomentPointManager;
	private Vector3 mTargetPosition;
	
	public string[] _pos;


	/// <summary>
	/// This stays true while the scale grows back toward _maxScallingValue, which keeps the shrink
	/// branch from running again until the maximum is reached.
	/// </summary>
	private bool scallingIncrease=false;
	
	public int _boardnumber;
	
	private GameObject mBoardLevelManager;
	private BoardLevelManager mBoardLevelm;
	
	public Transform _boardCenterPoint;
	
	private GameObject mGameManager;
	
	private ScoreHandler mScoreHandler;
	/// <summary>
	/// The scale x at Start is the baseline that the scoring radii are measured against.
	/// </summary>
	private float intialScaleX;	
	
	public GameObject _splashImage;
	
	private Transform marrowTransform;
	
	bool mBcheckPlatform;

	Transform mFireBoard;

	// Use this for initialization
	void Start ()
	{
		mFireBoard = transform.Find ("FireExplosion");

		if (mFireBoard != null) {
		
			mFireBoard.parent=transform;
		}
		// Update copies the board position onto this object every frame, so anything under it
		// follows the board.
		marrowTransform = GameObject.Find ("AfterArrowhitParrent").transform;
		EventManager.instance._boardmanager += BoardLevelManager;
		mGameManager = GameObject.Find ("GameManager");
		mScoreHandler = mGameManager.GetComponent<ScoreHandler> ();
		mScoreHandler._boarCenterPoint = _boardCenterPoint;
			
		mMomentPointManager = GameObject.Find ("NewBoardMomentPoint");
		mStoreMomentPoint = mMomentPointManager.GetComponent<StoreMomentPoint> ();
		
		mBoardLevelManager = GameObject.Find ("BoardLevelManager");
		mBoardLevelm = mBoardLevelManager.GetComponent<BoardLevelManager> ();
		// The speeds must be set on BoardLevelManager before this board is instantiated, because
		// they are read only here.
		mfmovingSpeed=mBoardLevelm._movingSpeed;
		mscallingSpeed=mBoardLevelm._scallingSpeed;
		intialScaleX=transform.localScale.x;

		// Resetting the radii to the unscaled values stops a new board from inheriting the scaled
		// rings of the board before it.
		for(int i=0;i<11;i++){
			mboardRadius[i]=mScoreHandler._fixRadius[i];
		}
	
		for(int i=0;i<11;i++){
			mScoreHandler._radius[i]=mboardRadius[i];
		}
		// Only the moving states load waypoints; the static states need none.
		switch (_currentState) {
		case eBOARD_State.Static_State:
			break;
			
		case eBOARD_State.Moving_Horizontal_State:
			for (int i = 0; i < mMovingPointhorizontal.Length; i++) {
				
				mMovingPointhorizontal [i] = mStoreMomentPoint._currentLevel [_boardnumber]._momenthorizontalSidePoint [i];
			}
			break;
			
		case eBOARD_State.Moving_Vertical_State:
			for (int i = 0; i < mMovingPointvertical.Length; i++) {
				
				mMovingPointvertical [i] = mStoreMomentPoint._currentLevel [_boardnumber]._momentVerticalSidePoint [i];
			}
			break;
			
		case eBOARD_State.Moving_BothSide_State:
			for (int i = 0; i < mMovingPoint.Length; i++) {
				
				mMovingPoint [i] = mStoreMomentPoint._momentBothSidePoint [i];
			}
			break;
		case eBOARD_State.Static_And_Scalling_State:
	
			break;
		case eBOARD_State.Moving_Hrizontal_Scalling:
			for (int i = 0; i < mMovingPointhorizontal.Length; i++) {
				
				mMovingPointhorizontal [i] = mStoreMomentPoint._currentLevel [_boardnumber]._momenthorizontalSidePoint [i];
			}
			break;
		case eBOARD_State.Moving_Vertical_Scalling:
			for (int i = 0; i < mMovingPointvertical.Length; i++) {
				
				mMovingPointvertical [i] = mStoreMomentPoint._currentLevel [_boardnumber]._momentVerticalSidePoint [i];
			}
			break;
		case eBOARD_State.Moving_Both_Side_Scalling:
			for (int i = 0; i < mMovingPoint.Length; i++) {
				
				mMovingPoint [i] = mStoreMomentPoint._momentBothSidePoint [i];
			}
			break;
		}
	
		EventManager.instance.OnGamePause+=OnGamePause;
		EventManager.instance.OnGameResume+=OnGameResume;


		// A board spawned while the game is already paused never receives OnGamePause, so it
		// disables itself here instead.
		if(GameManager.instance._gameCurrentStatus == GameManager.eGameStatus.PAUSED){
			this.enabled=false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

		// This copy runs before this frame's move, so the followed object trails the board by one
		// frame.
		marrowTransform.position=transform.position;
		switch (_currentState) {
		case eBOARD_State.Static_State:
			break;
			
		case eBOARD_State.Moving_Horizontal_State:
		

			
			// Random.Range with int arguments excludes the upper bound, so the index is 0 or 1.
			// MoveTowards never overshoots, so the 0.05 threshold is always reached. The target is
			// then cleared and the next frame picks again, possibly the same point.
			if (mtargetPoint == null) {
				
				mtargetPoint = mMovingPointhorizontal [Random.Range (0, mMovingPointhorizontal.Length)];
				mTargetPosition=mtargetPoint.position;
						
			} else if (mtargetPoint != null && Vector3.Distance (transform.position, mtargetPoint.position) < 0.05f) { 
				mtargetPoint = null;
			} 
			

			transform.position = Vector3.MoveTowards (transform.position, mTargetPosition, mfmovingSpeed * Time.deltaTime);	
				
			break;
			
		case eBOARD_State.Moving_Vertical_State:
			if (mtargetPoint == null) {
			
				mtargetPoint = mMovingPointvertical [Random.Range (0, mMovingPointvertical.Length)];
				mTargetPosition=mtargetPoint.position;
						
			} else if (mtargetPoint != null && Vector3.Distance (transform.position, mtargetPoint.position) < 0.05f) { 
				mtargetPoint = null;
			} 
			
			transform.position = Vector3.MoveTowards (transform.position, mTargetPosition, mfmovingSpeed * Time.deltaTime);	
			
			break;
			
		// This works like the horizontal case but draws from all six waypoints and measures
		// arrival against the cached position.
		case eBOARD_State.Moving_BothSide_State:
			if (mtargetPoint == null) {
		
				mtargetPoint = mMovingPoint [Random.Range (0, mMovingPoint.Length)];
				mTargetPosition=mtargetPoint.position;
						
			} else if (mtargetPoint != null && Vector3.Distance (transform.position, mTargetPosition) < 0.05f) { 
				mtargetPoint = null;
			} 
			
			transform.position = Vector3.MoveTowards (transform.position, mTargetPosition, mfmovingSpeed * Time.deltaTime);
				
			break;
			
		case eBOARD_State.Static_And_Scalling_State:

			// The scale ping-pongs: x and y shrink toward the minimum, then grow until within 0.01
			// of the maximum, then shrink again, and z is untouched. Example with min 0.8, max
			// 1.2, speed 0.4/s, starting at 1.0: 0.5 s down to 0.8, then about 1 s up to 1.19.
			if (transform.localScale.x > _minScallingValue && !scallingIncrease && !mBcheckPlatform) {

				transform.localScale = Vector3.MoveTowards (transform.localScale, new Vector3 (_minScallingValue, _minScallingValue, transform.localScale.z), mscallingSpeed * Time.deltaTime);
			} else {
				if (!mBcheckPlatform) {
					scallingIncrease = true;
					transform.localScale = Vector3.MoveTowards (transform.localScale, new Vector3 (_maxScallingValue, _maxScallingValue, transform.localScale.z), mscallingSpeed * Time.deltaTime);

					if (transform.localScale.x >= _maxScallingValue - 0.01f) {
						scallingIncrease = false;
					}
				}
			}
			
			if (!mBcheckPlatform) {
				
				for (int i = 0; i < 11; i++) {
				
					// Each ring is its fixed radius times the current scale over the starting
					// scale. For example, a fixed radius of 2 with start scale 1 and current scale
					// 0.8 gives 1.6.
					float totalRadius = mScoreHandler._fixRadius [i] * transform.localScale.x / intialScaleX;
					mScoreHandler._radius [i] = totalRadius;
				}
			}
				
			break;
			
		// This combines the horizontal waypoint movement with the same scale pulse and radius
		// update as Static_And_Scalling_State.
		case eBOARD_State.Moving_Hrizontal_Scalling:	
			if (mtargetPoint == null) {
				
				mtargetPoint = mMovingPointhorizontal [Random.Range (0, mMovingPointhorizontal.Length)];
				mTargetPosition = mtargetPoint.position;
						
			} else if (mtargetPoint != null && Vector3.Distance (transform.position, mtargetPoint.position) < 0.05f) { 
				mtargetPoint = null;
			} 
			

			transform.position = Vector3.MoveTowards (transform.position, mTargetPosition, mfmovingSpeed * Time.deltaTime);	
			if (transform.localScale.x > _minScallingValue && !scallingIncrease && !mBcheckPlatform) {
			
				transform.localScale = Vector3.MoveTowards (transform.localScale, new Vector3 (_minScallingValue, _minScallingValue, transform.localScale.z), mscallingSpeed * Time.deltaTime);
			} else {
				if (!mBcheckPlatform) {
					scallingIncrease = true;
					transform.localScale = Vector3.MoveTowards (transform.localScale, new Vector3 (_maxScallingValue, _maxScallingValue, transform.localScale.z), mscallingSpeed * Time.deltaTime);
			
					if (transform.localScale.x >= _maxScallingValue - 0.01f) {
						scallingIncrease = false;
					}
				}
			}
			if (!mBcheckPlatform) {
				for (int i = 0; i < 11; i++) {
				float totalRadius = mScoreHandler._fixRadius [i] * transform.localScale.x / intialScaleX;
				mScoreHandler._radius [i] = totalRadius;
				}
			}
			break;
			
		// This combines the vertical waypoint movement with the same scale pulse and radius
		// update.
		case eBOARD_State.Moving_Vertical_Scalling:
			if (mtargetPoint == null) {
			
				mtargetPoint = mMovingPointvertical [Random.Range (0, mMovingPointvertical.Length)];
				mTargetPosition = mtargetPoint.position;
						
			} else if (mtargetPoint != null && Vector3.Distance (transform.position, mtargetPoint.position) < 0.05f) { 
				mtargetPoint = null;
			} 
			
			transform.position = Vector3.MoveTowards (transform.position, mTargetPosition, mfmovingSpeed * Time.deltaTime);	
			if (transform.localScale.x > _minScallingValue && !scallingIncrease && !mBcheckPlatform) {
			
				transform.localScale = Vector3.MoveTowards (transform.localScale, new Vector3 (_minScallingValue, _minScallingValue, transform.localScale.z), mscallingSpeed * Time.deltaTime);
			} else
			{
			
				if (!mBcheckPlatform) {
					scallingIncrease = true;
					
					transform.localScale = Vector3.MoveTowards (transform.localScale, new Vector3 (_maxScallingValue, _maxScallingValue, transform.localScale.z), mscallingSpeed * Time.deltaTime);
	
					if (transform.localScale.x >= _maxScallingValue - 0.01f) {
						scallingIncrease = false;
					}
				}
			}
			if (!mBcheckPlatform) {
				for (int i = 0; i < 11; i++) {	
				float totalRadius = mScoreHandler._fixRadius [i] * transform.localScale.x / intialScaleX;
				mScoreHandler._radius [i] = totalRadius;
				}
			}
			break;
		// This branch only recomputes the radii from the current scale; it changes neither
		// position nor scale.
		case eBOARD_State.Moving_Both_Side_Scalling:
			for (int i = 0; i < 11; i++) {	
			float totalRadius = mScoreHandler._fixRadius [i] * transform.localScale.x / intialScaleX;
			mScoreHandler._radius [i] = totalRadius;
			}
			break;
		}
	}
	
	/// <summary>
	/// This handler is subscribed to EventManager._boardmanager in Start and has an empty body.
	/// </summary>
	void BoardLevelManager ()
	{
	
		
	}
	
	/// <summary>
	/// Disabling the component stops Update, which halts both movement and scaling until
	/// OnGameResume turns it back on.
	/// </summary>
	public void OnGamePause(){
		this.enabled=false;
	}
	public void OnGameResume(){
		this.enabled=true;
	}
	/// <summary>
	/// This removes the three handlers added in Start. BoardLevelManager calls it just before
	/// Destroy, so the events no longer point at this board.
	/// </summary>
	public void DeleteReff(){
	
			EventManager.instance.OnGamePause-=OnGamePause;
			EventManager.instance.OnGameResume-=OnGameResume;
			EventManager.instance._boardmanager-=BoardLevelManager;
	
	}
}
