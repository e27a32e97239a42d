using UnityEngine;

/// <summary>
/// On-screen thumb stick or touch pad. It latches one finger at a time, reports position in [-1, 1]
/// and drives the speed tab through _joystickControlsManager.
/// </summary>
public class Joystick : MonoBehaviour {

	static Joystick[] joysticks;					// A static collection of all joysticks
	static bool enumeratedJoysticks = false;
	static float tapTimeDelta = 0.3f;				// Time allowed between taps
	
	public bool touchPad = false;					// Is this a TouchPad?
	public Rect touchZone;
	public Vector2 deadZone = Vector2.zero;			// Control when position is output
	public bool normalize = false;					// Normalize output after the dead-zone?
	public Vector2 position ;						// [-1, 1] in x,y
	public int tapCount;							// Current tap count
	
	private int lastFingerId = -1;					// Finger last used for this joystick
	private float tapTimeWindow;					// How much time there is left for a tap to occur
	private Vector2 fingerDownPos;
	private GUITexture gui;							// Joystick graphic
	private Rect defaultRect;						// Default position / extents of the joystick graphic
	private Boundary guiBoundary = new Boundary(); 	// Boundary for joystick graphic
	private Vector2 guiTouchOffset;					// Offset to apply to touch input
	private Vector2 guiCenter;						// Center of joystick
	
	public GameObject tab ;
	public GUITexture tabGUI;
	public Rect rect;
	
	public bool  pauseone;
	public float _starttime;
	
	private bool _runjoystick;
	public GUITexture _bg;
	
	public JoystickControlsManager	_joystickControlsManager;
    private bool onetimecallpull;
	private float yoffset;
	private float difference;
		// Initialize joystick
	void  Start	(){
		
		_joystickControlsManager.Init();
		_joystickControlsManager.SetMinMaxPixelInset();
		// Cache a reference to the attached GUITexture
		
		
		rect = tabGUI.pixelInset;		
		gui = GetComponent<GUITexture>();
		// A new joystick makes the next Update collect the list again.
		enumeratedJoysticks = false;

		
		// The layout is authored for 480x320, so a 960x640 screen gives scale factors of 2 and 2.
		float xscale = Screen.width/480f;
		float yscale = Screen.height/320f;
		
		// The height is taken from the scaled width, so the thumb comes out square whatever the
		// screen's aspect.
		gui.pixelInset = new Rect (gui.pixelInset.x*xscale,gui.pixelInset.y*yscale , gui.pixelInset.width*xscale, gui.pixelInset.width*xscale);//Scaling joystick
		
		_bg.pixelInset = new Rect (_bg.pixelInset.x*xscale,_bg.pixelInset.y*yscale , _bg.pixelInset.width*xscale, _bg.pixelInset.height*yscale);//Scaling background

		// Captured after scaling, so ResetJoystick returns the thumb to its scaled home position.
		defaultRect = gui.pixelInset;
		// The thumb moves within half its size around its home, as CircularJoyStick2 sets it.
		guiTouchOffset.x = defaultRect.width * 0.5f;
		guiTouchOffset.y = defaultRect.height * 0.5f;
		guiCenter.x = defaultRect.x + guiTouchOffset.x;
		guiCenter.y = defaultRect.y + guiTouchOffset.y;
		guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
		guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
		guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
		guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
		
		ResetJoystick();
		
	}

	void Disable() {
		gameObject.active = false;
		// Clearing the shared flag makes the next Update rebuild the list. FindObjectsOfType only
		// returns active objects, so this one drops out.
		enumeratedJoysticks = false;
	}

	void ResetJoystick() {
		
		// Release thumbstick to middle
		gui.pixelInset = defaultRect;
		// Release the finger control and set last scene
		lastFingerId = -1;
		
		position = Vector2.zero;
		fingerDownPos = Vector2.zero;
		
		if (touchPad)
			gui.color = new Color( gui.color.r, gui.color.g, gui.color.b, 0.025f );
		
		tabGUI.pixelInset = rect;

	}

	bool IsFingerDown() {
		// A lastFingerId of -1 means no finger is latched.
		return (lastFingerId != -1);
	}

