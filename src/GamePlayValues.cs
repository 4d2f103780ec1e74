using UnityEngine;

/// <summary>
/// Static flags shared across scenes; they keep their values across scene loads.
/// </summary>
public class GamePlayValues : MonoBehaviour {

	public static bool isSteeringConrtol = true;

	public static bool isButtonsConrtol;
	public static bool isAccelerometerConrtol;

	public static bool isMusicOn = true;

	public static bool isGamePaused;

	public static bool islevelCompleted;
	public static bool isLevelFailed;
}
