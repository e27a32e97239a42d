/*
 * Turns off this object's BoardControll once a collider named exactly "AppleShooterArrow(Clone)"
 * hits it.
 */
using UnityEngine;

public class collision : MonoBehaviour {

	private BoardControll mBoardControll;
	
	void Start () {
	
		mBoardControll = gameObject.GetComponent<BoardControll>();
	}
	
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.transform.name == "AppleShooterArrow(Clone)")
		{
			mBoardControll.enabled = false;
		}
	}
}
