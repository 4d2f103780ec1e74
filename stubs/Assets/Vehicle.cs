// Stand-in for the vehicle asset's scripts: the car controller, its follow camera and the AI
// driver, holding only the members the game's scripts set.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public static float steerAmount;
}

public class VehicleCamera : MonoBehaviour {
	public Transform target;
	public float distance, height, Angle, yRotation;
}

public class CarAIControl : MonoBehaviour {
	public bool driving = true;
}
