/*
 * Main menu buttons load vehicle selection, open a store search, toggle "MusicValue" in
 * PlayerPrefs and show or hide an exit confirmation. The sound image is shown only while
 * "MusicValue" is 0, and Update checks this every frame.
 */
using UnityEngine;

public class UIMainMenu : MonoBehaviour 
{
	public GameObject exitPanel;
	public GameObject gamePanel;
	public GameObject soundImg;

	
	
	void Start()
	{
		Time.timeScale=1;
	}
	
	void Update()
	{
		// GetKey is true on every frame the key is held, so the exit panel keeps being shown while
		// Escape (the Android back button) is down.
		if(Input.GetKey(KeyCode.Escape))
		{
			gamePanel.SetActive(false);
			exitPanel.SetActive(true);

		}

		// A missing key reads as 0, so the image is shown until the setting is first toggled.
		if(PlayerPrefs.GetInt("MusicValue") == 1)
		{
			soundImg.gameObject.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("MusicValue") == 0)
		{
			soundImg.gameObject.SetActive(true);
		}
		
	}

	public void OnPlayClick()
	{
		Application.LoadLevel("UIVehicleSelection");
	}
	
	public void OnMoreGamesClick()
	{	
		Application.OpenURL("market://search?q=pub:Placeholder Publisher");
	}

	public void OnRemoveAdsClick()
	{
		// Only reloads this same menu scene.
		Application.LoadLevel("UIMainMenu");
	}
	
	public void OnSoundClick()
	{
		// Any value other than 0 or 1 leaves both the setting and the image unchanged.
		if(PlayerPrefs.GetInt("MusicValue") == 1)
		{
			PlayerPrefs.SetInt("MusicValue",0);
			soundImg.gameObject.SetActive(true);

		}
		else if (PlayerPrefs.GetInt("MusicValue") == 0)
		{
			PlayerPrefs.SetInt("MusicValue",1);
			soundImg.gameObject.SetActive(false);
		}
	}
	
	public void OnExitClick()
	{
		gamePanel.SetActive(false);
		exitPanel.SetActive(true);
	}
	
	public void OnNoClick()
	{
		exitPanel.SetActive(false);
		gamePanel.SetActive(true);
	}
	
	public void OnYesClick()
	{
		Application.Quit();
	}
}
