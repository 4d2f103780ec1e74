/*
 * Every frame, pauses all audio unless the saved MusicValue equals 1; a missing key reads 0 and
 * mutes.
 */
using UnityEngine;

public class AudioListnerController : MonoBehaviour
{
	int i;
	bool on = true;

	void Awake () {
		
	}


	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
		if (PlayerPrefs.GetInt ("MusicValue") == 1) {
			AudioListener.pause = false;
		} else {
			AudioListener.pause =  true;
		}
	
	}

}
