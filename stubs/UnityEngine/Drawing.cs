// Stand-in for Unity (the host engine), not Unity itself: immediate-mode GUI, textures and the
// UI components (UnityEngine.UI). Nothing is drawn; the components keep the values scripts set.
namespace UnityEngine {

	public class Texture { }

	public class Texture2D : Texture {
		public Texture2D (int width, int height) { }
		public void SetPixels (Color[] colors) { }
		public void Apply () { }
	}

	public class Sprite { }

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
		public GUIStyle () { }
		public GUIStyle (GUIStyle other) { }
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle ();
	}

	public static class GUI {
		public static int depth;
		public static GUISkin skin = new GUISkin ();
		public static void BeginGroup (Rect position) { }
		public static void EndGroup () { }
		public static void Box (Rect position, Texture image) { }
		public static void Box (Rect position, Texture image, GUIStyle style) { }
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class GUIUtility {
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { }
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component { }

	public class Button : Component {
		public bool interactable = true;
	}
}
