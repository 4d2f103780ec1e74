// Stand-in for Unity (the host engine), not Unity itself: GameObject, the components and the
// script lifecycle, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public sealed class GameObject {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool self = true;

		public GameObject (string name, params Type[] types) {
			this.name = name;
			transform = Array.IndexOf (types, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			foreach (Type t in types.Where (t => t != typeof (RectTransform))) AddComponent (t);
			Host.objects.Add (this);
		}

		public Component AddComponent (Type type) {
			Component c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component => (T) AddComponent (typeof (T));
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive (value); }
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();

		public void SetActive (bool value) {
			if (value == self) return;
			bool was = activeInHierarchy;
			self = value;
			if (!Host.building && was != activeInHierarchy) Activate (this, value);
		}

		static void Activate (GameObject g, bool on) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) {
				if (on) b.Enable (); else b.Disable ();
			}
			foreach (Transform child in g.transform.children.ToList ()) {
				if (child.gameObject.self) Activate (child.gameObject, on);
			}
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () where T : Component {
			if (!activeInHierarchy) return null;
			return GetComponent<T> () ?? transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) received |= b.Call (methodName, value);
			if (!received) Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches whole names only, while Unity's GameObject.Find also takes a slash-separated
		/// path such as Parent/Child.
		/// </summary>
		public static GameObject Find (string name) => Host.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// Any tag string is accepted and no match gives null, while Unity throws for a tag not
		/// defined in the project.
		/// </summary>
		public static GameObject FindWithTag (string tag) => Host.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public Rigidbody rigidbody => gameObject.rigidbody;
		/// <summary>Unity keeps this on Behaviour, Collider and Renderer; one flag serves them all here.</summary>
		public bool enabled = true;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component {
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal bool awoken, started, live;

		internal void Enable () {
			if (!gameObject.activeInHierarchy) return;
			if (!awoken) {
				awoken = true;
				Call ("Awake");
			}
			if (enabled && !live && gameObject.activeInHierarchy) {
				live = true;
				Call ("OnEnable");
			}
		}

		internal void Disable () {
			if (!live) return;
			live = false;
			foreach (Host.Routine r in Host.routines.Where (r => r.owner == this && r.invoke == null)) r.dead = true;
			Call ("OnDisable");
		}

		static MethodInfo Method (Type type, string name) {
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) methods[(type, name)] = m = type.GetMethod (name, Any);
			return m;
		}

		/// <summary>Calls a message by name, whatever its access; false when the script has no such method.</summary>
		internal bool Call (string method, object value = null) {
			MethodInfo m = Method (GetType (), method);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters ();
			if (ps.Length > 0 && value is IConvertible && !ps[0].ParameterType.IsInstanceOfType (value)) value = Convert.ChangeType (value, ps[0].ParameterType);
			try {
				m.Invoke (this, ps.Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
			return true;
		}

		/// <summary>
		/// Returns nothing, where Unity's StartCoroutine returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Host.Routine r = new Host.Routine { owner = this, steps = routine };
			Host.routines.Add (r);
			Host.Step (r);
		}

		public void StartCoroutine (string methodName) => StartCoroutine ((IEnumerator) Method (GetType (), methodName).Invoke (this, null));

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Host.routines.Add (new Host.Routine { owner = this, invoke = methodName, until = Host.time + time, rate = repeatRate });
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field: moving or reparenting a parent leaves a child's position as it was. In
		/// Unity, position is world space worked out through the parents.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Vector3 angles;
		Transform up;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 eulerAngles {
			get => new Vector3 (Wrap (angles.x), Wrap (angles.y), Wrap (angles.z));
			set => angles = value;
		}

		static float Wrap (float a) => (a % 360 + 360) % 360;
		/// <summary>
		/// Adds to stored Euler angles, while Unity turns by a quaternion about the local axes,
		/// which gives a different result once more than one axis turns.
		/// </summary>
		public void Rotate (float x, float y, float z) => angles = new Vector3 (angles.x + x, angles.y + y, angles.z + z);

		public Transform parent {
			get => up;
			set {
				up?.children.Remove (this);
				up = value;
				value?.children.Add (this);
			}
		}

		public Transform GetChild (int index) => children[index];
		public Transform FindChild (string name) => children.Find (c => c.name == name);
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component { }

	public class AudioSource : Component { }

	/// <summary>Plays nothing, so the parameters that scripts set are not kept.</summary>
	public class Animator : Component {
		public void SetBool (string name, bool value) { }
	}

	public class Camera : Component {
		public static Camera main => GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> ();
		/// <summary>No projection here: world and screen points are the same.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position) => position;
	}

	public enum RigidbodyConstraints { None = 0 }

	public static class AudioListener {
		public static bool pause;
	}
}
