using UnityEngine;

/// <summary>
/// Moves _mainBoard to a randomly chosen point in _boardPoint. The component stays disabled between
/// moves, so Update only runs while the board is travelling.
/// </summary>
public class BoardMoment : MonoBehaviour {
	public Transform[] _boardPoint;
	public float _boardSpeed;
	private Transform _mTargetBoard;
	public Transform _mainBoard;
	private float changeAngle;
	private Transform _mchangePoint;
	public Transform _inputarea;
	private bool momentStart;
	void Start () {

		EventManager.instance.StartMoment += StartMoment;
		// StartMoment turns the component back on when a move should begin.
		enabled = false;
		print ("Distances="+Vector3.Distance(_mainBoard.position,_boardPoint[0].transform.position));
	}
	void Update () {
		if(_mTargetBoard!=null)
		{
			_mainBoard.position=Vector3.MoveTowards(_mainBoard.position,_mTargetBoard.position,_boardSpeed *Time.deltaTime);

			// Each frame the pitch is set to the target point's local x angle, while yaw and roll
			// are kept.
			_mainBoard.transform.eulerAngles=new Vector3(changeAngle,_mainBoard.transform.eulerAngles.y,_mainBoard.transform.eulerAngles.z);
			// Stops within 0.1 units, since MoveTowards alone would keep Update running after
			// arrival.
			if(Vector3.Distance(_mainBoard.position,_mTargetBoard.position)<=.1f)
			{
				enabled=false;
			}


		}
	}

	public void StartMoment()
	{
		momentStart=false;
		_mTargetBoard=_boardPoint[Random.Range(0,_boardPoint.Length)].transform;
		changeAngle =_mTargetBoard.localEulerAngles.x;
		// Makes up to _boardPoint.Length random tries for a point more than 5 units from both the
		// first pick and the board's current position. If every try fails, the board heads for the
		// first pick.
		for(int i=0;i< _boardPoint.Length;i++)
		{
			int _z=Random.Range(0,_boardPoint.Length);
			if(Vector3.Distance(_mTargetBoard.position,_boardPoint[_z].transform.position)>5 && Vector3.Distance(_mainBoard.position,_boardPoint[_z].transform.position)>5)
			{

				_mTargetBoard=_boardPoint[_z].transform;
				changeAngle =_mTargetBoard.localEulerAngles.x;
				i=_boardPoint.Length;
				momentStart=true;

				enabled=true;
			}
		}

		if(!momentStart)
		{
			enabled=true;
		}
	} 
}
