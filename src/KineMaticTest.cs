/*
 * Holding the left mouse button lets vertical mouse motion move and turn this object, and both arm
 * transforms are repositioned from it every frame.
 */
using UnityEngine;

public class KineMaticTest : MonoBehaviour {
    public Transform upperArm;
    public Transform foreArm;
    public Transform target;
    public float dist;
    
	void Start () {
	
	}
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            transform.Translate(0,0, Input.GetAxis("Mouse Y") * Time.deltaTime, Space.World);
            transform.Rotate(0f, Input.GetAxis("Mouse Y") * 30, 0f);
        }
        foreArm.position = transform.position + transform.forward * dist;
        foreArm.LookAt(transform.position);
        // This runs after the forearm has moved, so the upper arm aims at its new position.
        upperArm.LookAt(foreArm);
    }
}
