/*
 * Holds the ragdoll still until a hit, then reacts in ApplyAnimation. Every hit first releases any
 * _apple entry named after the hit body and shifts the later apples. A hit on an "Apple" object
 * hides it and pushes a fresh clone. Any other hit frees every ragdoll body and pushes it. Awake
 * publishes the component through the static instance.
 */
using UnityEngine;

public class RagDollAnimation : MonoBehaviour {

	public Rigidbody[] bodies;
	public Rigidbody[] _apple;
	public Transform _appleClone;
	public float _appleForce;
	public float _targetForce;
	
	//default Singleton def-s
	static public  RagDollAnimation instance;	
		
	// Use this for initialization
	void Start () {	
		//set ragdoll as Kinematic
		for (int i=0;i<bodies.Length;i++){
			// Kinematic bodies ignore physics, so the ragdoll keeps its pose until a non-apple hit
			// frees it.
			bodies[i].isKinematic=true;
		}
	}
	
	void Awake(){
		//init the instance object
		instance = this;
	}
	
	public void ApplyAnimation(string hitedBody,Vector3 hitPosition,Vector3 hitDirection,Transform hitObject){		
		

			resetApple(hitedBody);
		

		if (hitObject.tag=="Apple") {
		
			hitObject.rigidbody.isKinematic=false;
			// The hit apple is hidden and the clone made below takes the impulse instead.
			hitObject.renderer.enabled=false;
			hitObject.transform.rigidbody.constraints=RigidbodyConstraints.FreezeRotationX | 
													RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
			hitObject.transform.rigidbody.freezeRotation=false;	

			GameObject goTest = Instantiate(_appleClone.gameObject,hitObject.position,hitObject.rotation) as GameObject;					

			goTest.rigidbody.AddForceAtPosition(hitDirection*_appleForce,hitPosition,ForceMode.Impulse);
			
			} else {
				for (int i = 0; i < bodies.Length; i++) {
					//set ragdoll as NOT Kinematic
					bodies [i].isKinematic = false;

					if (hitObject.tag != "Apple" && bodies [i].transform.tag != "Apple")
						bodies [i].AddForceAtPosition (hitDirection * _targetForce, hitPosition, ForceMode.Impulse);

					// Bodies tagged "Apple" are pushed with _appleForce rather than _targetForce.
					if (bodies [i].transform.tag == "Apple") {
			
						bodies [i].transform.rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | 
						RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY;
						bodies [i].transform.rigidbody.freezeRotation = false;

						bodies [i].AddForceAtPosition (hitDirection * _appleForce, hitPosition, ForceMode.Impulse);
					}
				}
			}
	}
	
	void resetApple(string hitedBody){
		for (int i = 0; i < _apple.Length; i++) {
			
			if(hitedBody==_apple[i].name){
				
				_apple[i].isKinematic=false;
				
				// Each later apple moves to the spot of the one before it. For example, hitting
				// apple 1 of 4 moves apple 2 to apple 1's position and apple 3 to apple 2's, over
				// 0.2 with linear easing.
				for(int j=i;j<_apple.Length-1;j++){
					AppleRefferencePoint.moveApple(_apple[j+1].transform.gameObject,_apple[j+1].transform.position,_apple[j].transform.position,0.2f,_EaseType.linear);
					print ("MOVE");
				}
			}
		}
	}
}
