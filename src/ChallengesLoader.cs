/*
 * Loads challenge level layouts by instantiating prefabs from three per-stage arrays at a creation
 * point. The stage index is saved in PlayerPrefs under a key chosen by isSideView, so side and
 * first-person views keep separate progress. The level index is a static field shared by every
 * instance and not saved. SetCameraAndCharachter moves the camera and AI character according to
 * the saved stage.
 */
using UnityEngine;

public class ChallengesLoader : MonoBehaviour
{

	public GameObject[] _stageOne;
	public GameObject[] _stageTwo;
	public GameObject[] _stageThree;
	GameObject mLoadedLevel;

	public Transform _mainCamera;
	Vector3 mCameraStopPosition;

	public float _camDistanceToShift = 5f;


	/// <summary>
	/// Both indexes are static, so they carry over across scene reloads. The level index returns to
	/// 0 only through ResetLevelIndex.
	/// </summary>
	static int mntCurrentStageIndex;
	static int mCurrentLevelIndex;

	public ScreenManager _screenManager;

	public GUIText _stageText;
	public GUIText _levelText;

	public Transform _levelCreationPoint;

	public Transform _aiCharachter;

	Vector3 mCharachterPosition;
 

	string mStageKey = string.Empty;
 
	public bool isSideView;
 
	void Start ()
	{
		if (isSideView) {
			mStageKey = "SideViewStage";
		} else {
			mStageKey = "FPSViewStage";
		}
		mntCurrentStageIndex = PlayerPrefs.GetInt (mStageKey);
	}

	public void SetCameraAndCharachter ()
	{
		if (isSideView) {
			mStageKey = "SideViewStage";
		} else {
			mStageKey = "FPSViewStage";
		}

		mntCurrentStageIndex = PlayerPrefs.GetInt (mStageKey);

		if (isSideView) {
			// The offsets are added to the current positions, so each call shifts again. For
			// example, stage 2 moves the camera forward 2 × _camDistanceToShift and the character
			// back 5 units.
			_mainCamera.position += _mainCamera.forward * _camDistanceToShift * mntCurrentStageIndex;
		}

		_aiCharachter.position += -_aiCharachter.forward * 2.5f * mntCurrentStageIndex;
  
	}

	void Update ()
	{
		
 
	}

	public void LoadStage_Level ()
	{
		if (isSideView) {
			mStageKey = "SideViewStage";
		} else {
			mStageKey = "FPSViewStage";
		}

		mntCurrentStageIndex = PlayerPrefs.GetInt (mStageKey);

 
		// Only stage indexes 0, 1 and 2 instantiate a layout; any other stored value leaves
		// mLoadedLevel as it was.
		if (mntCurrentStageIndex == 0) {
			// mCurrentLevelIndex must be inside the chosen stage's array. A value past its end
			// throws.
			mLoadedLevel = (GameObject)Instantiate (_stageOne [mCurrentLevelIndex], _levelCreationPoint.position, _stageOne [mCurrentLevelIndex].transform.rotation);
		}
		if (mntCurrentStageIndex == 1) {
			mLoadedLevel = (GameObject)Instantiate (_stageTwo [mCurrentLevelIndex], _levelCreationPoint.position, _stageTwo [mCurrentLevelIndex].transform.rotation);
		}
		if (mntCurrentStageIndex == 2) {
			mLoadedLevel = (GameObject)Instantiate (_stageThree [mCurrentLevelIndex], _levelCreationPoint.position, _stageThree [mCurrentLevelIndex].transform.rotation);
		}
	 
     
		mCameraStopPosition = _mainCamera.position + _mainCamera.forward * 5;
    
	}

	/// <summary>
	/// This relies on mStageKey already being set by Start or an earlier call. It saves the
	/// incremented stage and restarts from level 0.
	/// </summary>
	public void UpdateStage ()
	{
		mntCurrentStageIndex++;
		PlayerPrefs.SetInt (mStageKey, mntCurrentStageIndex);
		ResetLevelIndex ();
 
		if (isSideView) {
			mCameraStopPosition = _mainCamera.position + _mainCamera.forward * _camDistanceToShift;
		}

		mCharachterPosition = _aiCharachter.position + -_aiCharachter.forward * 2.5f * mntCurrentStageIndex;
	}

	/// <summary>
	/// This writes 0 and reads it back, so the field and the saved value agree.
	/// </summary>
	public void ResetStageIndex ()
	{
		PlayerPrefs.SetInt (mStageKey, 0);
		mntCurrentStageIndex = PlayerPrefs.GetInt (mStageKey);
	}

	/// <summary>
	/// The old layout is destroyed before the next index is loaded.
	/// </summary>
	public void JumpOnNextLevel ()
	{ 
		mCurrentLevelIndex++; 
		Destroy (mLoadedLevel);
		LoadStage_Level ();
	}

	public void ResetLevelIndex ()
	{
		mCurrentLevelIndex = 0;
	}

	public void DestroyCurrentLevel ()
	{
		if (mLoadedLevel != null) {
			Destroy (mLoadedLevel);
		}
	}
}
