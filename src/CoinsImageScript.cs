/*
 * Slides a coin icon sideways to fit the coin count: each frame its anchored x moves toward 168.5
 * when the linked script's CurrentCoins exceeds 995, and toward 156.7 otherwise.
 */
using UnityEngine;

public class CoinsImageScript : MonoBehaviour {
    
    public RequiredCoinsScript Script;
    
	void Start ()
    {
	  
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Script.CurrentCoins > 995)
        {
            // Moves at most 100 units per second, so the 11.8-unit shift between the two positions
            // takes about 0.12 s; y is kept.
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.MoveTowards( gameObject.GetComponent<RectTransform>().anchoredPosition.x, 168.5f, Time.deltaTime * 100), gameObject.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(Mathf.MoveTowards(gameObject.GetComponent<RectTransform>().anchoredPosition.x, 156.7f, Time.deltaTime * 100), gameObject.GetComponent<RectTransform>().anchoredPosition.y);
        }
    }
       
}
