/*
 * Draws a power bar that stretches from a fixed start point toward a handle. While ShowProgressBar
 * is true, FixedUpdate maps the value set through _barStatus to a world x for the handle, then
 * centres and stretches the bar between the start point and the handle. Reset is registered as
 * MyEvent's callback; it hides the bar and returns it to zero length.
 */
using UnityEngine;

public class PowerBar : MonoBehaviour {

    public Transform _emptygameObject;
    public Transform _intialPoint;
    public Transform _myObject;
    private float mfdistances;
    public Transform _endPostion;
    public float mFcurrentBarStatus = 0.052f;
    private float mFcurrentBarValue;
    private float mFstartPostion;

    private bool mbShowProgressBar;
    public float _distances;

    public Transform _movingObject;
    private float mFmovingObjectX;
    public bool ShowProgressBar
    {
        get { return mbShowProgressBar; }
        set { mbShowProgressBar = value; }
    }

    public float _barStatus
    {
        get { return mFcurrentBarValue; }
        set { mFcurrentBarValue = value; }
    }

    void Start()
    {
        _myObject = transform;
        // MyEvent's Awake has set instances before any Start runs.
        MyEvent.instances.onCallBack += Reset;
        // At this starting value the offset term in FixedUpdate is zero, so the handle sits at the
        // start point's world x.
        mFcurrentBarValue = -0.4700546f;
    }



    void FixedUpdate()
    {
        if (mbShowProgressBar)
        {
            // Linear map: (end local x minus start local x) / -0.6632184 scales how far the value
            // has moved from -0.4700546, and the result is added to the start point's world x.
            mFcurrentBarStatus = (_endPostion.localPosition.x - _intialPoint.localPosition.x) / -0.6632184f * (mFcurrentBarValue - -0.4700546f) + _intialPoint.position.x;
            mFmovingObjectX = (14.469029f * mFcurrentBarStatus) - 1.75f;
            _emptygameObject.position = new Vector3(mFcurrentBarStatus, _emptygameObject.position.y, _emptygameObject.position.z);
            
            // These clamps act on the stored status after the handle has already been placed this
            // step.
            if (mFcurrentBarStatus > 0.4381773f)
            {
                mFcurrentBarStatus = 0.42f;
            }
            if (mFcurrentBarStatus < 0f)
            {
                mFcurrentBarStatus = 0.01f;
            }
            if (_emptygameObject.localPosition.x > 0.43645f)
            {
                _emptygameObject.localPosition = new Vector3(0.42f, _emptygameObject.localPosition.y, _emptygameObject.localPosition.z);
            }
            // Centring the bar between the two points and setting its x scale to their distance
            // makes it span them: a start at x 0 and a handle at x 0.3 give centre 0.15 and width
            // 0.3.
            _myObject.position = (_intialPoint.position + _emptygameObject.position) / 2;
            mfdistances = Vector3.Distance(_intialPoint.position, _emptygameObject.position);
            _myObject.localScale = new Vector3(mfdistances, _myObject.localScale.y, _myObject.localScale.z);
            _distances = Vector3.Distance(_intialPoint.position, _emptygameObject.position);
        }
    }
    public void Reset()
    {
        mbShowProgressBar = false;
        _emptygameObject.position = _intialPoint.position;
        _myObject.position = _intialPoint.position;
        _myObject.localScale = new Vector3(0, _myObject.localScale.y, _myObject.localScale.z);
        mFcurrentBarValue = -0.4700546f;
        mfdistances = 0f;
        _distances = 0f;
        mFcurrentBarStatus = 0f;
        mFmovingObjectX = 0.0f;
        // Matches mFmovingObjectX at zero status: 14.469029 * 0 - 1.75 = -1.75.
        _movingObject.position = new Vector3(-1.75f,_movingObject.position.y , _movingObject.position.z);
    }
}
