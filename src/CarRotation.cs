/*
 * Spins the object 0.1 degrees per frame about its vertical axis while the swipe script reports no
 * touch and Locked is false.
 */
using UnityEngine;

public class CarRotation : MonoBehaviour
{

    public UICameraSwipe SwipeScript;
    bool Locked;


    // Update is called once per frame
    void Update()
    {


        if (!SwipeScript.StartTouching && !Locked)
        {
            transform.Rotate(0, 0.1f, 0);
        }



    }


    void OnDisable()
    {


    }
}
