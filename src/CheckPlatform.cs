using UnityEngine;

public class CheckPlatform : MonoBehaviour {
	
	private InputCont mSInputScript;
	
	public Transform _gameController;
	// Use this for initialization
	void Start () {
		mSInputScript = _gameController.GetComponent<InputCont>();
		
		// Only iOS and Android set the flag; other platforms keep its current value.
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
			mSInputScript._checkIsMobile = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
