/*
 * Copies this lock button's active state into the linked coins script's LockImageActive flag
 * whenever the button is enabled or disabled.
 */
using UnityEngine;

public class LockButtonScript : MonoBehaviour {

    public RequiredCoinsScript Script1;

    void OnEnable()
    {
        Script1.LockImageActive = true;
        Debug.Log("Enable");
    }

    void OnDisable()
    {
        Script1.LockImageActive = false;
        Debug.Log("disable");
    }
}
