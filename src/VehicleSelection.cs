/*
 * Car picker that shows one object from GOList at a time, wraps at both ends and saves the shown
 * index under "CarNo". Each frame it reads "CarNo" and "GameScore", shows the score and enables
 * the next button only when the score meets the shown car's threshold. Car 0 needs nothing, car 1
 * needs 300 and car 2 needs 1000.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {
	public GameObject[] GOList;
	private int _currentID;
	private int selected;
	private int playerCoins;
	private int scoreValue;

	public GameObject btnNext;
	public Text playerCoinText;
	public Text carCoinText;

	
	void Start () {

		// Resets the saved choice, so the first car is picked on entering the scene.
		PlayerPrefs.SetInt ("CarNo", 0);
		
		// Everything is hidden first, so ShowID(0) leaves exactly one car active.
		foreach(GameObject g in GOList) {
			g.active = false;
		}
		ShowID(0);
	}

	public void ButtonBack(){
		Application.LoadLevel("UIMainMenu");
	}

	public void ButtonNext(){
		Application.LoadLevel("UILevelSelection");
	}

	void Update(){
		Debug.Log ("GameScore. == " + PlayerPrefs.GetInt ("GameScore"));
		selected = PlayerPrefs.GetInt ("CarNo");
		scoreValue = PlayerPrefs.GetInt ("GameScore");
		playerCoinText.text = "Current $ : " + scoreValue.ToString () + " $";

		// For an index above 2, the button and text keep their last state.
		if (selected == 0) {
			btnNext.gameObject.SetActive (true);
			carCoinText.text = string.Empty;
		} else if (selected == 1) {
			// The score is only compared here; no coins are taken.
			if(PlayerPrefs.GetInt ("GameScore") < 300){
				btnNext.gameObject.SetActive (false);
				carCoinText.text = "Unlock this Car with 300$.";
			}else{
				btnNext.gameObject.SetActive (true);
				carCoinText.text = "CONGRATULATIONS you have a New Truck Now";
			}
		} else if (selected == 2) {
			if(PlayerPrefs.GetInt ("GameScore") < 1000){
				btnNext.gameObject.SetActive (false);
				carCoinText.text = "Unlock this Car with 1000$.";
			}
			else{
				btnNext.gameObject.SetActive (true);
				carCoinText.text = "CONGRATULATIONS you have a New Truck Now";
			}
		}

		if (Input.GetKeyDown( KeyCode.RightArrow ))	ShowNext();
		if (Input.GetKeyDown( KeyCode.LeftArrow ))	ShowPrevious();
	}

	public void ShowNext() {
		ShowID(_currentID + 1);
	}

	public void ShowPrevious() {
		ShowID(_currentID - 1);
	}

	private void ShowID(int ID) {
		// Wraps: with 3 cars, ID 3 becomes 0 and -1 becomes 2.
		if (ID == GOList.Length) {
			ID = 0;
		}
		else if(ID <= -1) {
			ID = GOList.Length-1;
		}
		// _currentID starts at 0, so the first call hides car 0 and then shows it again.
		GOList[_currentID].active = false ;
		_currentID = ID;
		GOList[_currentID].active = true ;
	
		// SelectedCarController reads this key in the driving scene to choose which car to
		// activate.
		PlayerPrefs.SetInt ("CarNo", _currentID);
		}
}
