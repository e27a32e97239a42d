/*
 * Builds a scene at index 9 in code and checks two things: how its level manager sets up the last
 * stage, and how the touch bow charges a power bar and fires. The constructor registers the
 * builder with Host before any test loads it. The builder gives the manager ten stages of four
 * levels, each with a generated prefab, and adds the bow, string, bar and arrow objects the
 * scripts are wired to. LevelManagerBuildsTheStageLevel shows that an empty store yields stage 10,
 * level 4. The touch test drives input through Finger, one frame per touch.
 */
using UnityEngine;
using Xunit;
using static Build;

/// <summary>
/// The older apple shooter: LevelManager's stages and the power-bar bow, as its scene would hold
/// them (the camera looks along +z, the arrow flies along +x).
/// </summary>
public class OldShooterTests : Scene
{
	/// <summary>
	/// Load(OldShooter) runs the builder registered under this index.
	/// </summary>
	const int OldShooter = 9;

	public OldShooterTests()
	{
		Host.RegisterScene(OldShooter, () =>
		{
			GameObject cam = Obj("Main Camera", null, 0, 1.5f, -10);
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			GameObject controller = Obj("GameController");
			Add<InputCont>(controller);
			Add<MyEvent>(controller);
			Add<GameStatus>(controller);
			Add<CheckPlatform>(controller)._gameController = controller.transform;

			LevelManager levels = Add<LevelManager>(Obj("LevelManager"));
			levels._gameController = controller.transform;
			levels._camera = cam.transform;
			levels._camMovePostion = new Transform[10];
			levels._stageBasedGravity = new float[10];
			levels._gameStage = new Stage[10];
			Transform creationPoint = Obj("LevelCreationPoint", null, 6, 0, 0).transform;
			for (int s = 0; s < 10; s++)
			{
				levels._camMovePostion[s] = Obj("CameraPoint" + s).transform;
				// Gravity per stage is −5 minus the index, so stage index 9 gives the −14 asserted
				// below.
				levels._stageBasedGravity[s] = -5f - s;
				levels._gameStage[s] = new Stage { _gameLevels = new StageLevel[4] };
				// Level index l needs l+1 apples within l+3 arrows, so index 3 asks for 4 apples
				// and 6 arrows, the values read back below.
				for (int l = 0; l < 4; l++)
					levels._gameStage[s]._gameLevels[l] = new StageLevel { _levelPrefab = Host.Prefab("Stage" + (s + 1) + "Level" + (l + 1)), _prefabCreationPoint = creationPoint, _applesToShoot = l + 1, _arrowlimit = l + 3, _conjugativeShot = 1 };
			}

			GameObject character = Obj("CharacterMoment", null, 0, 1, 0);
			character.transform.rotation = Quaternion.Euler(0, 0, 270);
			Obj("LookAtObject", character);
			Obj("Bip001 Spine1", character, 0, 0.4f, 0);
			GameObject arm = Obj("LeftArmParent", character, 0, 0.4f, 0);
			GameObject bow = Obj("bow main", arm);
			checkmoment tilt = Add<checkmoment>(arm);
			tilt._string = Obj("BowString", bow).transform;
			GameObject stringControl = Obj("string controller", bow, 0, 0, -0.47f);
			stringControl.transform.localRotation = Quaternion.Euler(-90, 0, 0);
			// The rest point sits at the controller's starting offset of −0.47, so after release
			// the controller ends at StringRest, as the last assertion checks.
			Add<StringAnimation>(stringControl)._endPostion = Obj("StringRest", bow, 0, 0, -0.47f).transform;
			Obj("Arrowclone11", bow);
			GameObject inputArea = Obj("InputArea", null, 0, 1, 0);
			// The input area's collider covers the touch area; the shot disables it.
			Add<Collider>(inputArea).size = new Vector3(40, 20, 0.1f);

			// The bar stretches between its start and a marker, which lie beside it.
			GameObject points = Obj("PowerBarPoints");
			PowerBar power = Add<PowerBar>(Obj("progressBar"));
			power._intialPoint = Obj("BarStart", points).transform;
			power._endPostion = Obj("BarEnd", points, 0.42f, 0, 0).transform;
			power._emptygameObject = Obj("BarMarker", points).transform;
			power._movingObject = Obj("BarNeedle", points).transform;

			GameObject arrow = Obj("Arrow");
			// The arrow is turned 90° about z and stays kinematic until the release turns physics
			// on.
			arrow.transform.rotation = Quaternion.Euler(0, 0, 90);
			Add<Rigidbody>(arrow).isKinematic = true;
			Add<ArrowState>(arrow);
			Add<ArrowControll>(arrow);
			Add<ArrowDirection>(arrow).enabled = false;
			Add<ArrowMoment>(arrow);
		});
	}

