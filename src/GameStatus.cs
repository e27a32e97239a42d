using UnityEngine;

/// <summary>
/// The state of the apple-shooter game and the numbers of its current level, as LevelManager sets
/// them.
/// </summary>
public class GameStatus : MonoBehaviour
{
	public enum EGameStates
	{
		ACTIVE,
	}

	public EGameStates _currentGameStatus;
	public int _cuurentStage;
	public int _noOffApple;
	public int _targetApple;
	public int _arrowLimit;
	public int _conjugativeShot;
}
