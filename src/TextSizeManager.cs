using UnityEngine;

public class TextSizeManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {	    
        if( guiText != null ) {
            // Scales from a 480-pixel-wide reference: at 720 pixels wide, size 20 becomes 30, with
            // fractions rounded up.
            float lScale = Screen.width / 480f;        
            guiText.fontSize = Mathf.CeilToInt( guiText.fontSize * lScale );
        }
	}
	
}
