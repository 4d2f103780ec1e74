using UnityEngine;

public class accelerometerController : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Only the device tilt on x is used; the z part is built but dropped.
		VehicleControl.steerAmount = new Vector2(Input.acceleration.x,  -Input.acceleration.z).x;
	}
}
