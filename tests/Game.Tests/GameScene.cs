// Test helper for scenes 1 and 2: start a game and shoot as a player drags.
using System.Linq;
using UnityEngine;

public abstract class GameScene : Scene
{
	// Screen points of the side view: the draw starts left, the release lands on the board's row.
	public const float BullsEye = 361, Ten = 366, Six = 336, Ground = 150;

	protected static void StartGame(int scene = 1)
	{
		// As the menu leaves it for the loading screen.
		PlayerPrefs.SetInt("LevelToLoad", scene);
		Load(scene, 0.5f);
		// A restart (Restart=1) starts the game with the scene.
		if (Find("StartGameButton") != null)
			Click("StartGameButton", 1f);
		else
			Host.Run(1f);
	}

	/// <summary>Presses left of the board, drags right over `frames` frames and lets go on the board's column.</summary>
	protected static void Shoot(float y, int frames = 30)
	{
		Host.MouseDown(500, 300);
		Host.Frame();
		for (int i = 1; i <= frames; i++)
		{
			Host.MouseMove(500 + 285f * i / frames, 300 + (y - 300) * i / frames);
			Host.Frame();
		}
		Host.MouseUp(785, y);
		Host.Frame();
	}

	protected static GameObject[] Arrows()
	{
		return Host.SceneObjects.Where(o => o.name == "AppleShooterArrow(Clone)").ToArray();
	}

	protected static GameObject ArrowOnBow()
	{
		return Arrows().SingleOrDefault(a => a.transform.parent != null && a.transform.parent.name == "Bow");
	}

	protected static GameManager.eGameStatus Status { get { return GameManager.instance._gameCurrentStatus; } }
	protected static ChallengeManager Rules { get { return Find("LevelManager").GetComponent<ChallengeManager>(); } }
}
