/*
 * On scene load, unpauses audio, activates the car whose index is saved under "CarNo" and points
 * the vehicle camera at it.
 */
using UnityEngine;

public class SelectedCarController : MonoBehaviour {
	public GameObject[] Cars;
	public VehicleCamera vc;

	void Awake(){
		AudioListener.pause = false;
		// GetInt gives 0 for a missing key, so the first car is used then; values above 2 activate
		// no car.
		int CarNo = PlayerPrefs.GetInt ("CarNo");
		
		if (CarNo == 0) {
			Cars[0].SetActive(true);
			vc.target = Cars[0].transform ;
		}
		else if (CarNo == 1) {
			Cars[1].SetActive(true);
			vc.target = Cars[1].transform ;
		}
		else if (CarNo == 2) {
			Cars[2].SetActive(true);
			vc.target = Cars[2].transform ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
