using UnityEngine;

public class CountTotalMatch : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// One match per Start. The achievement fires at counts 40 and 41, then counting stops.
		if(PlayerPrefs.GetInt("TotalPlayMatch") < 41)
		{
			PlayerPrefs.SetInt("TotalPlayMatch",PlayerPrefs.GetInt("TotalPlayMatch") + 1);
			
			if(PlayerPrefs.GetInt("TotalPlayMatch") >= 40)
			{
				Achievement.instances.FirstAchievMent();
			}
		}
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
