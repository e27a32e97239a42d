/*
 * Builds one level at a time from the _gameStage table. It spawns the level prefab, copies that
 * level's apple, arrow and shot settings into the GameStatus on the game controller, slides the
 * camera to the stage's slot and sets stage gravity. Start runs baseInit, which lays out the
 * camera slots and then builds stage 9, level 3.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	public Transform _gameController;
	private GameStatus mSgameStatus;
	
	public Stage[] _gameStage;
	
	private GameObject _clone;
	
	public Transform _camera;
	public Transform[] _camMovePostion;
	private Vector3 _targetpostion;
	public float[] _stageBasedGravity;
	
	void Start () {
		baseInit();
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void baseInit(){
		mSgameStatus = _gameController.GetComponent<GameStatus>();
		_targetpostion = _camera.transform.position;
		
		// Needs at least ten _camMovePostion entries: slot i sits 0.4 units right of slot i-1,
		// starting at the camera, so a camera at x 1 puts slot 9 at x 4.6.
		for(int i =0; i < 10; i++){
			_camMovePostion[i].position = _targetpostion;
			_targetpostion = new Vector3(_targetpostion.x + 0.4f,_targetpostion.y,_targetpostion.z);
		}
		
		createLevel(9,3);
	}
	
	public void createLevel(int stage,int noOffLevel){
		
		targetCreate(stage,noOffLevel);
		
		
	}
	
	
	public void targetCreate(int stage,int level){
		
		// The previous level instance is destroyed before the next one is spawned.
		if(_clone != null)
		{
			Destroy(_clone.gameObject);
		}
		
		_clone = Instantiate(_gameStage[stage]._gameLevels[level]._levelPrefab,_gameStage[stage]._gameLevels[level]._prefabCreationPoint.transform.position,_gameStage[stage]._gameLevels[level]._levelPrefab.transform.rotation) as GameObject;
		
		mSgameStatus._cuurentStage = stage;
		mSgameStatus._noOffApple = _gameStage[stage]._gameLevels[level]._applesToShoot;
		mSgameStatus._targetApple = mSgameStatus._noOffApple;
		mSgameStatus._arrowLimit = _gameStage[stage]._gameLevels[level]._arrowlimit;
		mSgameStatus._conjugativeShot = _gameStage[stage]._gameLevels[level]._conjugativeShot;
		
		AppleRefferencePoint.moveApple(_camera.transform.gameObject,_camera.transform.position,_camMovePostion[stage].position,0.5f, _EaseType.linear);
		
		//Physcs adjust
		Physics.gravity = new Vector3(0, _stageBasedGravity[stage],0);
	}
}
