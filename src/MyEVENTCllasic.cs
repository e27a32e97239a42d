/*
 * Exposes an int status-check delegate and a parameterless callback through a static instances
 * reference set in Awake.
 */
using UnityEngine;

public class MyEVENTCllasic : MonoBehaviour {
	
	public delegate void checkCl(int i);
	public checkCl onCheckGameStatus;
	
	public delegate void resetCl();
	public resetCl onCallBack;

	public static MyEVENTCllasic instances;
	 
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
