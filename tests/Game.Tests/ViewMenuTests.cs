/*
 * Builds three scenes in code at indexes 4, 5 and 6 and checks that each one's controls load other
 * scenes. The constructor stores CurrentChallenge before registering them, so any load that
 * reaches scene 2 has a challenge set. Press aims at immediate-mode GUI rects by scaling a 480x320
 * layout to the screen and flipping y. The mode menu's buttons are GUI textures pressed with
 * Click.
 */
using UnityEngine;
using Xunit;
using static Build;

/// <summary>The view-mode menus: scenes outside the three the start loads, built here as a scene would hold them.</summary>
public class ViewMenuTests : Scene
{
	const int ViewMenu = 4, ModeMenu = 5, Boot = 6;

	public ViewMenuTests()
	{
		// Scene 2 plays the stored challenge.
		PlayerPrefs.SetInt("CurrentChallenge", 1);
		Host.RegisterScene(ViewMenu, () =>
		{
			Add<ResulutionHelper>(Obj("ResulutionHelper"));
			GUIMenu menu = Add<GUIMenu>(Obj("GUIMenu"));
			menu.modeFPS = new Rect(180, 100, 120, 40);
			menu.modeSide = new Rect(180, 160, 120, 40);
			ChangeOffset clouds = Add<ChangeOffset>(Obj("Clouds"));
			Add<Renderer>(clouds.gameObject);
			clouds.scrollSpeedX = 0.05f;
			clouds._timeLimitX = 1f;
			clouds._timeLimitY = 1f;
		});
		Host.RegisterScene(ModeMenu, () =>
		{
			Add<GameStatusCheck>(Obj("GameStatusCheck"));
			MainMenuEvent modes = Screen<MainMenuEvent>("ViewModeMenu");
			Button(modes.gameObject, "ClassicModeBUTTON", 180, 200, 120, 40);
			Button(modes.gameObject, "2.5ViewModeButton", 180, 140, 120, 40);
			modes._gravityValueClassic = -9.8f;
			modes._gravityValueOther = -20f;
			modes._maximumFixedTimeStepValueCLLA = 0.02f;
			modes._maximumFixedTimeStepValueOther = 0.04f;
			Manager(Obj("ScreenManager"), "ViewModeMenu", modes);
		});
		Host.RegisterScene(Boot, () => Add<LoadGuiScene>(Obj("LoadGuiScene")));
	}

	/// <summary>A press at the centre of a GUI rect of the 480x320 layout (GUI y from the top).</summary>
	static void Press(Rect r)
	{
		// f scales the 480-wide layout to the screen. On a 960-wide screen, the rect
		// (180,100,120,40) centres at (240,120) from the top, so the press lands at x 480, y =
		// height − 240.
		float f = UnityEngine.Screen.width / 480f;
		Host.MouseDown((r.x + r.width / 2) * f, UnityEngine.Screen.height - (r.y + r.height / 2) * f);
		Host.Frame();
		// Only the press position matters; the release goes to the corner.
		Host.MouseUp(0, 0);
		Host.Frame();
	}

	[Fact]
	public void GuiMenuButtonsLoadThe3DAnd2DViews()
	{
		Load(ViewMenu);
		Host.Run(4f);
		float offset = Find("Clouds").renderer.material.mainTextureOffset.x;
		// After 4 s of scrolling, the cloud offset lies between 0.1 and 0.25.
		Assert.True(offset > 0.1f && offset < 0.25f, "cloud offset " + offset);
		Press(new Rect(180, 100, 120, 40));
		Assert.Equal(1, Application.loadedLevel);
		Load(ViewMenu);
		Press(new Rect(180, 160, 120, 40));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ModeButtonsSetThePhysicsAndLoadTheirScenes()
	{
		Load(ModeMenu);
		Click("ClassicModeBUTTON", 0.1f);
		Assert.Equal(new Vector3(0, -9.8f, 0), Physics.gravity);
		Assert.Equal(0.01f, Time.fixedDeltaTime);
		// The ClassicModeBUTTON press loads scene 2 and the 2.5 view button loads scene 3. Each
		// test first reloads the mode menu.
		Assert.Equal(2, Application.loadedLevel);
		Load(ModeMenu);
		Click("2.5ViewModeButton", 0.1f);
		Assert.Equal(new Vector3(0, -20f, 0), Physics.gravity);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
		Assert.Equal(0.04f, Time.maximumDeltaTime);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void LoadGuiSceneLoadsScene1AtItsStart()
	{
		Load(Boot);
		Assert.Equal(1, Application.loadedLevel);
		// Loading scene 1 here also brings up the GameManager object.
		Assert.NotNull(Find("GameManager"));
	}
}
