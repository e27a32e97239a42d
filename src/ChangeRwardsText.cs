/*
 * Sets each reward label once at start. Challenge i+1 shows its first-time coin value until its
 * "Nochallenge" flag is 1, then its second-time value.
 */
using UnityEngine;

public class ChangeRwardsText : MonoBehaviour
{
	public GUIText[] _rewardsGUItext;
	public int[] _rewardsFirstTimeValue;
	public int[] _rewardsSecondTimeValue;
	// Use this for initialization
	void Start ()
	{
		for(int i=0;i<_rewardsGUItext.Length;i++)
		{
			// Keys are 1-based: index 0 reads "Nochallenge1". Both value arrays need at least as
			// many entries as `_rewardsGUItext`.
			if(PlayerPrefs.GetInt("Nochallenge"+(i+1))!=1)
			{
			      
				_rewardsGUItext[i].text="Rewards\n"+_rewardsFirstTimeValue[i]+" Coins";
				
				
				
			}
			else
			{
				
				_rewardsGUItext[i].text="Rewards\n"+_rewardsSecondTimeValue[i]+" Coins";
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
