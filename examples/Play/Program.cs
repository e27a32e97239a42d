// The start: does what Unity and the scene files would. It registers the scene builders, loads
// scene 0, runs frames and takes typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Holds the names of the screens open at the last report, so each frame's report can print
	/// only the changes.
	/// </summary>
	static readonly List<string> mOpenScreens = new List<string>();

	public static int Main()
	{
		// Both states are reset, then the scenes are registered, because LoadScene(0) needs scene
		// 0 registered.
		Host.Reset();
		ExternalInterfaceHandler.Reset();
		Scenes.Register();
		Host.LoadScene(0);
		// 0.1 s gives six frames at the 1/60 s step.
		Advance(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without an echo.
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (w[0] == "quit") break;
			// Only bad numbers and short commands are caught. For example, "drag 1 2" throws
			// IndexOutOfRangeException and is reported as missing arguments.
			try { Command(w); }
			catch (FormatException) { Console.WriteLine("? numbers expected: " + line.Trim()); }
			catch (IndexOutOfRangeException) { Console.WriteLine("? missing arguments: " + line.Trim()); }
		}
		return 0;
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			// Item names can hold spaces, so the remaining words are joined back together.
			case "click": Click(string.Join(" ", w.Skip(1))); break;
			case "drag": Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
			case "key":
				if (w[1] == "escape") { Host.PressKey(KeyCode.Escape); Advance(0); }
				else Console.WriteLine("? unknown key: " + w[1]);
				break;
			case "wait": Advance(F(w[1])); break;
			case "show": Show(); break;
			default: Console.WriteLine("? unknown command: " + w[0]); break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs frames for the time given (at least one), then tells which screens opened or closed.</summary>
	public static void Advance(float seconds)
	{
		// The t == 0 test runs one frame even for Advance(0), and the 1e-4 margin absorbs float
		// drift, so wait 1 runs 60 frames rather than 61.
		for (float t = 0; t == 0 || t < seconds - 1e-4f; t += 1f / 60f)
		{
			Host.Frame();
			Report();
		}
	}

	static void Report()
	{
		List<string> open = OpenScreens();
		foreach (string s in mOpenScreens.Except(open)) Console.WriteLine("[screen closed] " + s);
		// Closed screens are reported before opened ones, each found as a set difference against
		// the last list.
		foreach (string s in open.Except(mOpenScreens)) Console.WriteLine("[screen opened] " + s);
		mOpenScreens.Clear();
		mOpenScreens.AddRange(open);
	}

	static List<string> OpenScreens()
	{
		return Host.SceneObjects.Where(o => o.activeInHierarchy && o.GetComponent<GUIItemsManager>() != null).Select(o => o.name).ToList();
	}

	static void Click(string name)
	{
		// When several active items share the name, the last one in SceneObjects is used.
		GameObject item = Host.SceneObjects.LastOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<GUIItem>() != null);
		if (item == null) { Console.WriteLine("? no item named " + name + " on the open screens"); return; }
		// The press and release land on the center of the item's screen rectangle.
		Rect r = item.guiTexture.GetScreenRect();
		float x = r.x + r.width / 2, y = r.y + r.height / 2;
		Host.MouseDown(x, y);
		Advance(0);
		Host.MouseUp(x, y);
		Advance(0);
	}

	static void Drag(float x1, float y1, float x2, float y2)
	{
		Host.MouseDown(x1, y1);
		Advance(0);
		// A frame a 10 pixels of the way, as a finger moves.
		int steps = System.Math.Max(1, (int)(System.Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 10));
		for (int i = 1; i <= steps; i++)
		{
			Host.MouseMove(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Advance(0);
		}
		Host.MouseUp(x2, y2);
		Advance(0);
	}

	static void Show()
	{
		Console.WriteLine("screens: " + string.Join(", ", OpenScreens()));
		foreach (GameObject o in Host.SceneObjects.Where(o => o.activeInHierarchy))
		{
			GUIText t = o.guiText;
			// Disabled, fully transparent and empty texts are left out.
			if (t != null && t.enabled && t.color.a > 0 && t.text != "") Console.WriteLine("text " + o.name + ": " + t.text.Replace("\n", " "));
		}
		Console.WriteLine("prefs: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("platform: " + string.Join(", ", ExternalInterfaceHandler.Instance.Requests));
	}
}
