using UnityEngine;

public class ArrowDirection : MonoBehaviour {

	private Vector3 mVarrowPrevDir;
	// Use this for initialization
	void Start () {
		mVarrowPrevDir = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Skipped when still, so a zero vector is never assigned. Up is set opposite to the
		// motion, so the local down axis follows the flight path.
		if (mVarrowPrevDir != transform.position) {
			Vector3 _varrowNextDir = transform.position - mVarrowPrevDir;
			transform.up = -_varrowNextDir;
			mVarrowPrevDir = transform.position;
		}
	}
}
