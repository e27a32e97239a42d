/*
 * Runs in the editor too: when check is set, it measures each object's distance to the target,
 * copies it into the ScoreHandler's _radius at the same index, then disables itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CheckDistance : MonoBehaviour {
	public float[] _distances;
	public Transform[] _object;
	public Transform _target;
	public bool check=false;
	public Transform _gameManager;
	public ScoreHandler _scorehandler;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(check)
		{
			_scorehandler=_gameManager.GetComponent<ScoreHandler>();
			// _distances and _radius need at least as many entries as _object, or the loop throws.
			for(int i=0 ;i < _object.Length;i++)
			{
				_distances[i]=Vector3.Distance(_target.position,_object[i].transform.position);

				_scorehandler._radius[i]=_distances[i];
			}
				
			check=false;
			enabled=false;	
		}
	}
}
