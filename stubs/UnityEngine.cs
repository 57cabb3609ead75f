// Stand-in for the Unity engine (UnityEngine), which cannot run here: only the members that the
// game's scripts call, plus the frame loop (Engine), input and messages that the engine drives.
// No rendering, gravity or collision is simulated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Each component is copied memberwise, including the started flag. A clone of a behaviour
		/// that has already started therefore never gets Start here, whereas Unity calls Start on
		/// new instances.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var c in original.components) clone.Attach(c.Clone());
			clone.SetActive(original.activeSelf);
			return clone;
		}

		/// <summary>
		/// The object is removed at once. Unity defers destruction until the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(GameObject obj) {
			obj.SetActive(false);
			GameObject.all.Remove(obj);
		}
	}

	public class GameObject : Object {
		public static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			(c as MonoBehaviour)?.Call("Awake");
			return c;
		}

		public void SendMessage(string methodName, object value) {
			foreach (var m in components.OfType<MonoBehaviour>().ToArray()) m.Call(methodName, value);
		}

		/// <summary>
		/// An undefined tag gives null in this stub, whereas Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message) => Console.Error.WriteLine(message);

		internal void Call(string methodName, params object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	/// <summary>The engine's frame loop, driven by the host.</summary>
	public static class Engine {
		public static void Step() {
			foreach (var g in GameObject.all.ToArray())
				foreach (var m in g.components.OfType<MonoBehaviour>().ToArray()) {
					if (!m.enabled || !g.activeInHierarchy) continue;
					if (!m.started) { m.started = true; m.Call("Start"); }
					m.Call("Update");
				}
			Input.pressed.Clear();
		}

		public static void Clear() {
			GameObject.all.Clear();
			Input.pressed.Clear();
			Application.levelAsked = null;
			Application.quitAsked = false;
		}
	}

	public class Transform : Component {
		public Transform parent;
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		// Parents are not rotated, so the world rotation is the local one.
		public Quaternion rotation { get => localRotation; set => localRotation = value; }
		public Vector3 eulerAngles { set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 up => rotation * new Vector3(0f, 1f, 0f);

		public void Translate(Vector3 translation) => position = position + rotation * translation;

		public void SetParent(Transform p) {
			var world = position;
			parent = p;
			position = world;
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right => new Vector2(1f, 0f);
		public static Vector2 left => new Vector2(-1f, 0f);
		public static Vector2 up => new Vector2(0f, 1f);
		public static Vector2 down => new Vector2(0f, -1f);
		public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		static Quaternion Axis(float degrees, float ax, float ay, float az) {
			float s = MathF.Sin(degrees * MathF.PI / 360f);
			return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(degrees * MathF.PI / 360f));
		}
		// Z first, then X, then Y, as the engine does.
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 0f, 1f, 0f) * Axis(x, 1f, 0f, 0f) * Axis(z, 0f, 0f, 1f);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var u = new Vector3(q.x, q.y, q.z);
			var t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float unscaledDeltaTime = 1f / 60f;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class Input {
		public static readonly HashSet<string> pressed = new HashSet<string>();
		public static bool GetKeyDown(string name) => pressed.Contains(name);
		public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
	}

	public static class Application {
		public static string levelAsked;
		public static bool quitAsked;
		/// <summary>
		/// Only the name is recorded; no scene is loaded until the host calls Scenes.Load.
		/// </summary>
		public static void LoadLevel(string name) => levelAsked = name;
		public static void LoadLevelAsync(string name) => levelAsked = name;
		public static void Quit() => quitAsked = true;
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class LayerMask {
		// The project's layer names, set by the host; -1 for a name that has none.
		public static readonly string[] layers = new string[32];
		public static int NameToLayer(string name) => Array.IndexOf(layers, name);
	}

	public static class Physics2D {
		/// <summary>
		/// Only enabled BoxCollider2D objects are tested, with scale but not rotation. It returns a
		/// bool, whereas Unity returns a RaycastHit2D.
		/// </summary>
		public static bool Linecast(Vector2 start, Vector2 end, int layerMask) {
			foreach (var g in GameObject.all) {
				var box = g.GetComponent<BoxCollider2D>();
				if (box == null || !box.enabled || !g.activeInHierarchy || (layerMask & 1 << g.layer) == 0) continue;
				Vector3 c = g.transform.position, s = g.transform.localScale;
				float hx = box.size.x * s.x / 2f, hy = box.size.y * s.y / 2f, t0 = 0f, t1 = 1f;
				if (Clip(start.x, end.x - start.x, c.x - hx, c.x + hx, ref t0, ref t1)
					&& Clip(start.y, end.y - start.y, c.y - hy, c.y + hy, ref t0, ref t1)) return true;
			}
			return false;
		}

		// Narrows [t0, t1] to the part of the segment inside [lo, hi] on one axis.
		static bool Clip(float p, float d, float lo, float hi, ref float t0, ref float t1) {
			if (d == 0f) return p >= lo && p <= hi;
			float a = (lo - p) / d, b = (hi - p) / d;
			t0 = Math.Max(t0, Math.Min(a, b));
			t1 = Math.Min(t1, Math.Max(a, b));
			return t0 <= t1;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1f;
		/// <summary>
		/// The force is added straight to velocity, with no mass or timestep. Unity applies it
		/// through the physics step, and nothing here moves the body by velocity.
		/// </summary>
		public void AddForce(Vector2 force) { velocity.x += force.x; velocity.y += force.y; }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }
}
