/*
 * When the scene loads, handles an item whose unlock state is stored under the PlayerPrefs key
 * named in PPVB. If the key is 0 and the saved GameScore covers RequiredCoins, the cost is
 * deducted and the key set to 1. If the key is already 1, the lock button is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class LockedBikeScript : MonoBehaviour
{
    public int RequiredCoins;
    public string PPVB;
    public bool ThisBikeIsUnLocked;
    public GameObject lockButton;
    bool ready;


  
    void Awake()
    {
        // Example: score 500, RequiredCoins 300 and key 0 leave a score of 200 and a key of 1.
        // This purchase branch leaves lockButton shown; only a later Awake, seeing key 1, hides
        // it. A key value other than 0 or 1 takes neither action.
        if (PlayerPrefs.GetInt(PPVB) == 0 && PlayerPrefs.GetInt("GameScore") >= RequiredCoins)
        {
           
            PlayerPrefs.SetInt("GameScore", PlayerPrefs.GetInt("GameScore") - RequiredCoins);
            PlayerPrefs.SetInt(PPVB, 1);
            ThisBikeIsUnLocked = true;
        }
        else
        {
            if (PlayerPrefs.GetInt(PPVB) == 1)
            {
                ThisBikeIsUnLocked = true;
                lockButton.gameObject.SetActive(false);

                Debug.Log("Truck Unlocked here");
                Debug.Log("Truck Unlocked here" + lockButton.activeSelf);
            }
        }
    }
    void Update()
    {
        

    }
    
     IEnumerator NotificationDisable()
         {
        yield return new WaitForSeconds(3f);

        yield return new WaitForSeconds(1f);


    }
      public void NotificationDisableforButton()
        {
        
        }
    void OnDisable()
    {


    }
}
