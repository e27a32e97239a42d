using UnityEngine;

public class LevelDesigne : MonoBehaviour {

    public GameObject _player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
    }

    public void SelectLevel(int i)
    {
    }
}
