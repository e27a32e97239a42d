using UnityEngine;
using System;

/// <summary>
/// This script is present on all the arrows,also include all the enumns on basis of which arrow 
/// movement or release
/// </summary>

public class ArrowHandler : MonoBehaviour 
{
	/// <summary>
	/// Only MOVING runs the flight code in Update. A fruit hit does not change the state.
	/// </summary>
	enum eArrowStates
	{
		IDLE,
		MOVING,
		APPLE_HIT,
		CHARACHTER_HIT,
		ENVIROMENTHIT,
		STOPINAIR,
		BoardHit
	}

	// Machine state of arrow
	private eArrowStates meArrowCurrentState;
	//Maximum speed of arrow
	public float _maximumSpeed=20f;
	//Minimum speed of arrow
	public float _minimumSpeed=10f;
	
	public Transform _raycastPoint;

	//Distance until the ray will cast
	private float mfRaycastDistance;
	
	// Arrow's transform component
	private Transform mtTransform;
	
	//Arrow's previous position
	private Vector3 mvArrowPreviousPosition;
	
	// Variable on basis of which we detect all the hit object and chanage the state corresponding
	private RaycastHit mHit;
	
	// Arrow's material to alter color
	private Material mMaterial;
	
	//Tags of all the layers which array include
	public string[] _targetTagsToCheck;
	
	public string[] _charachetrTagsToCheck;
	
	public string[] _enviromentTagsToCheck;	

	public string[] _boardHitTagsToCheck;
	
	// acess to specialeffect manager so can 
	private SpecialEffectsManager _specialEffectsManager;

	// Echallenge manager's object
	private ChallengeManager _challengeManager;
	
	private Vector3 mArrowVelocity;

	public AudioClip _arrowMoveClip;
	public AudioClip _appleHitClip;
	public AudioClip _arrowhitOnground;
	
	public TrailRenderer _arrowTrail;
	public Vector3 _afterBoardChildScale;

	private GameObject mCamera;
	private bool appleHit;

	void Start ()
	{
		// Accessing renderer.material gives this arrow its own material instance, so fading one
		// arrow leaves the others unchanged.
		mMaterial = renderer.material;
		
		// Alpha starts at 1. Fading by deltaTime per second then takes about 0.9 s to drop below
		// 0.1.
		mMaterial.color = new Color (mMaterial.color.r, mMaterial.color.g, mMaterial.color.b, 1f);
		
		_specialEffectsManager=GameObject.Find ("/GameManager/SpecialEffectsManager").GetComponent<SpecialEffectsManager> ();
		mCamera = GameObject.Find ("Main Camera");
		_challengeManager=(ChallengeManager)FindObjectOfType(typeof(ChallengeManager));
		
		mtTransform = transform;
		
		EventManager.instance.OnGamePause+=OnGamePause;
		EventManager.instance.OnGameResume+=OnGameResume;
		// Physics.gravity is global, so this changes gravity for every rigidbody in the scene.
		Physics.gravity=new Vector3(Physics.gravity.x,_intialGravityY,Physics.gravity.z);
		if(FireManager.instances!=null)
		{
			FireManager.instances.BoardFireDisable();
		}
	}
			public float _intialGravityY;
			
