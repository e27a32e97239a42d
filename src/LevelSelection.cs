using UnityEngine;

public class LevelSelection : MonoBehaviour
{

	private int mSelectedLevel;
	public int _selectedLevel {
		get {
			return mSelectedLevel;
		}
		set {
			mSelectedLevel = value;
		}
	}
	#region Default methods
	
	// Use this for initialization
	void Start ()
	{   
		EventManager.instance._selectedLevel += SelectedLevel;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	#endregion
	
	/// <summary>
	/// Exposed through EventManager._selectedLevel so other components can query the chosen level.
	/// </summary>
	public int SelectedLevel ()
	{
		return _selectedLevel;
	}
}
