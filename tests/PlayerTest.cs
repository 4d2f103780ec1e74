using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test loads one of the player's own scenes from an empty store, cleared flags and time
/// scale 1, drives it with the player's commands, and ends with no exception in the log.
/// </summary>
public abstract class PlayerTest : IDisposable {
	readonly TextWriter stdout = Console.Out, stderr = Console.Error;
	readonly StringWriter output = new StringWriter (), log = new StringWriter ();

	static PlayerTest () => Scenes.Register ();

	protected PlayerTest () {
		Console.SetOut (output);
		Console.SetError (log);
		PlayerPrefs.DeleteAll ();
		GamePlayValues.isGamePaused = GamePlayValues.islevelCompleted = GamePlayValues.isLevelFailed = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
		Input.acceleration = new Vector3 ();
		VehicleControl.steerAmount = 0;
		Host.quit = false;
	}

	public void Dispose () {
		Console.SetOut (stdout);
		Console.SetError (stderr);
		Assert.DoesNotContain ("Exception", log.ToString ());
	}

	protected string Output => output.ToString ();
	protected string Log => log.ToString ();

	protected static void Load (string scene, params (string key, int value)[] prefs) {
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt (key, value);
		Host.Load (Host.IndexOf (scene));
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) Player.Do (command);
	}

	protected static void AssertScene (string scene) => Assert.Equal (Host.IndexOf (scene), Application.loadedLevel);
	protected static GameObject Find (string name) => GameObject.Find (name);
	protected static T Get<T> (string name) where T : Component => Find (name).GetComponent<T> ();
	protected static float Health (string enemy) => Find (enemy).transform.FindChild ("HealthBarEnemy").localScale.x;

	/// <summary>Side hits, as the player's car delivers them, until the enemy's health is gone.</summary>
	protected static void Wreck (string enemy) {
		for (int i = 0; i < 30 && Health (enemy) > 0; i++) Run ("send " + enemy + " OnTriggerEnter Left");
	}
}
