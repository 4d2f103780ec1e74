/*
 * Eases three UI bars' horizontal scale toward the targets in MyPick, MyBrake and MyPower, so
 * other code can change a target and the bar animates to it.
 */
using UnityEngine;

public class BarScale : MonoBehaviour {
    public RectTransform Pick;
    public RectTransform Brakes;
    public RectTransform Power;
    public float MyPick;
    public float MyBrake;
    public float MyPower;


    void OnEnable()
    {

    }

    void Update()
    {
        // MoveTowards changes the scale by at most half a unit per second, so going from 0 to 1
        // takes two seconds; y and z stay 1.
        Pick.localScale = new Vector3(Mathf.MoveTowards(Pick.localScale.x, MyPick, Time.deltaTime /2), 1, 1);
        Brakes.localScale = new Vector3(Mathf.MoveTowards(Brakes.localScale.x, MyBrake, Time.deltaTime / 2), 1, 1);
        Power.localScale = new Vector3(Mathf.MoveTowards(Power.localScale.x, MyPower, Time.deltaTime / 2), 1, 1);

    }
}
