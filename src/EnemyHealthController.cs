/*
 * Tracks one enemy car's health as the x scale of a health bar object, which shrinks on trigger
 * contact with parts named Front, Back, Left or Right. Once the scale reaches zero, Update picks a
 * destruction animation and minimap marker by the object's tag, freezes physics, lights fire
 * objects and starts Finish once. Finish counts destroyed cars in a static counter shared by every
 * instance. When that count equals the saved level number, it adds a level bonus to the saved
 * score and flags the level as completed.
 */
using UnityEngine;
using System.Collections;

public class EnemyHealthController : MonoBehaviour {
	
	public GameObject healthBar;

	private Animator anim;

	Rigidbody rb;

	Collider carCollider;

	public GameObject[] fire;

	public GameObject mapEnemy1,mapEnemy2,mapEnemy3,mapEnemy4,mapEnemy5;

	/// <summary>
	/// Shared by all instances: each instance's Start resets it to 0 and each Finish adds one, so
	/// the level check compares against the total.
	/// </summary>
	public static int carDestroyed;

	private int levelNo;

	public GameObject levelCompletedSound;
	
	private Vector3 Health;

	/// <summary>
	/// Cached copy of the saved GameScore, loaded in Start and reloaded at the end of Finish.
	/// </summary>
	public int score;

	/// <summary>
	/// One flag per enemy tag, so each destruction branch runs once even though health stays at or
	/// below zero on every later frame.
	/// </summary>
	private bool destroy1,destroy2,destroy3,destroy4,destroy5;

	void Awake()
	{
		anim = GetComponent<Animator> ();



		// Clears every destruction parameter and keeps the Animator off, so no destruction clip
		// plays before health runs out.
		anim.SetBool ("destroyJeep", false);

		anim.SetBool ("destroyEnemyTruck", false);

		anim.SetBool ("destroyCar1", false);

		anim.SetBool ("destroyL200Truck", false);

		anim.SetBool ("destroySafariJeep", false);
		
		anim.enabled = false;
		
		rb = GetComponent<Rigidbody> ();
		
		// Replaces any Inspector value with the object tagged LevelCompleteSound; Finish enables
		// its child AudioSource.
		levelCompletedSound  = GameObject.FindWithTag ("LevelCompleteSound");
		
		
		
		
	}

	void Start () {

		carCollider = GetComponent<Collider>();
		
		carDestroyed = 0;

		destroy1 = false;
		destroy2 = false;
		destroy3 = false;

		Health = healthBar.transform.localScale;

		score = PlayerPrefs.GetInt ("GameScore");

		// Each enemy type has a minimap marker tagged Map1 to Map5, and the matching branch in
		// Update hides it.
		mapEnemy1 = GameObject.FindWithTag ("Map1");

		mapEnemy2 = GameObject.FindWithTag ("Map2");

		mapEnemy3 = GameObject.FindWithTag ("Map3");

		mapEnemy4 = GameObject.FindWithTag ("Map4");

		mapEnemy5 = GameObject.FindWithTag ("Map5");

	}
	
