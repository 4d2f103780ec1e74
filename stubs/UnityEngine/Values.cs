// Stand-in for Unity (the host engine), not Unity itself: the value types, enums and math
// that the game's scripts use.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct RaycastHit { }

	public struct Touch {
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>
	/// Only three keys, numbered from 0, while Unity's KeyCode gives Escape the value 27.
	/// </summary>
	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

	public static class Mathf {
		public const float Rad2Deg = (float) (180 / Math.PI);
		public static float Abs (float f) => Math.Abs (f);
		public static float Atan2 (float y, float x) => (float) Math.Atan2 (y, x);
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static float MoveTowards (float current, float target, float maxDelta) =>
			Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
	}
}