	static void Finger(TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
	{
		// Each touch gets finger id 0 and the given delta, and one frame runs so the scripts see
		// it.
		Host.SetTouches(new Touch(0, new Vector2(x, y), new Vector2(dx, dy), phase));
		Host.Frame();
	}

	[Fact]
	public void LevelManagerBuildsTheStageLevel()
	{
		Load(OldShooter);
		GameObject level = Find("Stage10Level4(Clone)");
		Assert.NotNull(level);
		Assert.Equal(new Vector3(6, 0, 0), level.transform.position);
		GameStatus status = Find("GameController").GetComponent<GameStatus>();
		// _cuurentStage counts from zero: 9 is the tenth stage, matching Stage10Level4.
		Assert.Equal(9, status._cuurentStage);
		Assert.Equal(4, status._noOffApple);
		Assert.Equal(4, status._targetApple);
		Assert.Equal(6, status._arrowLimit);
		Assert.Equal(-14f, Physics.gravity.y);
		Host.Run(0.6f);
		Assert.Equal(3.6f, Find("Main Camera").transform.position.x, 3);
	}

	[Fact]
	public void APullFillsThePowerBarAndTheReleaseShootsTheArrow()
	{
		// With Android set, the input script reads touches, which _checkIsMobile confirms after
		// the first touch.
		Host.SetPlatform(RuntimePlatform.Android);
		Load(OldShooter);
		Transform arrow = Find("Arrow").transform;
		Assert.Equal("Arrowclone11", arrow.parent.name);
		Transform stringControl = Find("string controller").transform;
		Transform bowString = Find("BowString").transform;

		Finger(TouchPhase.Began, 480, 340);
		Assert.True(Find("GameController").GetComponent<InputCont>()._checkIsMobile);
		// Three 10 px moves to the right pull the string past −0.6, from its −0.47 start.
		for (int i = 1; i <= 3; i++)
			Finger(TouchPhase.Moved, 480 + 10 * i, 340, 10, 0);
		Assert.True(stringControl.localPosition.z < -0.6f, "string at " + stringControl.localPosition.z);
		Assert.NotEqual(Vector3.zero, bowString.localPosition);
		Host.Frame();
		float bar = Find("progressBar").transform.localScale.x;
		Assert.True(bar > 0.1f, "bar " + bar);
		// The expected launch speed is the bar's distance times 110, clamped to 10–40 and read
		// before release. For example, a distance of 0.2 gives 22.
		float speed = Mathf.Clamp(Find("progressBar").GetComponent<PowerBar>()._distances * 110, 10, 40);

		Finger(TouchPhase.Ended, 510, 340);
		// Clears the touches so the ended finger is not seen again on later frames.
		Host.SetTouches();
		Rigidbody body = arrow.rigidbody;
		Assert.False(body.isKinematic);
		Assert.Equal(speed, body.velocity.magnitude, 2);
		Assert.True(body.velocity.x > 0);
		Assert.True(arrow.GetComponent<ArrowDirection>().enabled);
		Assert.False(Find("InputArea").collider.enabled);
		Assert.Equal(0f, Find("progressBar").transform.localScale.x);
		Host.Run(0.3f);
		Assert.Equal(Find("StringRest").transform.position, stringControl.position);
		Assert.True(arrow.position.x > 1f);
	}
}