	// Update is called once per frame
	void Update () {
		anim = GetComponent<Animator> ();
		
		anim.SetBool ("destroyed", false);
		
		anim.SetBool ("destroy2", false);
		
		// Trigger hits keep subtracting, so the scale can go below zero, which is why the test is
		// <= rather than ==.
		if (healthBar.transform.localScale.x <= 0) {
			gameObject.rigidbody.constraints =  RigidbodyConstraints.None;
			
			Debug.Log("Game end ");

			// The else-if chain runs at most one branch per frame. An object with any other tag
			// still gets the fire effects below but never starts Finish.
			if (!destroy1 && gameObject.tag == "Enemy") {
				
				// With its collider off, the wreck takes no more trigger damage.
				carCollider.enabled=false;

				Debug.Log("in 1");
				anim.enabled = true;
				
				anim.SetBool("destroyCar1",true);
				
				rb.isKinematic = true;

				healthBar.gameObject.SetActive(false);

				mapEnemy1.SetActive(false);
				
				// Finish starts once per car because the matching destroy flag is set right after.
				StartCoroutine("Finish");

				destroy1 = true;

				
			} else if (!destroy2 && gameObject.tag == "Enemy2") {

				carCollider.enabled=false;

				Debug.Log("in 2");
				
				anim.enabled = true;
				
				anim.SetBool("destroyJeep",true);

				mapEnemy2.SetActive(false);
				
				rb.isKinematic = true;
				
				StartCoroutine("Finish");

				destroy2 = true;

				
			} else if (!destroy3 && gameObject.tag == "Enemy3") {

				carCollider.enabled=false;

				Debug.Log("in 3");
				
				anim.enabled = true;

				rb.isKinematic = true;

				mapEnemy3.SetActive(false);
				
				anim.SetBool("destroyEnemyTruck",true);

				StartCoroutine("Finish");

				destroy3 = true;
				
			} else if(!destroy4 && gameObject.tag == "Enemy4" ) {

				carCollider.enabled=false;

				Debug.Log("in 4");
				
				anim.enabled = true;
				
				rb.isKinematic = true;
				
				mapEnemy4.SetActive(false);
				
				anim.SetBool("destroyL200Truck",true);
				
				 StartCoroutine("Finish");

				destroy4 = true;
				
			}else if(!destroy5 && gameObject.tag == "Enemy5" ) {

				carCollider.enabled=false;

				Debug.Log("in 5");
				
				anim.enabled = true;
				
				rb.isKinematic = true;
				
				mapEnemy5.SetActive(false);
				
				anim.SetBool("destroySafariJeep",true);
				
				StartCoroutine("Finish");

				destroy5 = true;
				
			}


			// Runs on every frame while health is at or below zero, so the fire objects are
			// activated again each frame.
			for(int i = 0 ; i < fire.Length;i++)
			{
				fire[i].SetActive(true);
			}

			Debug.Log("Fire length : "+fire.Length);
		}
		
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "Front" || col.gameObject.name == "Back")
		{
			// A first contact costs 0.02 of scale at the front or back and 0.04 at a side; from a
			// scale of 1, that is 50 front hits or 25 side hits.
			healthBar.transform.localScale -= new Vector3(0.02f, 0, 0);
		}
		
		else if (col.gameObject.name == "Right" || col.gameObject.name == "Left")
		{
			healthBar.transform.localScale -= new Vector3(0.04f, 0, 0);
		}
		
		
	}
	
	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.name == "Front" || col.gameObject.name == "Back")
		{
			// Continued contact costs 0.0007 per physics step on any side; at 50 steps per second
			// that is 0.035 per second.
			healthBar.transform.localScale -= new Vector3(0.0007f, 0, 0);
		}
		
		else if (col.gameObject.name == "Right" || col.gameObject.name == "Left")
		{
			healthBar.transform.localScale -= new Vector3(0.0007f, 0, 0);
		}
		
		
	}

	IEnumerator Finish()
	{		
		// Waits one second before counting this car as destroyed.
		yield return new WaitForSeconds (1f);

		carDestroyed ++;
		
		levelNo = PlayerPrefs.GetInt ("levelNumber");

		// Level N completes when the count reaches N. Level 1 adds 100, level 2 adds 200, and
		// levels 3 to 5 add 1000. On level 2, the first car reaches count 1 and adds nothing; the
		// second reaches 2 and adds 200.
		if (levelNo == 1) {
			if (carDestroyed == 1) {
				score = score + 100;
				PlayerPrefs.SetInt ("GameScore", score);
				GamePlayValues.islevelCompleted = true;
				levelCompletedSound.GetComponentInChildren<AudioSource>().enabled = true;
			}
		}
		
		if (levelNo == 2) {
			if (carDestroyed == 2) {
				score = score + 200;
				PlayerPrefs.SetInt ("GameScore", score);
				GamePlayValues.islevelCompleted = true;
				levelCompletedSound.GetComponentInChildren<AudioSource>().enabled = true;
			}
		}
		
		if (levelNo == 3) {
			if (carDestroyed == 3) {
				score = score + 1000;
				PlayerPrefs.SetInt ("GameScore", score);
				GamePlayValues.islevelCompleted = true;
				levelCompletedSound.GetComponentInChildren<AudioSource>().enabled = true;
			}
		}
		
		if (levelNo == 4) {
			if (carDestroyed == 4) {
				score = score + 1000;
				PlayerPrefs.SetInt ("GameScore", score);
				GamePlayValues.islevelCompleted = true;

				levelCompletedSound.GetComponentInChildren<AudioSource>().enabled = true;
			}
		}
		
		if (levelNo == 5) {
			if (carDestroyed == 5) {
				score = score + 1000;
				PlayerPrefs.SetInt ("GameScore", score);
				GamePlayValues.islevelCompleted = true;
				levelCompletedSound.GetComponentInChildren<AudioSource>().enabled = true;
			}
		}


		// Leaves 2.5 s for the animation and fire before the car is deactivated.
		yield return new WaitForSeconds (2.5f);

		gameObject.SetActive(false);
		score = PlayerPrefs.GetInt ("GameScore");

	}
}