	void Update ()
	{
			
		if (meArrowCurrentState == eArrowStates.MOVING) 
		{
			// Skipped when the arrow has not moved or is kinematic, which keeps a zero vector out
			// of the orientation.
			if (mvArrowPreviousPosition != mtTransform.position && !rigidbody.isKinematic) 
			{
				Vector3 _mHitObjectDirection = mtTransform.position - mvArrowPreviousPosition;
				
						
				// The tip points along -up, so aiming -up along the last frame's displacement
				// makes the arrow follow its arc.
				mtTransform.up = -_mHitObjectDirection;

				mvArrowPreviousPosition = mtTransform.position;
			}
			// The ray reaches only to _raycastPoint (the length measured at release), so it
			// detects what lies just ahead of the tip.
			if (Physics.Raycast (mtTransform.position, -mtTransform.up, out mHit, mfRaycastDistance)) 
			{
				Debug.Log (mHit.collider.tag);
				// Tags are checked in this order: environment, character, fruit, board. A tag
				// listed in several arrays is handled by the first match.
				if (IsHitOnEnviroment (mHit.collider.tag)) 
				{

					meArrowCurrentState = eArrowStates.ENVIROMENTHIT;
					mtTransform.parent = null;
					rigidbody.isKinematic = true;

					EventManager.instance._arrowPosAfterHit(mHit.point);
					if (_challengeManager !=null) 
					{
						_challengeManager.OnEnviromentHit ();
					}
					
					_specialEffectsManager.ShowEnviromentHitEffects ();
					
					if(FireManager.instances!=null)
					{
						FireManager.instances.FireOff();
					}
					
					AudioSource.PlayClipAtPoint(_arrowhitOnground, Vector3.zero);
				} 
				else if (IsHitOnCharachter (mHit.collider.tag)) 
				{
					// The arrow's collider is turned off and the arrow is parented to the hit
					// body, so it rides along with the ragdoll.
					collider.enabled=false;
					meArrowCurrentState = eArrowStates.CHARACHTER_HIT;
			
					mtTransform.parent = mHit.collider.transform;
					rigidbody.isKinematic = true;
					// The hit object needs a Rigidbody. It is given 5 units/s along the arrow's
					// flight direction.
					mHit.rigidbody.isKinematic = false;					

					mHit.collider.rigidbody.velocity = -mtTransform.up * 5;

					if (_challengeManager != null) 
					{
						_challengeManager.OnCharachterHit ();
					}
				
					_specialEffectsManager.ShowRagDollEffects(mHit);
				} 
			
				else if (IsHitOnTarget (mHit.collider.tag)) 
				{
					// The state stays MOVING, so the arrow flies on through the fruit. appleHit
					// records the hit for ArrowHitted.
					collider.enabled=false;
					if (_challengeManager != null) 
					{
						_challengeManager.OnTargetHit ()			;
					}
					appleHit=true;
					_specialEffectsManager.ShowAppleHitEffects (mHit.collider.gameObject);
					AudioSource.PlayClipAtPoint(_appleHitClip, Vector3.zero);
				}
				
				else if(IsHitOnBoard(mHit.collider.tag))
				{
					AudioSource.PlayClipAtPoint(_appleHitClip, Vector3.zero);
					meArrowCurrentState = eArrowStates.BoardHit;
					mtTransform.parent = null;
					rigidbody.isKinematic = true;
					// An object named "AfterArrowhitParrent" must exist in the scene.
					mtTransform.parent = GameObject.Find("AfterArrowhitParrent").transform;
					_arrowTrail.enabled=false;
					// Viewport coordinates run 0 to 1 across the screen; the centre is (0.5, 0.5).
					EventManager.instance._tragetHitPoint = mCamera.camera.WorldToViewportPoint(mHit.point);
					Debug.Log("TargetHITPoint="+EventManager.instance._tragetHitPoint);
					EventManager.instance._arrowPosAfterHit(mHit.point);
					if (_challengeManager != null) 
					{
						_challengeManager.OnBoardHit (mHit.collider.tag);
					}
					
					if(FireManager.instances!=null)
					{
						FireManager.instances.BoardFire(mHit.point,mHit.transform);
						FireManager.instances.FireOff();
					}
				}
				
						
			
			}
		
		}
		if (meArrowCurrentState == eArrowStates.ENVIROMENTHIT) 
		{
			mMaterial.color = new Color (mMaterial.color.r, mMaterial.color.g, mMaterial.color.b, mMaterial.color.a - Time.deltaTime);
			if (mMaterial.color.a < .1f) 
			{
				// Handlers are removed before Destroy so the events never call into a destroyed
				// arrow.
				EventManager.instance.OnGamePause-=OnGamePause;
				EventManager.instance.OnGameResume-=OnGameResume;
				Destroy (mMaterial);
				Destroy (gameObject);
			}
		}

		if (meArrowCurrentState == eArrowStates.BoardHit) 
		{
			mMaterial.color = new Color (mMaterial.color.r, mMaterial.color.g, mMaterial.color.b, mMaterial.color.a - Time.deltaTime);
			if (mMaterial.color.a < .1f) 
			{
				EventManager.instance.OnGamePause-=OnGamePause;
				EventManager.instance.OnGameResume-=OnGameResume;
				Destroy (mMaterial);
				Destroy (gameObject);
			}
		}
	}

	/// <summary>
	/// Release the specified arrow and applies force according to the arrow speed on arrows rigidbody
	/// </summary>
	/// <param name="mfSpeed">Arrow's speed provided according to number of drags</param>
	public void ReleaseArrow (float mfSpeed) 
	{
		AudioSource.PlayClipAtPoint(_arrowMoveClip, Vector3.zero);
		// Only this overload resets the selected power-up arrow to 0 on each release.
		PlayerPrefs.SetInt("SelectedPowerUpArrow",0);
		mtTransform = transform;
		rigidbody.isKinematic = false;
		
		rigidbody.velocity = -mtTransform.up * mfSpeed;
		
		meArrowCurrentState = eArrowStates.MOVING;
		
		mvArrowPreviousPosition = mtTransform.position;
		
		// The ray length is fixed at release, from the arrow's pivot to _raycastPoint.
		mfRaycastDistance = Vector3.Distance (mtTransform.position, _raycastPoint.position);
		
		// Detaches the arrow from its holder so it flies freely.
		mtTransform.parent = null;
		
		if(FireManager.instances!=null)
		{
			FireManager.instances.Change();
		}
		if(_arrowTrail!=null)
		{
			_arrowTrail.enabled=true;	
		}
		enabled = true;
	}
	
	
	/// <summary>
	/// Variant with an explicit direction. It neither unparents, resets the power-up preference nor
	/// calls FireManager.
	/// </summary>
	public void ReleaseArrow (float mfSpeed,Vector3 mDirection) 
	{
		AudioSource.PlayClipAtPoint(_arrowMoveClip, Vector3.zero);
		mtTransform = transform;
		rigidbody.isKinematic = false;
		
		rigidbody.velocity = mDirection * mfSpeed;
		
		meArrowCurrentState = eArrowStates.MOVING;
		
		mvArrowPreviousPosition = mtTransform.position;
		
		mfRaycastDistance = Vector3.Distance (mtTransform.position, _raycastPoint.position);
		
		if(_arrowTrail!=null)
		{
			_arrowTrail.enabled=true;	
		}
		// Re-enables Update, which drives orientation and hit detection.
		enabled = true;
	}
	/// <summary>
	/// Gets the maximum speed of arrow
	/// </summary>
	/// <returns>The maximum speed.</returns>
	public float GetMaximumSpeed()
	{
		return _maximumSpeed;
	}
	
