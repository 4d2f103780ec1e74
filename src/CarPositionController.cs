using UnityEngine;

public class CarPositionController : MonoBehaviour {
    
	private float y;

	// Use this for initialization
	void Start () {
		y = transform.position.y;
	}

	// Update is called once per frame
	void Update () {
		// Keeps x and z free but puts the height back to its starting value every frame.
		transform.position = new Vector3 (transform.position.x, y, transform.position.z);
	}
}
