/*
 * Plays a short GUI effect chosen by inspector flags, each checked in Start and able to run
 * together. With scale on, the object grows from zero and a copy of the arrow spawns after 0.3 s.
 * With move on, it slides with an elastic ease and, after 0.6 s, is removed along with the spawned
 * effect clone. With linear on, it slides evenly and, after 0.4 s, asks the ScreenManager to load
 * the first listed scene.
 */
using UnityEngine;
using System.Collections;

public class BullEyeEffectManager : MonoBehaviour {

	//scale
	public Vector3 _ScalefinalPostion;
	public bool scale;

	//move offset
	public bool move;

	public Vector3 _finalMovingPostion;

	//casting arrow
	public GameObject _arrow;

	public float _scallingTime, _scallingDelay; 
	public float _movingTime, _movingDelay;

	//following Linear rules
	public bool _linear;

	public string[] _loadingScene;
	private GameObject mScreenManager;
	private ScreenManager mScreenMana;
	
	public bool _classic,_challenge;
	
	// Use this for initialization
	void Start () {
		
		//Bull Effect Scalling
		if(scale){

			//scalling BullEfect
			Animations.Scale(gameObject, Vector3.zero, _ScalefinalPostion, _scallingTime, _scallingDelay, _EaseType.linear);
			
			//casting arrow
			StartCoroutine(CastArrow());

		}
		
		//bullarrow gui image moving
		if(move){
			Animations.Move(gameObject, transform.position, _finalMovingPostion, _movingTime, _movingDelay, _EaseType.easeOutElastic);

			StartCoroutine(Destroyallthing());
		}

		if(_linear){

			// The ScreenManager lookup happens only on the linear path, and LoadNewScene depends
			// on it, so an object named ScreenManager must exist.
			mScreenManager = GameObject.Find("ScreenManager");
			mScreenMana = mScreenManager.GetComponent<ScreenManager>();
			Animations.Move(gameObject, transform.position, _finalMovingPostion, _movingTime, _movingDelay, _EaseType.linear);
			StartCoroutine(LoadNewScene());
		}
		
		
		
	}
	
	IEnumerator CastArrow()
	{
		print (Time.time);
		yield return new WaitForSeconds(0.3f);
		
		// The arrow copy uses the prefab's own stored position and rotation, not this object's.
		Instantiate(_arrow,_arrow.transform.position,_arrow.transform.rotation); 
	}
	
	//only for Bullseye
	IEnumerator Destroyallthing()
	{
		yield return new WaitForSeconds(0.6f);
		
			// The search relies on Unity's "(Clone)" suffix for spawned objects. If no clone is
			// found, this object stays alive.
			GameObject obj1 = GameObject.Find("BullEyeEffect(Clone)");
			if(obj1 !=null){
				Destroy(obj1);
				Destroy(gameObject);
			}
	}
	
	IEnumerator LoadNewScene()
	{
		yield return new WaitForSeconds(0.4f);
		
		//BullArrowUI (for Classic)
		if(_classic){
			// The scene loads only if the matching clone exists, but this object is destroyed
			// either way. _loadingScene needs at least one entry.
			GameObject obj1 = GameObject.Find("bullArrowguiClassic(Clone)");
			if(obj1 !=null){
				//scene Load
				mScreenMana.LoadScreen(_loadingScene[0]);
			}
			
			Destroy(obj1);
			Destroy(gameObject);
		}
		

		//BullArrowUI (for Challenge)
		if(_challenge){
			GameObject obj2 = GameObject.Find("bullArrowguiChallenge(Clone)");
			if(obj2 !=null ){
				
				//scene Load
				mScreenMana.LoadScreen(_loadingScene[0]);
			}
			
			Destroy(obj2);
			Destroy(gameObject);
		}

	}
}
