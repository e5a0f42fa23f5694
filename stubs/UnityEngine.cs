// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only what src/ calls, and the class
// Engine, through which example/Program.cs plays the engine's part. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static string[] Levels;
		static Action<string> Build;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static KeyCode? Key;
		public static bool Ended;
		internal static int loaded, next = -1;
		static double time;
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		class Routine { public IEnumerator it; public double until; }

		public static void Start(string[] levels, Action<string> build) {
			Levels = levels; Build = build; Ended = false; Key = null;
			Time.timeScale = AudioListener.volume = 1;
			Load(0);
		}

		public static void Frame() {
			// Every live behaviour gets Update even with enabled false, unlike Unity, which skips
			// disabled behaviours.
			foreach (var b in Live<MonoBehaviour>()) Call(b, "Update");
			if (Time.timeScale > 0) Step();
			time += 0.02 * Time.timeScale;
			foreach (var r in routines.ToList()) if (time >= r.until - 1e-6) Run(r);
			Key = null;
			if (next >= 0) Load(next);
		}

		public static bool Send(GameObject o, string method, params object[] args) {
			bool found = false;
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) found |= Call(b, method, args);
			return found;
		}

		static void Load(int level) {
			Console.WriteLine("Scene " + Levels[level]);
			loaded = level; next = -1;
			Objects.Clear(); routines.Clear(); touching.Clear();
			Build(Levels[level]);
			Wake();
		}

		internal static void Wake() {
			var list = Live<MonoBehaviour>().Where(b => !b.woken).ToList();
			foreach (var b in list) { b.woken = true; Call(b, "Awake"); }
			foreach (var b in list) Call(b, "Start");
		}

		internal static List<T> Live<T>() => Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		static bool Call(MonoBehaviour b, string method, params object[] args) {
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
			return m != null;
		}

		internal static void Run(IEnumerator it) {
			var r = new Routine { it = it };
			routines.Add(r);
			Run(r);
		}

		static void Run(Routine r) {
			if (r.it.MoveNext()) r.until = time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
			else routines.Remove(r);
		}

		/// <summary>
		/// Any two overlapping boxes send OnCollisionEnter once per new contact, with no Rigidbody
		/// needed, unlike Unity, where a pair needs one.
		/// </summary>
		static void Step() {
			foreach (var b in Live<MonoBehaviour>()) Call(b, "FixedUpdate");
			var colliders = Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders)
				foreach (var b in colliders)
					if (a != b && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
						Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
			touching = now;
		}
	}

	public class Object {
		/// <summary>
		/// The copy gets shallow-copied components but no children, and wakes only at a later Wake,
		/// unlike Unity, which copies the whole hierarchy and calls Awake at once.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var o = new GameObject(original.name) { tag = original.tag };
			o.transform.position = position;
			o.transform.rotation = rotation;
			foreach (var c in original.components) o.components.Add(c.CopyTo(o));
			return o;
		}
	}

	public class GameObject {
		public string name, tag = "Untagged";
		public readonly Transform transform = new Transform();
		public readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			Engine.Objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) {
			active = value;
			if (value) Engine.Wake();
		}

		public static GameObject Find(string name) => Engine.Objects.Find(o => o.activeInHierarchy && o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.Find(o => o.activeInHierarchy && o.tag == tag);
		public override string ToString() => name;
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject o) {
			var c = (Component)MemberwiseClone();
			c.gameObject = o;
			return c;
		}

		public override string ToString() => gameObject.name;
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool woken;
		public static void print(object message) => Console.WriteLine(message);
		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform p) {
			parent = p;
			p.children.Add(this);
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);

		public float this[int i] {
			get => i == 0 ? x : i == 1 ? y : z;
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion {
		float x, y, z;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { x = x, y = y, z = z };

		public static Vector3 operator *(Quaternion q, Vector3 v) => Turn(Turn(Turn(v, 0, 1, q.z), 1, 2, q.x), 2, 0, q.y);

		static Vector3 Turn(Vector3 v, int a, int b, float degrees) {
			double r = degrees * Math.PI / 180, va = v[a], vb = v[b];
			v[a] = (float)(va * Math.Cos(r) - vb * Math.Sin(r));
			v[b] = (float)(va * Math.Sin(r) + vb * Math.Cos(r));
			return v;
		}
	}

	/// <summary>
	/// Boxes here stay aligned to the axes whatever the rotation, unlike Unity's BoxCollider.
	/// </summary>
	public class Collider : Component {
		public Vector3 size;

		internal bool Overlaps(Collider c) {
			for (int i = 0; i < 3; i++)
				if (Math.Abs(transform.position[i] - c.transform.position[i]) >= (size[i] + c.size[i]) / 2) return false;
			return true;
		}

		internal float Enter(Vector3 origin, Vector3 direction) {
			float enter = 0, exit = float.PositiveInfinity;
			bool inside = true;
			for (int i = 0; i < 3; i++) {
				float lo = transform.position[i] - size[i] / 2, hi = lo + size[i];
				float t1 = (lo - origin[i]) / direction[i], t2 = (hi - origin[i]) / direction[i];
				inside &= origin[i] >= lo && origin[i] <= hi;
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return inside || enter > exit ? float.PositiveInfinity : enter;
		}
	}

	public class Collision { public Collider collider; }

	public struct RaycastHit {
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// Distances count in lengths of the given direction, which is not normalized, unlike
		/// Unity, where they are in world units.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			foreach (var c in Engine.Live<Collider>()) {
				float d = c.Enter(origin, direction);
				if (d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance)) hitInfo = new RaycastHit { distance = d, collider = c };
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour {}

	public class AudioSource : Behaviour {
		public void Play() => Console.WriteLine(gameObject.name + " plays");
	}

	public static class AudioListener { public static float volume = 1; }
	public static class Time { public static float timeScale = 1; }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) => Engine.Key == key;
	}

	public struct Color { public static Color green => default; }

	public static class Debug {
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {}
	}

	public static class Application {
		public static int loadedLevel => Engine.loaded;
		public static string loadedLevelName => Engine.Levels[Engine.loaded];
		public static void LoadLevel(int index) => Engine.next = index;
		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Engine.Levels, name));
		public static void OpenURL(string url) => Console.WriteLine("Open " + url);

		public static void Quit() {
			Console.WriteLine("Quit");
			Engine.Ended = true;
		}
	}

	public static class PlayerPrefs {
		const string Path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(Path)
			? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Prefs.GetValueOrDefault(key);

		/// <summary>
		/// Every set writes the whole file at once, unlike Unity, which saves on quit or on
		/// PlayerPrefs.Save.
		/// </summary>
		public static void SetInt(string key, int value) {
			Prefs[key] = value;
			File.WriteAllLines(Path, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.UI {
	/// <summary>
	/// interactable starts false here, unlike Unity, where it starts true.
	/// </summary>
	public class Button : Behaviour { public bool interactable; }
	public class Text : Behaviour {}
	public class Image : Behaviour {}
}
