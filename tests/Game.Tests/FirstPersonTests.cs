/*
 * Builds scene 7 as the classic scene with a first-person rig and drives its touch controls frame
 * by frame. The constructor registers the builder for each test: it parents the main camera to a
 * body, hangs string points, an IK target and an arm on a bow, and wires the first-person manager
 * to a stick, a thumb slider, the camera follower and the arrow generator. Raw puts a textured
 * GUITexture on an object or a new child, and Finger feeds one touch for a number of frames. The
 * test turns with one touch, draws with another and checks the release.
 */
using UnityEngine;
using Xunit;
using static Build;

/// <summary>
/// The first-person controls: the classic scene with the side-view archer swapped for a body, a
/// camera that aims, a navigation stick and a thumb slider, as a scene would hold them.
/// </summary>
public class FirstPersonTests : GameScene
{
	const int FirstPerson = 7;

	public FirstPersonTests()
	{
		Host.RegisterScene(FirstPerson, () =>
		{
			Scenes.Classic();
			GameObject.Find("Archer").SetActive(false);
			GameObject body = Obj("FPSBody", null, 0, 1.5f, 0);
			Transform cam = GameObject.Find("Main Camera").transform;
			// Parenting keeps the camera's world pose, so local position and rotation are reset to
			// put it at the body's origin.
			cam.parent = body.transform;
			cam.localPosition = Vector3.zero;
			cam.localRotation = Quaternion.identity;
			GameObject bow = Obj("Bow", body, 0, -0.2f, 0.3f);

			GameObject c = Obj("FPSControls");
			SubArrowDragAndTargetManager sub = Add<SubArrowDragAndTargetManager>(c);
			sub._mainBody = body.transform;
			sub._mainCamera = cam;
			sub._cameraInitialPosition = Obj("CameraInitial", body).transform;
			sub._stringPoint = Obj("String", bow, 0, 0, -0.2f).transform;
			sub._stringInitialPoint = Obj("StringInitial", bow, 0, 0, -0.2f).transform;
			// The string rests 0.2 behind the bow and can be drawn to 0.8 behind, a travel of 0.6.
			sub._stringMaxPullPoint = Obj("StringMaxPull", bow, 0, 0, -0.8f).transform;
			sub._ikTargetParent = bow.transform;
			sub._ikTarget = Obj("IKTarget", bow).transform;
			sub._ikTargetResetPoint = Obj("IKTargetReset", bow).transform;
			KineMaticTest arm = Add<KineMaticTest>(sub._ikTarget.gameObject);
			arm.foreArm = Obj("ForeArm", body).transform;
			arm.upperArm = Obj("UpperArm", body, 0.3f, 0, 0).transform;
			// The 0.3 the test expects between forearm and IK target.
			arm.dist = 0.3f;
			sub.mForceBarFilled = Raw(c, "ForceBarFilled", 130, 10, 74, 10);
			sub.mForceBarBanner = Raw(c, "ForceBarBanner", 120, 5, 100, 20);
			CameraMovementManager follow = Add<CameraMovementManager>(Obj("CameraMovementManager"));
			follow._camera = cam;
			sub._cameraMovementManager = follow;

			GUITexture ring = Raw(Obj("NavigationBG"), "NavigationBG", 20, 20, 80, 80);
			GUITexture knob = Raw(Obj("NavigationTab"), "NavigationTab", 40, 40, 40, 40);
			CircularJoyStick2 stick = Add<CircularJoyStick2>(knob.gameObject);
			stick.outsidetexture = ring;
			stick._controls = sub;
			sub._navigationBG = ring.gameObject;
			sub._navigationTab = knob.gameObject;

			GUITexture track = Raw(Obj("SpeedThumbBG"), "SpeedThumbBG", 400, 80, 40, 120);
			GUITexture thumb = Raw(Obj("SpeedThumb"), "SpeedThumb", 400, 120, 40, 40);
			// This object is SpeedThumbAlpha, so Raw puts the texture on a new child named
			// SpeedTab, which is the name the test looks up.
			GUITexture tab = Raw(Obj("SpeedThumbAlpha"), "SpeedTab", 400, 100, 40, 40);
			JoystickControlsManager slider = Add<JoystickControlsManager>(Obj("JoystickControlsManager"));
			slider._arrowDragAndTargetManager = sub;
			slider._speedThumb = tab;
			slider._minPixelInset_Y = 100;
			slider._maxPixelInset_Y = 140;
			Joystick joystick = Add<Joystick>(thumb.gameObject);
			joystick._joystickControlsManager = slider;
			joystick.tabGUI = tab;
			joystick._bg = track;
			sub._speedThumbBG = track.gameObject;
			sub._speedThumb = thumb.gameObject;
			sub._speedThumbAlpha = tab.gameObject;

			ArrowGenerationManager arrows = GameObject.Find("ArrowGenerationManager").GetComponent<ArrowGenerationManager>();
			arrows._arrowDragAndTargetManager = sub;
			// New arrows are made at, and parented to, the bow.
			arrows._onCreationArrowParentPoint = arrows._arrowGenerationPoint = bow.transform;
		});
	}

