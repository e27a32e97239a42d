/*
 * Finds the rig parts by object name once at startup and keeps them in public fields, so
 * ArrowMoment on the same arrow can read the string, character and input area. It then attaches
 * the arrow to the nock point and resets its local pose.
 */
using UnityEngine;

public class ArrowControll : MonoBehaviour {
	public Transform _bow;
	private Transform mtbowTransform;
	public GameObject _inputArea;
	public Transform _playerHead;
	public Transform _rightUpperArm;
	public Transform _rightLowerArm;
	public Transform _spine;
	public float _upperArmSpeed;
	public float _lowerArmSpeed;
	public float _ArrowSpeed;
	public float _spinSpeed;
	private Transform _mytransform;
	public Transform _PlayerLookAt;
	public Transform _Bip001Spine1;
	public Transform _point;
	public Transform _bowmain;
	public Transform _string;
	public Transform _characterMoment;
	public Transform _LookAtObject;
	// Use this for initialization
	void Start () {
		_mytransform = transform;
		_characterMoment = GameObject.Find("CharacterMoment").transform;
		_LookAtObject = GameObject.Find("LookAtObject").transform;
		_string = GameObject.Find("string controller").transform;
		_bowmain = GameObject.Find("bow main").transform;
		_Bip001Spine1 = GameObject.Find("Bip001 Spine1").transform;
		_bow = GameObject.Find("LeftArmParent").transform;
		_inputArea = GameObject.Find("InputArea").gameObject;
		_point = GameObject.Find("Arrowclone11").transform;

		// Parenting first makes the zeroed position and unit scale below relative to the nock
		// point, so the arrow sits exactly on it.
		_mytransform.parent = _point;
				if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
					
		}
		_mytransform.localPosition = new Vector3(0,0,0);   
		_mytransform.localScale = new Vector3(1,1,1);
		_ArrowSpeed = 2f;
	}
}
