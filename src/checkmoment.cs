/*
 * Each frame, a held touch aims this object at the raycast hit point and slides _string by the
 * horizontal touch delta.
 */
using UnityEngine;

public class checkmoment : MonoBehaviour {
	public Vector3 mVstartTouchPosition = new Vector3 ();
	public Transform _string;
	private float roat;

	void Start () {
       
	}

	private void Update(){
		if (InputCont.instances.isTouchBegan ()) {
			mVstartTouchPosition=InputCont.instances.touchPositions();
			}
		if (InputCont.instances.isTouchStationary ()) {
			
			Ray ray = Camera.main.ScreenPointToRay(InputCont.instances.touchPositions());
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction, out hit, 100f))
			{
				// Turning happens only when the drag is more vertical than horizontal.
				if (Mathf.Abs(InputCont.instances.deltaXAndDeltaY().y)>Mathf.Abs(InputCont.instances.deltaXAndDeltaY().x))
				{
					transform.LookAt(new Vector3(hit.point.x,hit.point.y,hit.point.z));
					// Zeroing Y and Z leaves only the tilt about X.
					transform.localEulerAngles=new Vector3(transform.localEulerAngles.x,0,0);
				}
			}
			print("hit-======");
			_string.Translate(0,0.3f*InputCont.instances.deltaXAndDeltaY().x*Time.deltaTime,0);
			}
	
	}
}
