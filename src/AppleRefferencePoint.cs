using UnityEngine;

public class AppleRefferencePoint : MonoBehaviour {
	public	Transform[] _appleRefferencePoint;
	
	/// <summary>
	/// The move always runs linear with no delay, whatever easeType is passed.
	/// </summary>
	public static void moveApple(GameObject movingObject , Vector3 startPostion , Vector3 endPostion , float time ,_EaseType easeType = _EaseType.linear){
			Animations.Move(movingObject, startPostion, endPostion, time ,0,_EaseType.linear,0);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
