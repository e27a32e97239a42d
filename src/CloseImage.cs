using UnityEngine;
using System.Collections;

public class CloseImage : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(waitAndDelay());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Destroys this object one second after Start.
	/// </summary>
	IEnumerator waitAndDelay()
	{
		yield return new WaitForSeconds(1f);
		Destroy(this.gameObject);
	}
}
