using UnityEngine;

/// <summary>One stage of the apple shooter: its levels.</summary>
[System.Serializable]
public class Stage
{
	public StageLevel[] _gameLevels;
}

/// <summary>One level of a stage: what to build where, and its limits.</summary>
[System.Serializable]
public class StageLevel
{
	public GameObject _levelPrefab;
	public Transform _prefabCreationPoint;
	public int _applesToShoot;
	public int _arrowlimit;
	public int _conjugativeShot;
}