	/// <summary>A GUITexture with its inset in the 480x320 units that these scripts scale themselves.</summary>
	static GUITexture Raw(GameObject go, string name, float x, float y, float w, float h)
	{
		// Adds to go itself when it already has the name, else to a new child of that name.
		GUITexture t = go.name == name ? Add<GUITexture>(go) : Add<GUITexture>(Obj(name, go));
		t.pixelInset = new Rect(x, y, w, h);
		t.texture = Tex(name);
		return t;
	}

	static void Finger(TouchPhase phase, float x, float y, float frames = 1)
	{
		for (int i = 0; i < frames; i++)
		{
			Host.SetTouches(new Touch(0, new Vector2(x, y), Vector2.zero, phase));
			Host.Frame();
		}
		// Cleared after the last frame so later frames see no finger.
		Host.SetTouches();
	}

	[Fact]
	public void TheStickTurnsTheThumbPullsAndItsReleaseShootsAlongTheCamera()
	{
		StartGame(FirstPerson);
		// With no finger down the speed tab rests at its own place, not the thumb's.
		Assert.Equal(200f, Find("SpeedTab").guiTexture.pixelInset.y);
		GameObject arrow = ArrowOnBow();
		Transform body = Find("FPSBody").transform;
		Finger(TouchPhase.Began, 150, 120);
		// Began, 60 held frames and Ended on one point give 62 frames of turning: 1 to 5 degrees
		// about y and no roll.
		Finger(TouchPhase.Stationary, 150, 120, 60);
		Finger(TouchPhase.Ended, 150, 120);
		Assert.True(body.eulerAngles.y > 1f && body.eulerAngles.y < 5f, "turned " + body.eulerAngles.y);
		Assert.Equal(0f, body.eulerAngles.z, 3);

		Transform stringPoint = Find("String").transform;
		float restBar = Find("progressBar2").guiTexture.pixelInset.width;
		Finger(TouchPhase.Began, 840, 280);
		Finger(TouchPhase.Moved, 840, 250);
		float pulled = Vector3.Distance(stringPoint.position, Find("StringInitial").transform.position);
		// Of the 0.6 the string can travel, this 30-pixel drag draws 0.52 to 0.53.
		Assert.InRange(pulled, 0.52f, 0.53f);
		float fov = Camera.main.fieldOfView;
		Assert.True(fov > 25f && fov < 40f, "field of view " + fov);
		Assert.True(Find("progressBar2").guiTexture.pixelInset.width > restBar);
		Transform arm = Find("ForeArm").transform;
		Transform ik = Find("IKTarget").transform;
		// The forearm sits arm.dist, 0.3, along the IK target's forward.
		Assert.Equal(0f, Vector3.Distance(arm.position, ik.position + ik.forward * 0.3f), 3);

		Vector3 camera = Camera.main.transform.position;
		Finger(TouchPhase.Ended, 840, 250);
		Assert.False(arrow.rigidbody.isKinematic);
		Assert.Equal(30f, arrow.rigidbody.velocity.magnitude, 2);
		// The arrow leaves at full speed, 30, within a degree of where the camera looks.
		Assert.True(Vector3.Angle(arrow.rigidbody.velocity, Camera.main.transform.forward) < 1f);
		Assert.False(Find("FPSControls").GetComponent<SubArrowDragAndTargetManager>().enabled);
		Assert.Null(Find("SpeedThumb"));
		Host.Run(0.2f);
		Assert.True(arrow.transform.position.z > 5f);
		// 0.2 s later the arrow is past z 5 and the camera has moved over a unit forward after it.
		Assert.True(Camera.main.transform.position.z > camera.z + 1f);
	}
}
