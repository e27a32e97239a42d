using UnityEngine;

/// <summary>
/// A touch stick or touchpad that latches one finger and turns its offset into position. In stick
/// mode the offset is also sent to _controls.RotateControls every frame the finger is held.
/// </summary>
public class CircularJoyStick2 : MonoBehaviour {
	
	private static CircularJoyStick2[] joysticks;					// A static collection of all joysticks
	private static bool enumeratedJoysticks = false;
	private static float tapTimeDelta = 0.3f;						// Time allowed between taps
	

	private int lastFingerId = -1;									// Finger last used for this joystick
	public bool touchPad = false;									// Is this a TouchPad?
	public Rect touchZone;
	public float deadZone = 0;										// Control when position is output
	public bool normalize = false;									// Normalize output after the dead-zone?
	public Vector2 position;										// [-1, 1] in x,y
	public int tapCount;											// Current tap count
	public float dis;
	public float senslimt;

	private float tapTimeWindow;									// How much time there is left for a tap to occur
	private Vector2 fingerDownPos;
	private float fingerDownTime;

	public GUITexture outsidetexture;								// Joystick graphic
	private GUITexture gui;											// GUI Texture (the inner circle )
	private Rect defaultRect;										// Default position / extents of the joystick graphic
	private Boundary guiBoundary = new Boundary();					// Boundary for joystick graphic
	private Vector2 guiTouchOffset;                                 // Offset to apply to touch input
	private Vector2 guiCenter;                                      // Center of joystick
	public float insdielimit;
	public bool pauseone = false;

	public float minXrot;
	public float maxXrot;
	public float minYrot;
	public float maxYrot;

	public SubArrowDragAndTargetManager _controls;
	private float _previousFireTime = 0;
	private float _fireDelay = 0.5f;
	public eTapControlType _controlType;
	public enum eTapControlType{FIRE_CONTROL, ZOOM_CONTROL}

	public int lastsenstivitylimit;

	private void Awake() { }
	
	private void Start () {
		// Cache this component at startup instead of looking up every frame	
		guiBoundary = new Boundary();
		// A new joystick makes the next Update collect the list again.
		enumeratedJoysticks = false;
		gui = gameObject.GetComponent<GUITexture>();

		// Insets are authored for a 480x320 screen. On 960x640 both factors are 2, so an inset x
		// of 20 becomes 40.
		float wr = Screen.width / 480.0f;
		float hr = Screen.height / 320.0f;

		// Height is taken from the width, so the graphic stays round whatever the screen aspect.
		gui.pixelInset = new Rect(gui.pixelInset.x * wr , gui.pixelInset.y* hr , gui.pixelInset.width * wr, gui.pixelInset.width * wr);
		outsidetexture.pixelInset = new Rect(outsidetexture.pixelInset.x * wr , outsidetexture.pixelInset.y* hr , outsidetexture.pixelInset.width * wr, outsidetexture.pixelInset.width * wr);
		defaultRect = gui.pixelInset;
		// The GUITexture position is a viewport fraction. It is folded into pixel coordinates
		// here, and the transform is zeroed below so it is not applied twice.
		defaultRect.x += transform.position.x * Screen.width;
		defaultRect.y += transform.position.y * Screen.height;

		// Reset joystick
		

		transform.position = new Vector3(0,transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x,0, transform.position.z);
		
		if ( touchPad )
		{
			// If a texture has been assigned, then use the rect ferom the gui as our touchZone
			if ( gui.texture )
				touchZone = defaultRect;
		}
		else {
			// Half the graphic's size. With defaultRect x=40, y=20, w=h=100 the offset is 50,50
			// and guiCenter is 90,70.
			guiTouchOffset.x = defaultRect.width * 0.5f;		
			guiTouchOffset.y = defaultRect.height * 0.5f;

			guiCenter.x = defaultRect.x + guiTouchOffset.x;
			guiCenter.y = defaultRect.y + guiTouchOffset.y;
			
			guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
			guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
			guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
			guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
		}
	}

	private void Disable() {
		gameObject.active = false;
		enumeratedJoysticks = false;
	}
	
	//this function resets the joystick
	private void ResetJoystick() {
		// Release the finger control and set the joystick back to the default position
		gui.pixelInset = defaultRect;
		// -1 means no finger is latched; IsFingerDown and the latch checks depend on it.
		lastFingerId = -1;
		position = Vector2.zero;
		fingerDownPos = Vector2.zero;

		if ( touchPad )
			gui.color = new Color( gui.color.r, gui.color.g, gui.color.b, 0.4f);
	}

	//returns if the joystick is being used
	private bool IsFingerDown() {
		return (lastFingerId != -1);
	} 
	 
	//if the finger is latched, then reset the joystick by setting the finger ID to -1 
	private void LatchedFinger( int fingerId ) {
		// If another joystick has latched this finger, then we must release it
		if ( lastFingerId == fingerId )
			ResetJoystick();
	}
	
