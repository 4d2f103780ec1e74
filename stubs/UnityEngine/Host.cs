// Stand-in for Unity (the host engine), not Unity itself: scene loading, the frame loop,
// coroutines, time, input, saved preferences and the log, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	/// <summary>The host's side: the scenes in build order, each built in code, and one frame step.</summary>
	public static class Host {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string invoke;
			public double until;
			public float rate;
			public int frame;
			public bool dead;
		}

		public const float FrameTime = 1 / 30f;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static bool building;
		internal static double time;
		internal static int pending = -1;
		static int frame;
		public static bool quit;

		public static void AddScene (string name, Action build) {
			if (IndexOf (name) < 0) scenes.Add ((name, build));
		}

		internal static int IndexOf (string name) => scenes.FindIndex (s => s.name == name);

		public static void Load (int index) {
			foreach (GameObject g in objects.Where (g => g.activeInHierarchy).ToList ()) {
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ()) b.Disable ();
			}
			objects = new List<GameObject> ();
			routines.Clear ();
			pending = -1;
			Application.loadedLevel = index;
			Console.WriteLine ("scene " + scenes[index].name);
			building = true;
			scenes[index].build ();
			building = false;
			foreach (GameObject g in objects.ToList ()) {
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) b.Enable ();
			}
		}

		/// <summary>Runs a coroutine on to its next yield; null or a number waits a frame.</summary>
		internal static void Step (Routine r) {
			try {
				if (!r.dead && r.steps.MoveNext ()) {
					r.frame = frame;
					r.until = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
					return;
				}
			} catch (Exception e) {
				Debug.LogException (e);
			}
			r.dead = true;
		}

		/// <summary>One frame; deliver (a click, a contact) comes after the Start calls, before Update.</summary>
		public static void Frame (Action deliver = null) {
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			List<MonoBehaviour> live = objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live.Where (b => b.live && !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			deliver?.Invoke ();
			Send (live, "Update");
			foreach (Routine r in routines.Where (r => !r.dead && frame > r.frame && time >= r.until).ToList ()) {
				if (r.invoke == null) {
					Step (r);
				} else {
					r.owner.Call (r.invoke);
					r.until += r.rate;
				}
			}
			routines.RemoveAll (r => r.dead);
			Send (live, "LateUpdate");
			Send (live, "OnGUI");
			Input.touches.Clear ();
			Input.key = null;
			if (pending >= 0) Load (pending);
		}

		static void Send (List<MonoBehaviour> scripts, string message) {
			// Only the live flag is checked here. A script whose enabled is set to false after it
			// went live keeps getting Update and the other messages, unlike Unity, which stops
			// calling a disabled script.
			foreach (MonoBehaviour b in scripts.Where (b => b.live)) b.Call (message);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Always Android here, while Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;

		public static void LoadLevel (int index) => Host.pending = index;

		public static void LoadLevel (string name) {
			int index = Host.IndexOf (name);
			if (index < 0) Debug.LogError ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else Host.pending = index;
		}

		public static void OpenURL (string url) => Console.WriteLine ("open " + url);

		public static void Quit () {
			Console.WriteLine ("quit");
			Host.quit = true;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen {
		/// <summary>
		/// A fixed 800 by 480 screen, where Unity gives the device's current size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}

	/// <summary>What the host sets for one frame: touches, a key; the acceleration stays as set. Mouse and axes idle.</summary>
	public static class Input {
		internal static readonly List<Touch> touches = new List<Touch> ();
		internal static KeyCode? key;
		public static Vector3 acceleration { get; internal set; }
		public static int touchCount => touches.Count;
		public static Vector3 mousePosition => new Vector3 ();
		public static Touch GetTouch (int index) => touches[index];
		public static float GetAxis (string axisName) => 0;
		/// <summary>
		/// GetKey is true only in the frame a key command runs, just like GetKeyDown, while Unity's
		/// GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey (KeyCode k) => key == k;
		public static bool GetKeyDown (KeyCode k) => key == k;
		public static bool GetMouseButton (int button) => false;
		public static bool GetMouseButtonDown (int button) => false;
		public static bool GetMouseButtonUp (int button) => false;
	}

	/// <summary>Integers by key, 0 when missing; kept in a file when the host names one.</summary>
	public static class PlayerPrefs {
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();
		static string file;

		internal static void UseFile (string path) {
			file = path;
			if (File.Exists (path)) {
				foreach (string[] pair in File.ReadAllLines (path).Select (l => l.Split ('='))) values[pair[0]] = int.Parse (pair[1]);
			}
		}

		public static int GetInt (string key) => values.TryGetValue (key, out int value) ? value : 0;

		public static void SetInt (string key, int value) {
			values[key] = value;
			if (file != null) File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () => values.Clear ();
	}

	/// <summary>The player's log: standard error.</summary>
	public static class Debug {
		public static void Log (object message) => Console.Error.WriteLine (message);
		public static void LogError (object message) => Console.Error.WriteLine ("Error: " + message);
		public static void LogException (Exception e) => Console.Error.WriteLine (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace);
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}
}
