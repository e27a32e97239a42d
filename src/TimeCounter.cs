/*
 * Counts down whole seconds after TimeStart and shows the minutes and seconds in two GUI texts.
 * While running, each full second since the stored start mark adds one tick and resets the mark,
 * so remaining time equals the countdown minus the ticks. At zero it stops, unhooks its pause and
 * resume handlers, and calls EventManager's time-limit handler.
 */
using UnityEngine;

public class TimeCounter : MonoBehaviour {

	private float mFstartTime;
	private int mintrestSecond, mintcountDownSeconds;
	private int mintroundedRestSeconds, mintdisplaySeconds, mintdisplayMinutes;
	private int mintguiTime;
	private string mStrtext;
	
	public bool _timecomplete;
	public GUIText _minute,_second;
	public AudioSource _timeaudio;
	float mFcurrenttime;
	float checksecond;
	int decreaseTime;
	
	bool _gameStart;

	public GUITexture _secondBackground;
	public GUIText _timeText;
	public GUIText _timebar;

	public GUIText _arrowValue;
	public GUITexture _arrowIcon;


	void Start () {
		// The script stays disabled until TimeStart enables it.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(_gameStart)
		{
			if( mintrestSecond>=0f ){

				mintguiTime = (int)(Time.time - mFstartTime);
				//Converted time to int for gui time

				checksecond = Time.time - mFstartTime; //adding time by second
			}
			
			// For example, with a 90 s countdown, after one second decreaseTime becomes 1 and
			// remaining becomes 89. Any fraction of a second beyond that is dropped when the mark
			// resets.
			if(checksecond >= 1f)
			{
				decreaseTime++;
				checksecond = 0f;
				_startTime = Time.time;
			}
			
			
			
			
			mintrestSecond = mintcountDownSeconds - decreaseTime;

			if(mintrestSecond ==60)
			{
				Debug.Log("ONE SECOND LEFT ");
			}
			
			if( mintrestSecond == 0 ){
				Debug.Log (" Time is Over ");
			}
			
			
			mintroundedRestSeconds = Mathf.CeilToInt (mintrestSecond);

			// For 89 remaining, this gives 89 % 60 = 29 seconds and 89 / 60 = 1 minute.
			mintdisplaySeconds = mintroundedRestSeconds % 60;

			mintdisplayMinutes = mintroundedRestSeconds / 60;

			Debug.Log("Minute="+ mintdisplayMinutes +"++++"+"Seconds=="+"++"+ mintdisplaySeconds +"mrestSecond"+ mintrestSecond);
			
		}
		
		
		if(mintrestSecond == 0 && _gameStart)
		{
			
			//set _gamestart = false
			//invoke onTimeLimit function of EventManager
			_gameStart = false;
			// Unhooking first keeps a later resume event from setting _gameStart again and
			// restarting the count.
			EventManager.instance.OnGamePause -=  Pause;
			EventManager.instance.OnGameResume -=  Resume;
			EventManager.instance._timelimit();
		}
		
		if(mintrestSecond>=0f )
		{
			_minute.text = "" + mintdisplayMinutes;
			_second.text = "" + mintdisplaySeconds ;
		}
	}
	public float _startTime{
		get{return mFstartTime ;}
		set{ mFstartTime = value ;}
	}
	
	public void TimeStart(int countdownTime){
		enabled = true;
		mintcountDownSeconds = countdownTime;//mintcountDownSeconds is the timelimit
		decreaseTime = 0;
		mFcurrenttime = Time.time;
		mFstartTime = Time.time;
		_gameStart = true;
		// Handlers are added on every call and removed only when the count reaches zero.
		EventManager.instance.OnGamePause +=  Pause;
		EventManager.instance.OnGameResume +=  Resume;
		

		
		// Show time 

		_secondBackground.enabled = true;
		_timebar.enabled = true;
		_minute.enabled = true;
		_second.enabled = true;

		_arrowValue.enabled = false;
		_arrowIcon.enabled = false;
	}

	public void Pause()
	{
		_gameStart = false;
	}

	public void Resume()
	{
		_gameStart = true;
		// Resetting the mark keeps the paused span from counting as elapsed, though the partial
		// second before the pause is lost.
		mFstartTime = Time.time;
	}
}
