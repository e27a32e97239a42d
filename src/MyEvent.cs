/*
 * Publishes a status-check delegate and a reset callback; Awake stores this object in the static
 * instances.
 */
using UnityEngine;

public class MyEvent : MonoBehaviour {
	
	public delegate void check(int i);
	public check onCheckGameStatus;
	
	public delegate void reset();
	public reset onCallBack;

	public static MyEvent instances;
	 
    void Awake(){
		baseInit();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void baseInit(){
		instances = this;
	}
}
