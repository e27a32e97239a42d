using UnityEngine;

public class HitObject : MonoBehaviour {
	
	public RaycastHit hit;
	public Ray ray;

	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
		ray = new Ray(transform.position, transform.forward);  //start is position your raycast begins,  direction your raycast faces
        
        // Only something within 0.001 units ahead counts as a hit.
        Physics.Raycast(ray.origin, transform.forward, out hit,0.001f);
        Debug.DrawRay(ray.origin,ray.direction,Color.red);
        
        if (hit.transform != null)
        {
            if (hit.transform.tag == "Apple" || hit.transform.tag == "RagDoll")
            {
                // Only sets the flag; nothing here clears it.
                FPSControls.instance.isCollision = true;
            }
        }
	}
}
