using UnityEngine;

[System.Serializable]
public class level1{

	public string name;
	public Transform[] _momenthorizontalSidePoint;
	public Transform[] _momentVerticalSidePoint;

}
public class StoreMomentPoint : MonoBehaviour
{

	/// <summary>
	/// Indexed by BoardControll._boardnumber; entries supply the horizontal and vertical waypoints.
	/// </summary>
	public level1[] _currentLevel;
	public Transform[] _momentBothSidePoint;
	// Use this for initialization
	void Start ()
	{}



	// Update is called once per frame
	void Update ()
	{
	}
}
