// Scene 2, challenge mode: scene 1's objects plus the challenges, the timer and their screens.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	static void ChallengeRules(GameObject levelManager, TimeCounter timer)
	{
	}
}
