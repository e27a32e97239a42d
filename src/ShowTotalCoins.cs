using UnityEngine;

/// <summary>
/// Shows the stored coin total once, at Start. It reads 0 if nothing was ever saved, and later
/// changes are not reflected.
/// </summary>
public class ShowTotalCoins : MonoBehaviour {
	
	// Use this for initialization
    void Start () {
        gameObject.guiText.text = PlayerPrefs.GetInt("totalCoins").ToString();
	}
	
	// Update is called once per frame
	void Update () {		
	}
}
