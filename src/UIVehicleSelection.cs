/*
 * Vehicle picker: Right and Left step CurrentlyActive through Bikes, hiding the old bike and
 * showing the new one, and stop at either end. Next saves the choice and loads level selection
 * unless the lock button is visible. Update keeps the score label in step with "GameScore".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIVehicleSelection : MonoBehaviour {

	public GameObject[] Bikes;
	public GameObject LockButton;
	public Text Scoretext;
	private int scoreValue;
	/// <summary>
	/// RequiredCoinsScript reads this index to choose a price.
	/// </summary>
	public int CurrentlyActive;
	public LockedBikeScript lbs;
	int i;

	// Use this for initialization
	void Start () {
		AudioListener.pause = false;
	}


	
	// Update is called once per frame
	void Update () {
		Debug.Log ("GameScore == " + PlayerPrefs.GetInt ("GameScore"));
		scoreValue = PlayerPrefs.GetInt ("GameScore");
		Scoretext.text = scoreValue.ToString ();

	}

	public void Right(){
		// Stops at the last bike.
		if(CurrentlyActive < Bikes.Length - 1){
			Bikes [CurrentlyActive].SetActive (false);
			CurrentlyActive ++;
			Bikes [CurrentlyActive].SetActive (true);
		}
	}

	public void Left(){
		// Stops at the first bike.
		if(CurrentlyActive > 0){
			Bikes [CurrentlyActive].SetActive (false);
			CurrentlyActive --;
			Bikes [CurrentlyActive].SetActive (true);
		}
	}

	public void Next(){
		if (!LockButton.activeSelf) {
			// Stored counting from 1, so the first bike saves 1, unlike the 0-based "CarNo".
			PlayerPrefs.SetInt ("Vehicle", CurrentlyActive + 1);
			Application.LoadLevel ("UILevelSelection");
		}
	}

	public void Back(){
		Application.LoadLevel ("UIMainMenu");
	}

	/// <summary>
	/// When started as a coroutine, loads level selection after 6 seconds.
	/// </summary>
	IEnumerator Wait(){
		yield return new WaitForSeconds (6.0f);
		Application.LoadLevel ("UILevelSelection");
	}
}
