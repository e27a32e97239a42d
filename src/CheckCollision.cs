using UnityEngine;

public class CheckCollision : MonoBehaviour
{
	void Start
	 () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Logs the name of each collider this object touches.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		print ("HitTargetName="+collision.collider.name);
	}
}
