/*
 * Draws an immediate-mode health bar at the target's screen position: an empty texture box, with a
 * half-transparent red box over it clipped to barDisplay of its width. LateUpdate makes the
 * parent's Rigidbody kinematic once barDisplay is zero or below.
 */
using UnityEngine;

public class HealthBarEnemy : MonoBehaviour {

	/// <summary>
	/// Fraction of the width that is filled: 0.5 with the default 60-pixel width shows 30 pixels of
	/// fill, and values above 1 show the whole bar.
	/// </summary>
	public float barDisplay; //current progress
	
	public Vector2 pos = new Vector2(20,40);

	public Vector2 size = new Vector2(60,10);

	public Texture2D progressBarEmpty;
	
	public Texture2D progressBarFull;
	
	private GUIStyle currentStyle;

	public Transform target;

	void Start()
	{
		

		
	}
	
	
	void OnGUI()
	{
		
		InitStyles ();
		
		Vector3 screenPoint = Camera.main.WorldToScreenPoint (target.transform.position);
		
		transform.position = screenPoint;
		
		// Screen points count y up from the bottom while GUI y runs down from the top, so y is
		// flipped against Screen.height.
		GUI.BeginGroup (new Rect(screenPoint.x , Screen.height - screenPoint.y - 2, size.x, size.y));
		
		GUI.Box (new Rect (0,0, size.x, size.y), progressBarEmpty);
		
		// The inner group clips drawing to size.x * barDisplay, so the full-width box inside it
		// shows only that fraction.
		GUI.BeginGroup (new Rect (0,0, size.x * barDisplay, size.y));
		
		GUI.Box (new Rect (0,0, size.x, size.y), progressBarFull, currentStyle);
		
		GUI.EndGroup ();
		
		GUI.EndGroup ();
		
	}


	void LateUpdate() {
		if (barDisplay <= 0) {

			transform.parent.rigidbody.isKinematic  = true;

			Debug.Log("Kinematics true");
		
		}
	}
	
	private void InitStyles()
	{
		// Built lazily inside OnGUI because GUI.skin is only usable there, and cached so the 2x2
		// texture is made once.
		if (currentStyle == null) {
			currentStyle = new GUIStyle (GUI.skin.box);
			
			currentStyle.normal.background = MakeTex(2,2,new Color(1f,0f,0f,0.5f));
		}
	}
	
	/// <summary>
	/// Fills a width*height pixel array with one colour; Apply uploads it to the texture.
	/// </summary>
	private Texture2D MakeTex(int width,int height , Color col)
	{
		Color[] pix = new Color[width * height];
		
		for (int i = 0; i < pix.Length; i++) {
			pix[i] = col;
		}
		
		Texture2D result = new Texture2D(width,height);
		result.SetPixels(pix);
		result.Apply();
		
		return result;
	}
	
}