	/// <summary>
	/// Other joysticks call this when they latch fingerId, so one finger drives at most one
	/// joystick.
	/// </summary>
	void LatchedFinger(int fingerId) {
		// If another joystick has latched this finger, then we must release it
		if (lastFingerId == fingerId){
			ResetJoystick();
		}
	}
	void  Update	(){
		
		// The list is static and shared, built by whichever joystick updates first after a Start.
		if (!enumeratedJoysticks) {
			joysticks = FindObjectsOfType(typeof(Joystick)) as Joystick[];
			enumeratedJoysticks = true;
		}
		int count = Input.touchCount;

		
		// The tap window counts down. Once it runs out, the tap count goes back to 0.
		if ( tapTimeWindow > 0 )
			tapTimeWindow -= Time.deltaTime;
		else 
			tapCount = 0;
		
		// With no touches the thumb snaps back every frame. The release callback only fires on
		// Ended or Canceled below.
		if ( count == 0 )
			ResetJoystick();
		else
		{
			for(int i = 0; i < count; i++) 
			{
				Touch touch = Input.GetTouch(i);
				Vector2 guiTouchPos = touch.position - guiTouchOffset;
				
				bool shouldLatchFinger = false;
				if (touchPad) {
            
					if (touchZone.Contains(touch.position))
						shouldLatchFinger = true;
				} 
				else if (gui.HitTest(touch.position)){
					
					shouldLatchFinger = true;
					
					// Only a touch that begins on the thumb graphic records the press start time.
					if(touch.phase == TouchPhase.Began){

						print("tabGUI====="+tabGUI.pixelInset.y);

						_starttime =Time.time ;
						onetimecallpull = true;
						
						
					}
				}
				
				
				
				// Latch the finger if this is a new touch
				if (shouldLatchFinger && (lastFingerId == -1 || lastFingerId != touch.fingerId)) {
					
					// The touch pad keeps the touch-down point, and its position is measured from
					// there.
					if (touchPad) {
						gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.15f);  // joystick graphic color setting on touch
						
						lastFingerId = touch.fingerId;
						fingerDownPos = touch.position;
					}
					
					lastFingerId = touch.fingerId;

					// A latch within 0.3 s of the last counts as another tap. Otherwise a new
					// window starts at 1.
					if ( tapTimeWindow > 0 )
						tapCount++;
					else {
						tapCount = 1;
						tapTimeWindow = tapTimeDelta;
					}
					
					// Make every other joystick give up this finger.
					foreach (Joystick j in joysticks)
						if (j != this)
							j.LatchedFinger(touch.fingerId);
				}
				
				
				
				if ( lastFingerId == touch.fingerId ) {
					
					// Override the tap count with what the iPhone SDK reports if it is greater.
					// This is a workaround, since the iPhone SDK does not currently track taps
					// for multiple touches at once. This is more of a problem with Joysticks that are
					// assigned to fingers, since you often tap with one finger while holding down a Joystick.
					// We need to be able to detect the double tap with the Joystick finger too.
					if ( touch.tapCount > tapCount )
						tapCount = touch.tapCount;
					
					if ( touchPad ) {
						// For a touchpad, let's just set the position directly based on distance from initial touchdown
						position.x = Mathf.Clamp( ( touch.position.x - fingerDownPos.x ) / ( touchZone.width / 2 ), -1, 1 );
						// For example, a zone 200 high with the finger 50 px above the down point
						// gives 0.5. At 150 px it clamps to 1.
						position.y = Mathf.Clamp( ( touch.position.y - fingerDownPos.y ) / ( touchZone.height / 2 ), -1, 1 );
						
						
					} 
					else {
						
						// Change the location of the joystick graphic to the current touch position, and clamp it to the set boundaries
						gui.pixelInset = new Rect (Mathf.Clamp(guiTouchPos.x, guiBoundary.min.x, guiBoundary.max.x), Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y), gui.pixelInset.width , gui.pixelInset.height);

						// The tab is pulled only on Moved frames, using the clamped thumb y, so a
						// still finger sends nothing.
						if(touch.phase == TouchPhase.Moved ){
							print ("touch.fingerId  " + touch.fingerId);
							_joystickControlsManager.PullTab(gui.pixelInset.y);
						}

					}

					// The manager is told of the release before the thumb is reset.
					if(touch.phase == TouchPhase.Canceled ||
					    touch.phase == TouchPhase.Ended) {
						print ("release");
						_joystickControlsManager.OnReleaseSpeedThumb();
						ResetJoystick();
					}
				}
			}
		}
						
		// In stick mode the position is rebuilt from the graphic every frame, overwriting any
		// earlier value.
		if (!touchPad) {
			
			// Get a value between -1 and 1 based on the joystick graphic location
			position.x = (gui.pixelInset.x + guiTouchOffset.x - guiCenter.x) / guiTouchOffset.x;
			position.y = (gui.pixelInset.y + guiTouchOffset.y - guiCenter.y) / guiTouchOffset.y;
		}
		
		// Adjust for dead zone	
		
		var absoluteX = Mathf.Abs( position.x );
		var absoluteY = Mathf.Abs( position.y );
		
		// With deadZone.x 0.2 and normalize on, 0.6 becomes (0.6 - 0.2) / 0.8 = 0.5 and 0.1
		// becomes 0. The dead zone must stay below 1 when normalize is on.
		if ( absoluteX < deadZone.x ) {
			// Report the joystick as being at the center if it is within the dead zone
			position.x = 0;
		} else  if (normalize) {
			// Rescale the output after taking the dead zone into account
			position.x = Mathf.Sign( position.x ) * ( absoluteX - deadZone.x ) / ( 1 - deadZone.x );
		}
		
		if ( absoluteY < deadZone.y ) {
			// Report the joystick as being at the center if it is within the dead zone
			position.y = 0;
		} else if (normalize) {
			// Rescale the output after taking the dead zone into account
			position.y = Mathf.Sign( position.y ) * ( absoluteY - deadZone.y ) / ( 1 - deadZone.y );
		}

	}

	// A simple class to bundle the boundaries of the joystick area
	public class Boundary {
		/// <summary>
		/// Pixel limits for the thumb's pixelInset x and y.
		/// </summary>
		public Vector2 min = Vector2.zero;
		public Vector2 max = Vector2.zero;		
	}
}
