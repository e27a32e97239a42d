// The start's scene helpers: they make objects as a scene file would hold them. Layouts are in
// the 480x320 units the game is authored for; art is a blank placeholder with a name.
using UnityEngine;

public static class Build
{
	public static Texture2D Tex(string name) { return new Texture2D { name = name }; }
	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>A screen prefab with its screen script.</summary>
	public static T Screen<T>(string name) where T : GUIItemsManager { return Host.Prefab(name).AddComponent<T>(); }

	/// <summary>An image at (x, y, w, h) of the 480x320 layout.</summary>
	public static GUITexture Image(GameObject parent, string name, float x, float y, float w, float h)
	{
		GUITexture t = Obj(name, parent).AddComponent<GUITexture>();
		float f = UnityEngine.Screen.width / 480f;
		t.pixelInset = new Rect(x * f, y * f, w * f, h * f);
		t.texture = Tex(name);
		return t;
	}

	public static GUIItemButton Button(GameObject parent, string name, float x, float y, float w = 80, float h = 30)
	{
		GUIItemButton b = Image(parent, name, x, y, w, h).gameObject.AddComponent<GUIItemButton>();
		b._texNormalState = Tex(name + "_normal");
		b._texSelectedState = b._texHoverState = Tex(name + "_pressed");
		b._texDisabledState = Tex(name + "_disabled");
		b.guiTexture.texture = b._texNormalState;
		return b;
	}

	public static GUIText Text(GameObject parent, string name, string text, float x = 0, float y = 0)
	{
		GUIText t = Obj(name, parent, x / 480f, y / 320f).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>The coins label of a screen: it shows the stored coins when the screen opens.</summary>
	public static GUIText Coins(GameObject parent)
	{
		GUIText t = Text(parent, "CoinsText", "0", 400, 300);
		t.gameObject.AddComponent<ShowTotalCoins>();
		return t;
	}

	public static ScreenManager Manager(GameObject go, string defaultScreen, params Component[] screens)
	{
		ScreenManager m = go.AddComponent<ScreenManager>();
		m.defaultScreen = defaultScreen;
		m._screens = new GameObject[screens.Length];
		for (int i = 0; i < screens.Length; i++) m._screens[i] = screens[i].gameObject;
		return m;
	}
}
