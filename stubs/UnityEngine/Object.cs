// Stand-in for the Unity engine: objects, game objects, components and behaviours, with Unity's
// rules for destroyed objects (they compare equal to null) and for Instantiate (a clone with its
// children and components, references inside the original pointing inside the clone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Host.pendingDestroy.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = Cloner.Clone(src, position, rotation);
			if (original is Component) return clone.GetComponent(original.GetType());
			return clone;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Host.SceneComponents(true).FirstOrDefault(type.IsInstanceOfType);
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Host.SceneComponents(true).Where(type.IsInstanceOfType).ToList();
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, isAsset;
		public int layer;
		/// <summary>
		/// Any string can be assigned here. Unity throws when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		internal bool InScene { get { return !destroyed && !transform.root.gameObject.isAsset; } }
		internal bool Live { get { return InScene && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			if (!value && was && InScene) Host.Deactivated(this);
			activeSelf = value;
			if (value && activeInHierarchy && InScene) Host.Activated(this);
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }
		public T[] GetComponents<T>() where T : Component { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>(components.Where(c => !c.destroyed).OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour) Host.Added((Behaviour)c);
			return c;
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>An active object by name, or by path from a root ("/A/B/C").</summary>
		public static GameObject Find(string name)
		{
			if (name.StartsWith("/"))
			{
				string[] parts = name.Substring(1).Split(new[] { '/' }, 2);
				foreach (GameObject root in Host.objects.Where(o => o.Live && o.transform.parent == null && o.name == parts[0]).ToList())
				{
					if (parts.Length == 1) return root;
					Transform t = root.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			if (name.Contains("/"))
			{
				foreach (GameObject o in Host.objects.Where(o => o.Live).ToList())
				{
					Transform t = o.transform.Find(name);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Host.objects.FirstOrDefault(o => o.Live && o.name == name);
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectField;
		public GameObject gameObject { get { return gameObjectField; } internal set { gameObjectField = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public new string name { get { return gameObject.name; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (gameObject != null && gameObject.Live && Host.IsAwake(this)) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeAt;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Host.Step(c);
			return c;
		}
		public void Invoke(string method, float time) { Host.invokes.Add(new Host.Invocation { owner = this, method = method, at = Time.time + time }); }
		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	/// <summary>Instantiate: copies a game object with its children and components.</summary>
	static class Cloner
	{
		public static GameObject Clone(GameObject src, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			root.transform.position = position;
			root.transform.rotation = rotation;
			Host.Spawned(root);
			return root;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { layer = src.layer, tag = src.tag, activeSelf = src.activeSelf };
			Host.objects.Remove(go);
			map[src] = go;
			Transform t = go.transform, st = src.transform;
			map[st] = t;
			t.parentField = parent;
			if (parent != null) parent.children.Add(t);
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.children.ToList()) CopyTree(child.gameObject, t, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Component).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (engine ? f.DeclaringType == typeof(Transform) || f.IsNotSerialized : !Serialized(f)) continue;
					f.SetValue(to, Convert(f.GetValue(from), map));
				}
			}
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			// Only public fields are copied from script classes. Unity also copies private fields
			// marked SerializeField when it instantiates.
			return f.IsPublic;
		}

		static object Convert(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object)
			{
				Object o;
				return map.TryGetValue((Object)v, out o) ? o : v;
			}
			if (v is Array)
			{
				Array a = (Array)v, n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Convert(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) l.Add(Convert(e, map));
				return l;
			}
			Type type = v.GetType();
			if (type.IsClass && type != typeof(string) && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type))
			{
				object n = Activator.CreateInstance(type, true);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(n, Convert(f.GetValue(v), map));
				return n;
			}
			return v;
		}
	}
}
