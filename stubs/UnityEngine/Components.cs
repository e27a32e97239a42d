// Stand-in for the Unity engine: cameras, GUI textures and texts, physics (boxes only), sound,
// particles and materials. Sound, particles, trails and materials keep their state only; art is a
// blank placeholder (a name and nothing else).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		[NonSerialized] bool mOwnMaterial;
		/// <summary>The renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!mOwnMaterial) { sharedMaterial = new Material { name = sharedMaterial.name, color = sharedMaterial.color, mainTextureOffset = sharedMaterial.mainTextureOffset }; mOwnMaterial = true; }
				return sharedMaterial;
			}
		}
	}
	public class TrailRenderer : Renderer { }

	public enum ParticleSystemSimulationSpace { Local, World }
	public class ParticleSystem : Component
	{
		public ParticleSystemSimulationSpace simulationSpace;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			// Plays nothing and only logs the clip's name. Unity creates a temporary AudioSource
			// at the position, plays the clip and then destroys it.
			if (clip != null && AudioListener.volume > 0) Debug.Log("[sound] " + clip.name);
		}
	}
	public static class AudioListener { public static float volume = 1; }

	/// <summary>A pinhole camera on its transform, looking along its forward.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get { return (Camera)Host.SceneComponents(true).FirstOrDefault(c => c is Camera && ((Camera)c).enabled && c.gameObject.tag == "MainCamera"); }
		}
		float Tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = 2 * p.x / Screen.width - 1, ny = 2 * p.y / Screen.height - 1;
			Vector3 dir = transform.rotation * new Vector3(nx * Tan * Aspect, ny * Tan, 1);
			return new Ray(transform.position, dir);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (Math.Abs(l.z) < 1e-6f) l.z = 1e-6f;
			return new Vector3((l.x / (l.z * Tan * Aspect) + 1) / 2, (l.y / (l.z * Tan) + 1) / 2, l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	/// <summary>A 2D image placed at transform.position (0..1 of the screen) plus its pixel inset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPoint) { return enabled && GetScreenRect().Contains(screenPoint); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public static class GUI
	{
		/// <summary>True on the frame the mouse goes down inside rect (GUI y runs from the top).</summary>
		public static bool Button(Rect rect, string text)
		{
			Vector3 m = Input.mousePosition;
			// Returns true on the frame the mouse button goes down inside rect, and draws nothing.
			// Unity's GUI.Button draws the button and returns true only when the click is released
			// over it.
			return Input.GetMouseButtonDown(0) && rect.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public enum ForceMode { Impulse }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	/// <summary>Moves by its velocity under gravity; rotation is kept as state only.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public RigidbodyConstraints constraints;
		public bool freezeRotation;
		public bool isKinematic;
		/// <summary>An impulse on a body of mass 1: the velocity changes by the force.</summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { velocity += force; }
	}

	/// <summary>A box: center and size in the object's local space, scaled with it.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center, size = Vector3.one;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody != null) return t.rigidbody; return null; }
		}
		internal Vector3[] Corners()
		{
			var c = new Vector3[8];
			for (int i = 0; i < 8; i++)
				c[i] = transform.TransformPoint(center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
			return c;
		}
		/// <summary>Where the ray enters the box and the outward normal of the face it enters
		/// through; a ray that starts inside does not hit it.</summary>
		internal bool Enter(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			distance = 0;
			normal = Vector3.zero;
			int face = 0;
			Vector3 o = transform.InverseTransformPoint(origin) - center;
			Vector3 d = transform.InverseTransformPoint(origin + dir) - transform.InverseTransformPoint(origin);
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-9f) { if (oo[i] < -h[i] || oo[i] > h[i]) return false; continue; }
				float t1 = (-h[i] - oo[i]) / dd[i], t2 = (h[i] - oo[i]) / dd[i];
				float near = Math.Min(t1, t2);
				if (near > tmin) { tmin = near; face = i; }
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmin > tmax || tmin <= 0) return false;
			distance = tmin;
			Vector3[] axes = { Vector3.right, Vector3.up, Vector3.forward };
			normal = transform.rotation * (dd[face] > 0 ? -axes[face] : axes[face]);
			return true;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = ~(1 << 2);
		internal static readonly HashSet<Tuple<Collider, Collider>> pairs = new HashSet<Tuple<Collider, Collider>>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = distance;
			bool found = false;
			foreach (Collider c in Host.SceneComponents(true).OfType<Collider>())
			{
				float d;
				Vector3 normal;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.Enter(origin, dir, out d, out normal) || d > best) continue;
				best = d; found = true;
				hit = new RaycastHit { collider = c, point = origin + dir * d, normal = normal };
			}
			return found;
		}

		/// <summary>One fixed step: gravity and velocity move each non-kinematic body; new overlaps collide.</summary>
		internal static void Step(float dt)
		{
			var bodies = Host.SceneComponents(true).OfType<Rigidbody>().Where(b => !b.isKinematic).ToList();
			foreach (Rigidbody b in bodies)
			{
				b.velocity += gravity * dt;
				b.transform.position += b.velocity * dt;
			}
			var colliders = Host.SceneComponents(true).OfType<Collider>().Where(c => c.enabled).ToList();
			var corners = colliders.ToDictionary(c => c, c => c.Corners());
			foreach (Rigidbody b in bodies)
				foreach (Collider mine in colliders.Where(c => c.attachedRigidbody == b))
					foreach (Collider other in colliders.Where(c => c.attachedRigidbody != b))
					{
						var key = Tuple.Create(mine, other);
						bool touching = Overlap(corners[mine], corners[other], mine.transform, other.transform);
						if (!touching) { pairs.Remove(key); continue; }
						if (!pairs.Add(key)) continue;
						// Touching boxes are only reported through OnCollisionEnter and keep
						// moving through each other. Unity's physics would also push them apart
						// and change their velocities. Constraints, freezeRotation and
						// angularVelocity play no part in this step.
						Host.Collide(mine.gameObject, new Collision { collider = other });
						Host.Collide(other.gameObject, new Collision { collider = mine });
					}
		}

		static bool Overlap(Vector3[] a, Vector3[] b, Transform ta, Transform tb)
		{
			Vector3[] na = { ta.right, ta.up, ta.forward }, nb = { tb.right, tb.up, tb.forward };
			var axes = new List<Vector3>(na.Concat(nb));
			foreach (Vector3 x in na) foreach (Vector3 y in nb) axes.Add(Vector3.Cross(x, y));
			foreach (Vector3 axis in axes)
			{
				if (axis.magnitude < 1e-6f) continue;
				float amin = a.Min(p => Vector3.Dot(p, axis)), amax = a.Max(p => Vector3.Dot(p, axis));
				float bmin = b.Min(p => Vector3.Dot(p, axis)), bmax = b.Max(p => Vector3.Dot(p, axis));
				if (amax < bmin || bmax < amin) return false;
			}
			return true;
		}
	}
}