	/// <summary>
	/// Gets the minimum speed of arrow
	/// </summary>
	/// <returns>The minimum speed.</returns>
	public float GetMinimumSpeed()
	{
		return _minimumSpeed;
	}
	
	/// <summary>
	/// Tells that arrow hitted on the target or not on basis of 
	/// string pass to it and compare with tag of hit gameobject
	/// </summary>
	/// <returns>Boolean value if arrow hitted on target or not</returns>
	/// <param name="mHitObjectName">Arrow ray hit object's string</param>
	private bool IsHitOnTarget (string mHitObjectName)
	{
		// Tags are compared exactly and case-sensitively. An empty array always gives false.
		bool mbReturn = false;
		
		for (int i = 0; i < _targetTagsToCheck.Length; i++) 
		{
			if (mHitObjectName == _targetTagsToCheck [i]) 
			{
				mbReturn = true;
				
				break;			
			}		
		}
		
		return mbReturn;
	}
	

	/// <summary>
	/// Determines whether this instance is hit on character.
	/// </summary>
	/// <returns><c>true</c> if this instance is hit on charachter the specified mHitObjectName; otherwise, <c>false</c>.</returns>
	/// <param name="mHitObjectName">M hit object name.</param>
	private bool IsHitOnCharachter (string mHitObjectName)
	{
		bool mbReturn = false;
		
		for (int i = 0; i < _charachetrTagsToCheck.Length; i++) 
		{
			if (mHitObjectName == _charachetrTagsToCheck [i]) 
			{
				mbReturn = true;
				
				break;			
			}		
		}
		
		return mbReturn;
	}
	

	/// <summary>
	/// Determines whether this instance is hit on enviroment.
	/// </summary>
	/// <returns><c>true</c> if this instance is hit on enviroment the specified mHitObjectName; otherwise, <c>false</c>.</returns>
	/// <param name="mHitObjectName">M hit object name.</param>
	private bool IsHitOnEnviroment (string mHitObjectName)
	{
		bool mbReturn = false;
		
		for (int i = 0; i < _enviromentTagsToCheck.Length; i++) 
		{
			if (mHitObjectName == _enviromentTagsToCheck [i]) 
			{
				mbReturn = true;
				
				break;			
			}		
		}
		
		return mbReturn;
	}

	/// <summary>
	/// Determines whether this instance is hit on board the specified mHitObjectName.
	/// </summary>
	/// <returns><c>true</c> if this instance is hit on board the specified mHitObjectName; otherwise, <c>false</c>.</returns>
	/// <param name="mHitObjectName">M hit object name.</param>
	private bool IsHitOnBoard (string mHitObjectName)
	{
		bool mbReturn = false;
		
		for (int i = 0; i < _boardHitTagsToCheck.Length; i++) 
		{
			if (mHitObjectName == _boardHitTagsToCheck [i]) 
			{
				mbReturn = true;
				
				break;			
			}		
		}
		
		return mbReturn;
	}
	
	
	public void OnGamePause()
	{
		// Only a flying arrow is frozen. Its velocity is saved because making the body kinematic
		// stops it.
		if (meArrowCurrentState == eArrowStates.MOVING) 
		{   
			mArrowVelocity = rigidbody.velocity;
			rigidbody.isKinematic = true;
			meArrowCurrentState = eArrowStates.STOPINAIR;	
		}
		Debug.Log("Pause For Arrow");			
	}
	
	public void OnGameResume()
	{
		// Restores the saved velocity, so flight resumes from where it paused.
		if (meArrowCurrentState == eArrowStates.STOPINAIR) 
		{
			
			rigidbody.isKinematic = false;
			rigidbody.velocity = mArrowVelocity;
			meArrowCurrentState = eArrowStates.MOVING;						
		}		
	}
	
	public bool ArrowHitted()
	{
		// A board hit is not counted here.
		if(appleHit||meArrowCurrentState==eArrowStates.CHARACHTER_HIT||meArrowCurrentState==eArrowStates.ENVIROMENTHIT)
		{
			return true;
		}
		return false;
	}
}
