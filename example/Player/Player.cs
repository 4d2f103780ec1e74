// The host's part for the game, as Unity plays it on a phone: the scenes in build order, 30 frames
// a second, and input typed as commands, one a line (README.md lists them).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player {
	/// <summary>
	/// Invariant culture, so numbers parse and print with a dot on every machine: "0.5" reads as
	/// one half whatever the system locale.
	/// </summary>
	static readonly CultureInfo C = CultureInfo.InvariantCulture;

	public static void Main () {
		PlayerPrefs.UseFile ("playerprefs.txt");
		Scenes.Register ();
		Host.Load (0);
		string line;
		// The loop ends at end of input, on a line reading quit, or once Application.Quit has set
		// Host.quit.
		while (!Host.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				Do (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				// Only errors from a malformed command are reported here, and the loop goes on: a
				// missing word, an unknown enum name or a bad number. Any other exception leaves
				// Main.
				Console.WriteLine ("? " + line + ": " + e.Message);
			}
		}
	}

	public static void Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0]) {
		case "wait": Frames (w[1], null); break;
		// Runs one frame and delivers the message after that frame's Start calls and before
		// Update. Unlike wait and hold, it still runs after Host.quit is set.
		case "send": Host.Frame (() => Send (w.Skip (1).ToArray ())); break;
		// hold SECONDS NAME MESSAGE [ARG] repeats the message once in each frame of the wait, so
		// hold 1 gives 30 messages.
		case "hold": Frames (w[1], () => Send (w.Skip (2).ToArray ())); break;
		// The key counts for this one frame only, since Host.Frame clears Input.key at its end.
		case "key": Input.key = Enum.Parse<KeyCode> (w[1]); Host.Frame (); break;
		case "touch":
			// touch X Y PHASE [DX DY]: the delta is set only when both of its numbers are given,
			// and otherwise stays zero.
			Input.touches.Add (new Touch { position = new Vector2 (F (w[1]), F (w[2])), phase = Enum.Parse<TouchPhase> (w[3]),
				deltaPosition = w.Length > 5 ? new Vector2 (F (w[4]), F (w[5])) : new Vector2 () });
			Host.Frame ();
			break;
		case "tilt": Input.acceleration = new Vector3 (F (w[1]), F (w[2]), F (w[3])); break;
		case "show": Show (); break;
		default: Console.WriteLine ("? " + line + ": commands are wait, send, hold, key, touch, tilt, show, quit"); break;
		}
	}

	static float F (string s) => float.Parse (s, C);

	static void Frames (string seconds, Action each) {
		// Seconds become whole frames by rounding: 0.1 s gives 3 frames, 2.9 s gives 87, and
		// anything under 1/60 s gives none.
		for (int n = (int) Math.Round (F (seconds) / Host.FrameTime); n > 0 && !Host.quit; n--) {
			Host.Frame (each);
		}
	}

	/// <summary>NAME MESSAGE [ARG]: ARG is a number, or the name of an active object whose Collider is handed over.</summary>
	static void Send (string[] w) {
		GameObject target = GameObject.Find (w[0]);
		object arg = null;
		// A number wins over a name, so an object named like a number can't be passed. A found
		// object with no Collider leaves arg null and is reported below as missing.
		if (w.Length > 2) arg = float.TryParse (w[2], NumberStyles.Float, C, out float n) ? n : GameObject.Find (w[2])?.GetComponent<Collider> ();
		if (target == null || (w.Length > 2 && arg == null)) Console.WriteLine ("no active object " + (target == null ? w[0] : w[2]));
		else target.SendMessage (w[1], arg);
	}

	static string Text (object v) => v switch {
		float f => f.ToString ("0.####", C),
		string s => "\"" + s + "\"",
		Vector3 p => "(" + Text (p.x) + ", " + Text (p.y) + ", " + Text (p.z) + ")",
		_ => Convert.ToString (v, C),
	};

	/// <summary>
	/// A vector is left out when all three parts equal the usual value, so a scale of (1, 1, 1) or
	/// a zero position prints nothing.
	/// </summary>
	static string Vector (string label, Vector3 v, float usual) => v.x == usual && v.y == usual && v.z == usual ? "" : " " + label + "=" + Text (v);

	static string Fields (object owner, FieldInfo[] fields) =>
		string.Join (" ", fields.Where (f => f.Name != "enabled" && !f.IsLiteral && (f.FieldType.IsPrimitive || f.FieldType.IsEnum || f.FieldType == typeof (string)))
			.Select (f => (f.IsStatic ? f.DeclaringType.Name + "." : "") + f.Name + "=" + Text (f.GetValue (owner))));

	static void Show () {
		foreach (GameObject g in Host.objects.Where (g => g.activeInHierarchy)) {
			string line = g.name;
			for (Transform t = g.transform.parent; t != null; t = t.parent) line = t.name + "/" + line;
			Transform at = g.transform;
			line += Vector ("position", at.position, 0) + Vector ("scale", at.localScale, 1) + Vector ("rotation", at.eulerAngles, 0);
			if (at is RectTransform rect) line += Vector ("anchoredPosition", rect.anchoredPosition, 0);
			// Skip(1) passes over the Transform, which the GameObject constructor always adds
			// first.
			foreach (Component c in g.components.Skip (1)) {
				string fields = Fields (c, c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance));
				line += " " + c.GetType ().Name + (c.enabled ? "" : "(off)") + (fields == "" ? "" : "{" + fields + "}");
			}
			Console.WriteLine (line);
		}
		Console.WriteLine ("PlayerPrefs: " + string.Join (" ", PlayerPrefs.values.Select (p => p.Key + "=" + p.Value)));
		Console.WriteLine ("Time.timeScale=" + Text (Time.timeScale) + " AudioListener.pause=" + AudioListener.pause);
		var scripts = typeof (UIMainMenu).Assembly.GetTypes ().Concat (typeof (AdsManager).Assembly.GetTypes ().Where (t => t.Namespace == null));
		Console.WriteLine (string.Join (" ", scripts.Select (t => Fields (null, t.GetFields (BindingFlags.Public | BindingFlags.Static))).Where (s => s != "")));
	}
}
