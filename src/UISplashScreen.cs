using UnityEngine;
using System.Collections;

public class UISplashScreen : MonoBehaviour {
	
	void Awake()
	{
		AdsManager.loadNetworks();
	}
	
	// Use this for initialization
	void Start () {
	
		// The three-second wait runs in scaled time, so it only elapses while Time.timeScale is
		// above zero.
		StartCoroutine(NextScene(3.0f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator NextScene(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		Application.LoadLevel("UIMainMenu");	
	}
}
