/*
 * Turns six vehicle transforms together about the y axis using horizontal swipes of the first
 * touch. FirstTime makes a new swipe start from the first vehicle's current heading, and it resets
 * once no touches remain.
 */
using UnityEngine;

public class UICameraSwipe : MonoBehaviour {
	public Transform[] Vehicle;

	private float rotation;
	public bool StartTouching;

	private bool FirstTime = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			StartTouching = true;
		} else {
			StartTouching = false;
			FirstTime = true;
		}

		for(int i = 0; i < Input.touchCount; ++i) {
			if(FirstTime){
				Debug.Log("hello");
				rotation = Vehicle[0].eulerAngles.y ;
				Debug.Log(rotation);
			}
			FirstTime = false;
			// Turns by -deltaX × deltaTime × 10 degrees; a 20-pixel move at 60 fps gives about
			// -3.3. The loop runs once per touch, so with two fingers down, the first finger's
			// delta is applied twice.
			rotation += -Input.GetTouch(0).deltaPosition.x *Time.deltaTime * 100.0f / 10.0f;
			// Vehicle needs at least six entries, or this indexing throws.
			Vehicle[0].eulerAngles = new Vector3(0.0f, rotation, 0.0f);
			Vehicle[1].eulerAngles = new Vector3(0.0f, rotation, 0.0f);
			Vehicle[2].eulerAngles = new Vector3(0.0f, rotation, 0.0f);
			Vehicle[3].eulerAngles = new Vector3(0.0f, rotation, 0.0f);
			Vehicle[4].eulerAngles = new Vector3(0.0f, rotation, 0.0f);
			Vehicle[5].eulerAngles = new Vector3(0.0f, rotation, 0.0f);
		}
	}
}
