/*
 * Wears down the player's car while it touches any object tagged Enemy to Enemy5, shrinking the
 * health image's x scale each physics step, faster on levels up to 3. When that scale reaches
 * zero, Update runs once: it freezes the parent body, sets driving to false on cai[k] (k keeps its
 * default 0), plays the wreck animation and lights the fire objects. Finish then flags the level
 * as failed after 1.5 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HittingController : MonoBehaviour {
	
	public Image healthBarValue;
	
	public GameObject spark;
	
	public Animator anim;

	public GameObject[] fire;

	public CarAIControl[] cai;

	private int k;

	private GameObject levelFailedSound;

	private int levelNo;

	/// <summary>
	/// Set once health hits zero so the wreck handling runs only once, even though the scale stays
	/// at or below zero afterwards.
	/// </summary>
	private bool failed;
	
	// Use this for initialization
	void Start () {

		failed = false;

		// The Animator sits on the parent object and stays off until the car is wrecked.
		anim = transform.parent.GetComponent<Animator> ();

		anim.enabled = false;

		anim.SetBool ("OldCarAnim", false);
		
		levelNo = PlayerPrefs.GetInt ("levelNumber");
		
		levelFailedSound  = GameObject.FindWithTag ("LevelFailedSound");

	}
	
	// Update is called once per frame
	void Update () {

		if (!failed) {
			if(healthBarValue.transform.localScale.x <= 0){
				
				anim.enabled = true;
				
				Debug.Log("you killed");

				transform.parent.rigidbody.isKinematic = true;

				cai[k].driving = false;
				
				anim.SetBool("OldCarAnim",true);

				for(int i = 0 ; i < fire.Length;i++)
				{
					fire[i].SetActive(true);
				}
				
				StartCoroutine("Finish");
				
				failed = true;
				
			}
		}
	}

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "Enemy2" || col.gameObject.tag == "Enemy3" || col.gameObject.tag == "Enemy4" ||  col.gameObject.tag == "Enemy5" ) {
			
			// Per physics step, levels 1 to 3 (or a missing key, read as 0) lose 0.0005 and levels
			// 4 and up lose 0.00025; at 50 steps per second that is 0.025 or 0.0125 of scale per
			// second.
			if(PlayerPrefs.GetInt("levelNumber") <= 3)
			{
				healthBarValue.transform.localScale -= new Vector3(0.0005f, 0, 0);
			}
			
			else if(PlayerPrefs.GetInt("levelNumber") >= 4)
			{
				healthBarValue.transform.localScale -= new Vector3(0.00025f, 0, 0);
			}
			
		}
	}
	
	IEnumerator Finish()
	{		
		yield return new WaitForSeconds (1.5f);
		
		Debug.Log ("Level Failed");
		
		// Raises the shared failure flag, enables the level-failed sound's child AudioSource and
		// clears UINController.isAIcar.
		GamePlayValues.isLevelFailed = true;
		
		levelFailedSound.GetComponentInChildren<AudioSource>().enabled = true;
		
		UINController.isAIcar = false;
		
	}
}
