/*
 * Static flags shared between scenes for the control scheme, music, pause state and level outcome;
 * other scripts set and read them directly.
 */
using UnityEngine;

public class GamePlayValues : MonoBehaviour {

	public static bool isSteeringControl = true;

	public static bool isButtonsControl;
	public static bool isAccelerometerControl;

	public static bool isMusicOn = true;

	public static bool isGamePaused;

	public static bool islevelCompleted;
	public static bool isLevelFailed;
}