	private void Update () {
		// The list is static, so one scan serves every instance. Start and Disable clear the flag
		// so the next Update scans again.
		if (!enumeratedJoysticks) {
			// Collect all joysticks in the game, so we can relay finger latching messages
			joysticks = (CircularJoyStick2[])FindObjectsOfType(typeof(CircularJoyStick2));
			enumeratedJoysticks = true;
		}
		
		int count = Input.touchCount;
		
		// Adjust the tap time window while it still available
		if ( tapTimeWindow > 0 )
			tapTimeWindow -= Time.deltaTime;
		else
			tapCount = 0;
				
		// With no touches the stick is reset every frame.
		if ( count == 0 )
			ResetJoystick();
		else
		{
			for(int i = 0;i < count; i++)
			{
				Touch touch = Input.GetTouch(i);
				// Convert to GUI space from screen space
				Vector2 guiTouchPos = touch.position - guiTouchOffset;

				if(touchPad)
				{
					if (touchZone.Contains(touch.position))	
					{
						// This is true whenever the touch is not the latched finger, so a
						// different finger entering the zone takes the stick over.
						if ((lastFingerId == -1 || lastFingerId != touch.fingerId))
						{
							if ( touchPad )
							{
								gui.color = new Color( gui.color.r, gui.color.g, gui.color.b, 0.2f);
								lastFingerId = touch.fingerId;
								fingerDownPos = touch.position;
								fingerDownTime = Time.time;

								if(_controlType == eTapControlType.FIRE_CONTROL)
								{
									if(Time.time - _previousFireTime >= _fireDelay)
									{
										_previousFireTime = Time.time;
									}

								}
								else if(_controlType == eTapControlType.ZOOM_CONTROL)
								{
								}
							}
							
							lastFingerId = touch.fingerId;
							
							// Accumulate taps if it is within the time window
							if ( tapTimeWindow > 0 )
								tapCount++;
							else
							{
								tapCount = 1;
								tapTimeWindow = tapTimeDelta;
							}
							
							// Tell other joysticks we've latched this finger
							foreach (CircularJoyStick2 j in joysticks)
							{
								if ( j != null )
									if ( j != this )
										j.LatchedFinger( touch.fingerId );
							}
						}
					}
				}
				else if (gui.HitTest(touch.position))
				{
					if ((lastFingerId == -1 || lastFingerId != touch.fingerId))
					{
						lastFingerId = touch.fingerId;
						
						// Accumulate taps if it is within the time window
						if ( tapTimeWindow > 0 )
							tapCount++;
						else
						{
							tapCount = 1;
							tapTimeWindow = tapTimeDelta;
						}
						
						// Tell other joysticks we've latched this finger
						foreach (CircularJoyStick2 j in joysticks)
						{
							if ( j != null )
								if ( j != this )
									j.LatchedFinger( touch.fingerId );
						}
					}
				}
				
				// Only the latched finger moves the output.
				if ( lastFingerId == touch.fingerId )
				{
					// Override the tap count with what the iPhone SDK reports if it is greater
					// This is a workaround, since the iPhone SDK does not currently track taps
					// for multiple touches
					if ( touch.tapCount > tapCount )
						tapCount = touch.tapCount;
					
					if ( touchPad )
					{
						// For a touchpad, let's just set the position directly based on distance from initial touchdown
						position.x = Mathf.Clamp( ( touch.position.x - fingerDownPos.x ) / ( touchZone.width / 2 ), -1, 1);
						position.y = Mathf.Clamp( ( touch.position.y - fingerDownPos.y ) / ( touchZone.height / 2 ), -1, 1);
					}
					else
					{

						// Offset from the centre in half-widths, not clamped here. RotateControls
						// gets this raw value, which is above 1 when the finger is outside the
						// ring.
						position.x = ( touch.position.x - guiCenter.x ) / guiTouchOffset.x;
						position.y = ( touch.position.y - guiCenter.y ) / guiTouchOffset.y;

						_controls.RotateControls(position.x,  position.y);
					}
					
					if ( touch.phase == TouchPhase.Began )
					{
					}			
					
					// Lifting or cancelling the latched finger returns the stick to rest.
					if ( touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended )
					{
						ResetJoystick();
					}
				}
			}
		}
		
		// Get the magnitude so that we can normalize then apply the dead-zone
		float magnitude = position.magnitude;

		// Below deadZone the output is zero and above 1 it is scaled to length 1. With normalize,
		// deadZone 0.2 and magnitude 0.6 give length 0.5.
		if ( magnitude < deadZone )
			position = Vector2.zero;
		else if ( magnitude > 1 )
			position = position / magnitude;
		else if ( normalize )
			position = (position / magnitude) * Mathf.InverseLerp( deadZone, 1, magnitude );
		
		if ( !touchPad )
		{
			// Position 0 puts the knob back at defaultRect. With offset 50 and centre 90,
			// position.x = 1 puts it at x = 90, half a width right.
			gui.pixelInset = new Rect( (position.x-1) * guiTouchOffset.x + guiCenter.x, (position.y-1) * guiTouchOffset.y + guiCenter.y, gui.pixelInset.width, gui.pixelInset.height);
		}

	}
	
	private void OnGUI () {
	}
	
	//check if something is inside the screen
	bool CheckInsideRect( Rect rectToCheck )
	{
		// GUI rects count y from the top, while Input.mousePosition counts from the bottom, so y
		// is flipped before the test.
		rectToCheck.y = Screen.height - rectToCheck.y - rectToCheck.height;
		return rectToCheck.Contains( Input.mousePosition );
	}
	
	//declare a new class
	public class Boundary{
		public Vector2 min = Vector2.zero;
		public Vector2 max = Vector2.zero;
	}
}
