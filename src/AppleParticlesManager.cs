using UnityEngine;

public class AppleParticlesManager : MonoBehaviour {
	
	public Rigidbody[] _applePieces;
	Transform mMyTransform;
	float mActiveTime;
	
	// Use this for initialization
	void Start () {
		
		mMyTransform = transform;
		
		// The integer Range excludes its maximum, so the yaw is 0 to 179 degrees.
		float zrotatation = Random.Range(0, 180);
		mMyTransform.Rotate(0f, zrotatation, 0f); //Random rotation of apple Prefab//
		
		Vector3 mTempVector;
		
		foreach( Rigidbody mRigi in _applePieces )
		{
			// Each piece flies straight out from the centre at 8 units/s, spinning at 20 rad/s
			// about its own right axis.
			mTempVector = (mRigi.transform.position - mMyTransform.position).normalized;
			mRigi.velocity = mTempVector * 8f;
			mRigi.angularVelocity = mRigi.transform.right * 20f;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		mActiveTime += Time.deltaTime;
		
		// The whole effect removes itself after 4 seconds.
		if( mActiveTime >= 4f )
		{
			Destroy( gameObject );
		}
	}
}
