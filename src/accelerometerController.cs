using UnityEngine;

public class accelerometerController : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Only the device tilt on x is used.
		VehicleControl.steerAmount = Input.acceleration.x;
	}
}
