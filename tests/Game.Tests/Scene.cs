// Test helper: a fresh engine and platform, the start's scene builders, and a player's input.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene : System.IDisposable
{
	protected Scene() { Fresh(); }

	/// <summary>A new start: nothing stored, no objects, the platform forgotten.</summary>
	protected static void Fresh()
	{
		Host.Reset();
		ExternalInterfaceHandler.Reset();
		Scenes.Register();
	}

	/// <summary>A script that threw (the player would log it and go on) fails the test.</summary>
	public void Dispose()
	{
		Assert.Empty(Host.Errors.Select(e => e.GetType().Name + ": " + e.Message + e.StackTrace));
	}

	protected static ExternalInterfaceHandler Platform { get { return ExternalInterfaceHandler.Instance; } }

	protected static void Load(int index, float seconds = 0.1f)
	{
		Host.LoadScene(index);
		Host.Run(seconds);
	}

	protected static GameObject Find(string name)
	{
		return Host.SceneObjects.LastOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	protected static bool IsOpen(string screen) { return Find(screen + "(Clone)") != null; }

	/// <summary>Presses and releases the mouse on the item's image, then lets the screens move on.</summary>
	protected static void Click(string name, float seconds = 0.5f)
	{
		GameObject item = Host.SceneObjects.Last(o => o.name == name && o.activeInHierarchy && o.GetComponent<GUIItem>() != null);
		Rect r = item.guiTexture.GetScreenRect();
		Host.MouseDown(r.x + r.width / 2, r.y + r.height / 2);
		Host.Frame();
		Host.MouseUp(r.x + r.width / 2, r.y + r.height / 2);
		Host.Frame();
		Host.Run(seconds);
	}

	/// <summary>Runs frames until the condition holds (at most 5 s).</summary>
	protected static void RunUntil(System.Func<bool> condition)
	{
		for (int i = 0; i < 300 && !condition(); i++) Host.Frame();
		Assert.True(condition());
	}

	protected static void Back(float seconds = 0.5f)
	{
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Host.Run(seconds);
	}

	protected static string Texture(string name) { return Find(name).guiTexture.texture.name; }
	protected static string Label(string name) { return Find(name).guiText.text; }
}
