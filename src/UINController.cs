/*
 * Runs the in-race HUD and its pause, completion and failure panels. Each frame Update polls the
 * shared GamePlayValues flags, and the first flag it finds set freezes time and opens the matching
 * panel, showing the score read from PlayerPrefs. The isMessageShown latch keeps that panel from
 * being reopened. The button handlers clear the latch and the flags and restore time. Completing a
 * level writes the next level number to PlayerPrefs, and OnNextClick reads it back to choose the
 * scene to load.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINController : MonoBehaviour {

	public GameObject Steering;
	public GameObject Accelrometer;
	public GameObject timeController;
	public GameObject timerText;
	/// <summary>
	/// Static, so it keeps its value across scene reloads: PanelCrossDown sets it true and
	/// OnRestartClick sets it false.
	/// </summary>
	public static bool isAIcar = false;
	/// <summary>
	/// Index of the next camera preset in OnCameraClick; it runs 1 to 5 and then wraps back to 1.
	/// </summary>
	int timesClick = 1;
	
	public GameObject Race; 
	public GameObject Brake; 
	public GameObject Reverse;
	public GameObject Right;
	public GameObject Left;
	public GameObject StatementPanel;
	
	public Sprite[] musicImages;
	public GameObject gamePaused;
	public GameObject levelCompleted;
	public GameObject levelFailed;
	public GameObject gamePlay;
	
	public Text scoreText;
	public Text pausedScoreText;
	public Text failedScoreText;
	public Text completedScoreText;
	
	int scoreValue;
	int unLockedLevels;
	int levelNo;
	
	
	
	
	/// <summary>
	/// Latch that is set when a panel opens, so Update does not reopen the panel or rerun the level
	/// unlock every frame.
	/// </summary>
	bool isMessageShown;
	
	
	// Use this for initialization
	void Start () {
		unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
		levelNo = PlayerPrefs.GetInt ("levelNumber");
		scoreValue = PlayerPrefs.GetInt ("GameScore");
		scoreText.text = scoreValue.ToString ();
		// Time.timeScale is global and survives scene loads, so a scene entered from a panel that
		// set it to 0 would stay frozen without this.
		Time.timeScale = 1;
		
		
		AdsManager.loadChartboostIntrestitial();
		
		
		AdsManager.showAdmobIntrestitial();
		AdsManager.loadAdmobIntrestitial();
		
		
	}
	
	public VehicleCamera vc;
	public GameObject soundImg;

	void Update ()
	{
		
		// A missing key reads as 0, so the sound image is shown by default; values other than 0
		// and 1 leave it as it was.
		if (PlayerPrefs.GetInt("MusicValue") == 1)
		{
			soundImg.gameObject.SetActive (false);
		}
		else if (PlayerPrefs.GetInt ("MusicValue") == 0)
		{
			soundImg.gameObject.SetActive(true);
		}
		
		
		// The order of checks sets priority: pause, then completed, then failed. Only the first
		// match acts until the latch is cleared.
		if(GamePlayValues.isGamePaused && !isMessageShown)
		{
			isMessageShown=true;
			Time.timeScale =0;
			scoreValue = PlayerPrefs.GetInt ("GameScore");
			pausedScoreText.text = scoreValue.ToString ();
			gamePlay.SetActive(false);
			gamePaused.SetActive(true);
		
		}
		else if(GamePlayValues.islevelCompleted && !isMessageShown)
		{
			AdsManager.showChartboostIntrestitial();
			
			isMessageShown =true;
			Time.timeScale = 0;
			
			scoreValue = PlayerPrefs.GetInt ("GameScore");

			// levelNo was read once in Start. For example, finishing level 2 with unlockedLevels
			// at 2 stores 3 in both keys; with unlockedLevels at 5, only levelNumber becomes 3.
			PlayerPrefs.SetInt ("levelNumber", (levelNo+1));
			if((levelNo+1) > unLockedLevels)
			{
				PlayerPrefs.SetInt ("unlockedLevels", (levelNo+1));
			}

			completedScoreText.text = scoreValue.ToString ();
			levelCompleted.SetActive(true);
			Debug.Log ("     ======" + PlayerPrefs.GetInt ("GameScore"));
		}
		else if (GamePlayValues.isLevelFailed && !isMessageShown)
		{
			AdsManager.showChartboostIntrestitial();
			
			isMessageShown = true;
			Time.timeScale = 0;
			

			
			scoreValue = PlayerPrefs.GetInt ("GameScore");
			failedScoreText.text = scoreValue.ToString ();
			levelFailed.SetActive(true);
		}
	}
	
	public void OnMenuClick(){

		AdsManager.loadHeyzapIntrestitial();
		
		isMessageShown = false;
		GamePlayValues.isGamePaused = false;
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		
		Application.LoadLevel ("UIMainMenu");
	}
	
	public void OnRestartClick(){
		isAIcar = false;
		isMessageShown = false;
		Time.timeScale =1;
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		gamePlay.SetActive(true);
		
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		GamePlayValues.isGamePaused = false;
		// The static flags are reset first because reloading the scene does not reset statics.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void OnResumeClick(){
		
		isMessageShown = false;
		Time.timeScale = 1;
		
		GamePlayValues.isGamePaused = false;
		gamePaused.SetActive(false);
		gamePlay.SetActive(true);
	}
	
	public void OnButtonControlClick()
	{
		GamePlayValues.isButtonsControl = true;
		GamePlayValues.isSteeringControl = false;
		GamePlayValues.isAccelerometerControl = false;
		
		Right.gameObject.SetActive(true);
		Left.gameObject.SetActive(true);
		Accelrometer.gameObject.SetActive(false);
		Steering.gameObject.SetActive (false);
		
		// GameObject.Find only sees active objects, so these named buttons must be active. The
		// chosen mode's button is disabled and the other two are enabled.
		GameObject.Find("Buttons").GetComponent<Button>().interactable= false;
		GameObject.Find("Steering").GetComponent<Button>().interactable= true;
		GameObject.Find("Accelerometer").GetComponent<Button>().interactable= true;
	}
	
	
	public void OnSteeringControlClick()
	{
		GamePlayValues.isButtonsControl = false;
		GamePlayValues.isSteeringControl = true;
		GamePlayValues.isAccelerometerControl = false;
		
		Right.gameObject.SetActive(false);
		Left.gameObject.SetActive(false);
		Accelrometer.gameObject.SetActive(false);
		Steering.gameObject.SetActive (true);
		
		
		GameObject.Find("Buttons").GetComponent<Button>().interactable= true;
		GameObject.Find("Steering").GetComponent<Button>().interactable= false;
		GameObject.Find("Accelerometer").GetComponent<Button>().interactable= true;
	}
	
	
	public void OnAccelerometerControlClick()
	{
		
		GamePlayValues.isButtonsControl = false;
		GamePlayValues.isSteeringControl = false;
		GamePlayValues.isAccelerometerControl = true;
		
		Right.gameObject.SetActive(false);
		Left.gameObject.SetActive(false);
		Accelrometer.gameObject.SetActive(true);
		Steering.gameObject.SetActive (false);
		
		GameObject.Find("Buttons").GetComponent<Button>().interactable= true;
		GameObject.Find("Steering").GetComponent<Button>().interactable= true;
		GameObject.Find("Accelerometer").GetComponent<Button>().interactable= false;
	}
	
	
	public void OnMusicOnClick()
	{
	}
	
	
	public void OnMoreGamesClick()
	{
		Application.OpenURL ("market://search?q=pub:Example Publisher");
	}
	
	
	public void OnNextClick()
	{
		isMessageShown = false;
		
		GamePlayValues.isGamePaused = false;
		GamePlayValues.islevelCompleted = false;
		GamePlayValues.isLevelFailed = false;
		
		Time.timeScale =1;
		Debug.Log ("next = timescale 1");
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		gamePlay.SetActive(true);
		
		levelNo = PlayerPrefs.GetInt ("levelNumber");
		Debug.Log (levelNo + " ===== ");
		
		// Finishing level 5 stores 6, which is remapped here to 3, so "Level3" loads.
		if (levelNo == 6)
		{
			PlayerPrefs.SetInt("levelNumber", 3);
			 levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		

		Application.LoadLevel("Level"+levelNo);
		
	}
	
	
	public void OnPauseClick()
	{
		AdsManager.showAdmobIntrestitial();
		// This only raises the flag; Update freezes time and opens the pause panel on the next
		// frame.
		GamePlayValues.isGamePaused = true;
	}
	

	
	
	public void OnCameraClick ()
	{
		// Click sequence: 1 changes only the angle, 2 views from behind (yRotation 180), 3 and 4
		// view from the sides (90 and -90), and 5 resets to yRotation 0 and wraps.
		if (timesClick == 1)
		{
		 vc.Angle = 52.01f;
		 timesClick++;
		} 
		else if (timesClick == 2)
		{
			vc.distance = 7.2f;
			vc.height= 1.65f;
			vc.Angle = 16.43f;
			vc.yRotation = 180;
			timesClick++;
		}
		else if (timesClick == 3)
		{
			vc.distance = 5.58f;
			vc.height= 0.54f;
			vc.Angle = 12.78f;
			vc.yRotation = 90;
			timesClick++;
		}
		else if (timesClick == 4)
		{
			vc.distance = 5.58f;
			vc.height= 0.54f;
			vc.Angle = 12.78f;
			vc.yRotation = -90;
			timesClick++;
		}
		else if (timesClick == 5)
		{
			vc.distance = 6.45f;
			vc.height= 1.54f;
			vc.Angle = 8.21f;
			vc.yRotation =0;
			timesClick = 1;
		}
	}
	
	
	public void OnSoundClick()
	{
		Debug.Log ("Sound btn dwn");

		// Toggles between 0 and 1, and Update shows the new state on the next frame. A missing key
		// reads as 0, so the first click stores 1.
		if (PlayerPrefs.GetInt("MusicValue") == 1)
		{
			Debug.Log("ON");
			PlayerPrefs.SetInt ("MusicValue", 0);
		}
		else if (PlayerPrefs.GetInt ("MusicValue") == 0)
		{
			Debug.Log("OFF");

				Debug.Log ("Music value == 0, then 1");
				PlayerPrefs.SetInt ("MusicValue", 1);

		}

	}
	/// <summary>
	/// Dismisses the intro statement panel and reveals the timer and driving controls, enabling
	/// isAIcar.
	/// </summary>
	public void PanelCrossDown () {
		isAIcar = true;
		StatementPanel.gameObject.SetActive (false);
		timerText.gameObject.SetActive (true);
		timeController.gameObject.SetActive (true);
		Race.gameObject.SetActive(true);
		Reverse.gameObject.SetActive(true);
		Brake.gameObject.SetActive(true);
		Right.gameObject.SetActive(true);
		Left.gameObject.SetActive(true);
	}
}
