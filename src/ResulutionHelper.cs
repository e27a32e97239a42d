using UnityEngine;

/// <summary>Scales rects laid out for a 480x320 screen to the real screen.</summary>
public class ResulutionHelper : MonoBehaviour
{
	public static ResulutionHelper instance;

	void Awake()
	{
		instance = this;
	}

	public Rect SetResulution(Rect rect)
	{
		float widthFactor = Screen.width / 480f;
		float heightFactor = Screen.height / 320f;
		return new Rect(rect.x * widthFactor, rect.y * heightFactor, rect.width * widthFactor, rect.height * heightFactor);
	}
}
