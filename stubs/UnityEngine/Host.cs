// Stand-in for the Unity engine: the player loop. Host is this stand-in's own class (not a Unity
// API): the start example and the tests use it to register scene builders, load a scene, run
// frames, set the input and reset everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour>(), started = new HashSet<Behaviour>();
		static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static bool inFrame;
		static int pendingLoad = -1;
		static float fixedAccumulator;

		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		/// <summary>Exceptions the scripts threw (the player logs them and goes on).</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>Forgets every object, PlayerPrefs, time, input and scene builder.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear();
			awoken.Clear(); started.Clear(); pendingAwake.Clear(); builders.Clear(); Errors.Clear();
			inFrame = false; pendingLoad = -1; fixedAccumulator = 0;
			Time.time = 0; Time.deltaTime = 0; Time.fixedDeltaTime = 0.02f; Time.maximumDeltaTime = 1f / 3f;
			Screen.width = 960; Screen.height = 640;
			Application.loadedLevel = 0; Application.platform = RuntimePlatform.WindowsPlayer;
			PlayerPrefs.DeleteAll(); Input.Reset(); Random.seed = 1;
			Physics.gravity = new Vector3(0, -9.81f, 0); Physics.pairs.Clear();
			AudioListener.volume = 1;
		}

		/// <summary>The builder that makes the objects of scene index i, as its scene file would hold them.</summary>
		public static void RegisterScene(int index, Action builder) { builders[index] = builder; }

		/// <summary>Loads scene i now (as the player does at launch).</summary>
		public static void LoadScene(int index) { Load(index); }

		/// <summary>A prefab: an object kept outside the scene (no callbacks, not found by Find).</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name) { isAsset = true };
			objects.Remove(go);
			return go;
		}

		/// <summary>Runs frames for the given seconds.</summary>
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame(float dt = 1f / 60f)
		{
			inFrame = true;
			Time.deltaTime = Math.Min(dt, Time.maximumDeltaTime);
			Time.time += Time.deltaTime;
			FlushAwake();
			for (int pass = 0; pass < 10; pass++)
			{
				var toStart = Behaviours().Where(b => b.enabled && awoken.Contains(b) && !started.Contains(b)).ToList();
				if (toStart.Count == 0) break;
				foreach (Behaviour b in toStart)
					if (!started.Contains(b) && b.gameObject.Live && b.enabled) { started.Add(b); Call(b, "Start"); }
			}
			float frameDelta = Time.deltaTime;
			fixedAccumulator += frameDelta;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Phase("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			Phase("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!coroutines.Contains(c)) continue;
				if (c.owner.destroyed || !c.owner.gameObject.Live) { coroutines.Remove(c); continue; }
				if (Time.time >= c.resumeAt - 1e-5f) { coroutines.Remove(c); Step(c); }
			}
			foreach (Invocation i in invokes.Where(i => Time.time >= i.at - 1e-5f).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method);
			}
			Phase("LateUpdate");
			// OnGUI runs once per frame here. Unity calls it once for each GUI event, with at
			// least a layout pass and a repaint pass every frame.
			Phase("OnGUI");
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			Input.EndFrame();
			inFrame = false;
			if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; Load(i); }
		}

		internal static void RequestLoad(int index) { pendingLoad = index; }

		static void Load(int index)
		{
			// The old scene's objects are dropped without OnDisable or OnDestroy, which Unity
			// calls when it unloads a scene.
			foreach (GameObject o in objects.ToList()) Kill(o);
			objects.RemoveAll(o => o.destroyed);
			Physics.pairs.Clear();
			Application.loadedLevel = index;
			Action builder;
			if (builders.TryGetValue(index, out builder)) builder();
			else Debug.Log("Level '" + index + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			FlushAwake();
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			// Destroying a whole object skips OnDisable and OnDestroy for its behaviours, unlike
			// Unity. A destroyed component gets OnDisable below, but OnDestroy is never called
			// anywhere.
			if (o is GameObject) { Transform t = ((GameObject)o).transform; if (t.parentField != null) t.parentField.children.Remove(t); Kill((GameObject)o); objects.RemoveAll(g => g.destroyed); }
			else if (o is Transform) DestroyNow(((Transform)o).gameObject);
			else if (o is Component)
			{
				Component c = (Component)o;
				if (c is Behaviour && c.gameObject.Live && ((Behaviour)c).enabled && awoken.Contains((Behaviour)c)) Call((Behaviour)c, "OnDisable");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			coroutines.RemoveAll(c => c.owner.gameObject == go);
		}

		internal static bool IsAwake(Behaviour b) { return awoken.Contains(b); }

		internal static void Added(Behaviour b)
		{
			pendingAwake.Add(b);
			if (inFrame) FlushAwake();
		}

		internal static void Spawned(GameObject root)
		{
			objects.AddRange(Tree(root));
			pendingAwake.AddRange(Tree(root).SelectMany(g => g.components.OfType<Behaviour>()));
			if (inFrame) FlushAwake();
		}

		internal static void Activated(GameObject go)
		{
			foreach (Behaviour b in Tree(go).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList())
			{
				if (!awoken.Contains(b)) Awake(b);
				else if (b.enabled) Call(b, "OnEnable");
			}
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Behaviour b in Tree(go).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).ToList())
			{
				if (awoken.Contains(b) && b.enabled) Call(b, "OnDisable");
				coroutines.RemoveAll(c => c.owner == b);
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToList())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		static void FlushAwake()
		{
			while (pendingAwake.Count > 0)
			{
				var list = pendingAwake.ToList();
				pendingAwake.Clear();
				foreach (Behaviour b in list)
					if (!b.destroyed && !awoken.Contains(b) && b.gameObject.Live) Awake(b);
			}
		}

		static void Awake(Behaviour b)
		{
			awoken.Add(b);
			Call(b, "Awake");
			if (b.enabled && !b.destroyed) Call(b, "OnEnable");
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			return objects.Where(o => o.Live).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
		}

		internal static IEnumerable<Component> SceneComponents(bool liveOnly)
		{
			return objects.Where(o => liveOnly ? o.Live : o.InScene).SelectMany(o => o.components).Where(c => !c.destroyed).ToList();
		}

		static void Phase(string method)
		{
			foreach (Behaviour b in Behaviours())
				if (!b.destroyed && b.enabled && b.gameObject.Live && started.Contains(b)) Call(b, method);
		}

		internal static void Call(Behaviour b, string method, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), method);
			// A method runs only when its parameter count matches the arguments given. So an
			// OnCollisionEnter declared with no parameter is never called, though Unity allows it.
			if (m == null || m.GetParameters().Length != args.Length) return;
			try
			{
				object r = m.Invoke(b, args);
				if (r is IEnumerator && b is MonoBehaviour) ((MonoBehaviour)b).StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e) { Fail(e.InnerException); }
		}

		static void Fail(Exception e)
		{
			Errors.Add(e);
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>The method found first from the most derived class up; only it is called.</summary>
		static MethodInfo Find(Type type, string name)
		{
			Dictionary<string, MethodInfo> cache;
			if (!methodCache.TryGetValue(type, out cache)) methodCache[type] = cache = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (cache.TryGetValue(name, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
				if (found != null) break;
			}
			return cache[name] = found;
		}

		internal static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Fail(e); return; }
			if (!more) return;
			object y = c.routine.Current;
			// Any yield other than WaitForSeconds, such as a nested IEnumerator or
			// WaitForEndOfFrame, just waits one frame. Unity waits for a nested coroutine to
			// finish.
			c.resumeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : Time.time + 1e-4f;
			coroutines.Add(c);
		}

		internal static void Collide(GameObject a, Collision with)
		{
			foreach (Behaviour b in a.components.OfType<Behaviour>().ToList())
				if (b.enabled && started.Contains(b)) Call(b, "OnCollisionEnter", with);
		}

		// Input, as the host sets it.
		public static void MouseMove(float x, float y) { Input.Move(new Vector3(x, y, 0)); }
		public static void MouseDown(float x, float y) { Input.Move(new Vector3(x, y, 0)); Input.Button(0, true); }
		public static void MouseUp(float x, float y) { Input.Move(new Vector3(x, y, 0)); Input.Button(0, false); }
		/// <summary>The fingers on the screen; as on a phone, the mouse position follows the first.</summary>
		public static void SetTouches(params Touch[] touches)
		{
			Input.touches = touches;
			if (touches.Length > 0) Input.Move(touches[0].position);
		}
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }
		public static void SetPlatform(RuntimePlatform p) { Application.platform = p; }

		/// <summary>Every object of the scene, active or not (for the host's own listing).</summary>
		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(o => o.InScene).ToList(); } }
		public static IDictionary<string, int> Prefs { get { return PlayerPrefs.values; } }
	}
}
