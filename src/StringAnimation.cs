/*
 * Moves this object onto a target transform: stringAnimation1 tweens it there from its current
 * position over 0.1 s with an elastic ease, while intialSet snaps it there at once.
 */
using UnityEngine;

public class StringAnimation : MonoBehaviour {
	public Transform _endPostion;
	public Vector3 _startPostion;
	public static StringAnimation instances;
	
	
	// Use this for initialization
	void Start () {
		instances = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void stringAnimation1(){
		_startPostion = transform.position;
		Animations.Move(gameObject, _startPostion, _endPostion.position, 0.1f, 0, _EaseType.easeOutElastic);
	}
	public void intialSet(){
		transform.position = _endPostion.position;
	}
}
