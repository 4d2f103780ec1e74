/*
 * Shows a coin price for the vehicle picked in a UIVehicleSelection component. While
 * LockImageActive is true, each frame counts the shown number up toward that price and makes the
 * child label and icon visible. Otherwise it clears the price, the count and both texts, and hides
 * the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class RequiredCoinsScript : MonoBehaviour {

	public static int RequiredCoins = 0;
	public Text CoinsText;
	public float CurrentCoins;
	public bool LockImageActive;

	public UIVehicleSelection Script;

	// Use this for initialization
	void Start () {
		// These starting prices last only until the first Update, which replaces RequiredCoins
		// every frame: with the Update table while locked, or with 0 when unlocked.
		if (Script.CurrentlyActive == 0) {
			RequiredCoins = 0;
		}else if(Script.CurrentlyActive == 1){
			RequiredCoins = 3000;
		}else if(Script.CurrentlyActive == 2){
			RequiredCoins = 8000;
		}else if(Script.CurrentlyActive == 3){
			RequiredCoins = 12000;
		}else if(Script.CurrentlyActive == 4){
			RequiredCoins = 1600;
		}else if(Script.CurrentlyActive == 5){
			RequiredCoins = 2000;
		}
	}

	// Update is called once per frame
	void Update () {
		if(LockImageActive){
			if (Script.CurrentlyActive == 0) {
				RequiredCoins = 0;
			} else if (Script.CurrentlyActive == 1) {
				RequiredCoins = 7000;
			} else if (Script.CurrentlyActive == 2) {
				RequiredCoins = 12000;
			} else if (Script.CurrentlyActive == 3) {
				RequiredCoins = 18000;
			} else if (Script.CurrentlyActive == 4) {
				RequiredCoins = 20000;
			} else if (Script.CurrentlyActive == 5) {
				RequiredCoins = 2000;
			}

			// Expects the label's first child to carry a Text, and that child's first child an
			// Image; if either is missing, GetComponent returns null and this line throws.
			CoinsText.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = true;

			CoinsText.transform.GetChild (0).gameObject.GetComponent<Text> ().text = "COINS";
			// Counts at 7000 coins per second, so reaching 12000 takes about 1.7 seconds, roughly
			// 117 per frame at 60 fps.
			CurrentCoins = Mathf.MoveTowards(CurrentCoins,RequiredCoins,Time.deltaTime * 7000.0f);
			CoinsText.text = ((int) CurrentCoins).ToString();
		}else{
			RequiredCoins = 0;
			CurrentCoins = 0.0f;
			CoinsText.text = string.Empty;
			CoinsText.transform.GetChild (0).gameObject.GetComponent<Text> ().text = string.Empty;
			CoinsText.transform.GetChild (0).GetChild (0).GetComponent<Image> ().enabled = false;
		}
	}
}
