/*
 * Counts a level's time down once per second through InvokeRepeating and shows it as minutes and
 * seconds. When both reach zero, it flags the level as failed, enables the failure sound and hides
 * the timer, guarded by isLvlfld so this happens once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour {

	public GameObject LvlFailSound;
	public Text timerText;
	public float secondsRemaining;
	public float minuites;
	public bool isLvlfld;
	public bool isInokeRepeating = true;

	// Use this for initialization
	void Start () {
		InvokeRepeating("secondsTimeRemaining",1.0f,1.0f);
		LvlFailSound = GameObject.FindWithTag ("LevelFailedSound");
	}
	
	// Update is called once per frame
	void Update () {

		isInokeRepeating = false;

		// Borrows a minute when seconds run out; for example, 2 : 0 becomes 1 : 59.
		if (secondsRemaining == 0.0f && minuites!=0.0f) {
			minuites--;	
			secondsRemaining = 59.0f;
		}
		if (minuites == 0.0f && secondsRemaining == 0.0f && !isLvlfld) {
			Debug.Log ("time end");
			GamePlayValues.isLevelFailed = true;
			UINController.isAIcar = false;
			LvlFailSound.GetComponentInChildren <AudioSource>().enabled = true;
			timerText.gameObject.SetActive (false);
			isLvlfld = true;
		}
		// Values are not zero-padded, so five seconds shows as "1 : 5".
		timerText.text = minuites + " : " + secondsRemaining;

	}

	void secondsTimeRemaining(){
		secondsRemaining--;
	}
}
