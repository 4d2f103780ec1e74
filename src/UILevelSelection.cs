/*
 * Runs the level-selection screen. Start resets the time scale, starts a Unity video ad coroutine,
 * ensures at least one level is stored as unlocked, hides the lock on unlocked level buttons and
 * loads an AdMob interstitial if none is loaded. Clicking a level highlights it and, if it is
 * unlocked, stores its number; the next button then clears the game-state flags, shows the loading
 * screen and loads that level's scene.
 */
using UnityEngine;

public class UILevelSelection : MonoBehaviour {

	public GameObject levelsSelection;
	public int totalLevels;
	public bool isLevelClicked;
	public GameObject loadingScreen;
	private int unLockedLevels;
	private int levelNo; 
	
	private int oldLevel = -1;

	
	// Use this for initialization
	void Start () 
	{
		Time.timeScale=1;
		
		StartCoroutine (AdNetwork_Unity.ShowUnityVideo());
		
		unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");

		// GetInt gives 0 for a missing key, so on first run 1 is stored.
		if(unLockedLevels == 0)
			PlayerPrefs.SetInt("unlockedLevels", 1);
		
		unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
		// Child i is level i+1, as OnLevelClick shows, and child 0's Lock is left as it is; with 3
		// unlocked, children 1 and 2 lose their Lock.
		for(int i=1; i<unLockedLevels; i++)
		{
			levelsSelection.transform.GetChild(i).FindChild("Lock").gameObject.SetActive(false);
		}
		if(!AdsManager.isAdmobInterstitialLoaded()) {
			AdsManager.loadAdmobIntrestitial();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void OnLevelClick(int levelNo)
	{
		levelsSelection.transform.GetChild(levelNo-1).FindChild("Selected").gameObject.SetActive(true);
		// Level numbers start at 1. Switching turns off the previous level's highlight, so one
		// stays shown; clicking the same level again changes nothing else.
		if(oldLevel == -1 || oldLevel != levelNo)
		{
			if(oldLevel > -1)
				levelsSelection.transform.GetChild(oldLevel-1).FindChild("Selected").gameObject.SetActive(false);
			oldLevel = levelNo;
		}
		
		// A locked level is still highlighted but leaves isLevelClicked false, so Next does
		// nothing.
		if(levelNo <= unLockedLevels)
		{
			isLevelClicked = true;
			PlayerPrefs.SetInt("levelNumber",levelNo);
		}
	}
	
	public void OnNextClick()
	{
		loadingScreen.gameObject.SetActive(false);
		if(isLevelClicked)
		{
			GamePlayValues.isGamePaused = false;
			GamePlayValues.islevelCompleted = false;
			GamePlayValues.isLevelFailed = false;
			isLevelClicked = false;
			loadingScreen.SetActive(true);
			
			levelNo = PlayerPrefs.GetInt("levelNumber");
			// Scenes must be named Level1, Level2 and so on.
			Application.LoadLevel("Level"+levelNo);
			Debug.Log ("levelNo = "+levelNo);
		}
	}
	
	public void OnBackClick()
	{
		Application.LoadLevel("UIVehicleSelection");
	}

	public void OnImageClicked(int iconNo)
	{	
		// Icons 1 to 5 each open a store page; any other number does nothing.
		if (iconNo == 1) {
			Application.OpenURL("market://details?id=com.example.game1");	
		}
		else if (iconNo == 2) {
			Application.OpenURL("market://details?id=com.example.game2");
		}
		else if (iconNo == 3) {
			Application.OpenURL("market://details?id=com.example.game3");
		}
		else if (iconNo == 4) {
			Application.OpenURL("market://details?id=com.example.game4");
		}
		else if (iconNo == 5) {
			Application.OpenURL("market://details?id=com.example.game5");
		}
	}

}
