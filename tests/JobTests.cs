/*
 * Checks the scenes that Scenes builds by feeding Player command lines, then reading component
 * fields, PlayerPrefs, static flags and the printed output. Each test loads a scene, sometimes
 * with key/value pairs that the tests later read back through PlayerPrefs, and then runs commands
 * one by one. Waits are seconds of game time at 30 frames a second, so the numbers below follow
 * from counting frames. Static state such as GamePlayValues, Time.timeScale and Host.quit is read
 * and set directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, through the player's scenes and commands.</summary>
public class JobTests : PlayerTest {
	[Fact]
	public void Splash_starts_the_ad_networks_and_opens_the_menu_after_three_seconds () {
		Load ("UISplashScreen");
		Assert.Contains ("AdsManager.loadNetworks", Log);
		// 2.9 s is 87 frames, still short of three seconds; 0.2 s more adds 6 frames and passes
		// it.
		Run ("wait 2.9");
		AssertScene ("UISplashScreen");
		Run ("wait 0.2");
		AssertScene ("UIMainMenu");
	}

	[Fact]
	public void Main_menu_asks_before_quitting_and_opens_the_garage () {
		Load ("UIMainMenu");
		Run ("send MainMenu OnExitClick");
		Assert.NotNull (Find ("ExitPanel"));
		Assert.Null (Find ("GamePanel"));
		Run ("send MainMenu OnNoClick");
		Assert.Null (Find ("ExitPanel"));
		Assert.NotNull (Find ("GamePanel"));
		Run ("key Escape");
		Assert.NotNull (Find ("ExitPanel"));
		Run ("send MainMenu OnMoreGamesClick", "send MainMenu OnRemoveAdsClick");
		Assert.Contains ("open market://search?q=pub:", Output);
		// Two scene lines: one from the first load and one from a further load of the menu caused
		// by these clicks.
		Assert.Equal (2, Output.Split ('\n').Count (l => l.Trim () == "scene UIMainMenu"));
		Run ("send MainMenu OnYesClick");
		Assert.True (Host.quit);
		// The send still runs a frame after Host.quit is set, since only wait and hold stop on it.
		Run ("send MainMenu OnPlayClick");
		AssertScene ("UIVehicleSelection");
	}

	[Fact]
	public void Sound_toggle_pauses_all_audio_unless_music_is_on () {
		Load ("UIMainMenu");
		Run ("wait 0.1");
		Assert.True (AudioListener.pause);
		Assert.NotNull (Find ("SoundOff"));
		Run ("send MainMenu OnSoundClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("MusicValue"));
		Assert.False (AudioListener.pause);
		Assert.Null (Find ("SoundOff"));
		Load ("Level1");
		Run ("send Canvas OnSoundClick");
		Assert.Equal (0, PlayerPrefs.GetInt ("MusicValue"));
		Assert.True (AudioListener.pause);
		Assert.NotNull (Find ("SoundOff"));
	}

	[Fact]
	public void Bike_garage_browses_shows_the_score_and_keeps_an_unlocked_pick () {
		Load ("UIVehicleSelection");
		Run ("send Garage Next");
		AssertScene ("UIVehicleSelection");
		Load ("UIVehicleSelection", ("Bike1", 1), ("GameScore", 500));
		Run ("send Garage Right");
		Assert.Equal ("500", Get<Text> ("Score").text);
		Assert.Null (Find ("LockButton"));
		Assert.NotNull (Find ("Bike2"));
		Assert.Null (Find ("Bike1"));
		Run ("send Garage Left", "send Garage Next");
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle"));
		AssertScene ("UILevelSelection");
		Load ("UIVehicleSelection");
		Run ("send Garage Back");
		AssertScene ("UIMainMenu");
	}

	[Fact]
	public void Bike_is_bought_when_affordable_and_its_price_counts_up_while_locked () {
		Load ("UIVehicleSelection", ("GameScore", 2500));
		// After six moves right Bike6 shows, and its 2000-coin price taken from 2500 leaves the
		// 500 checked below.
		for (int i = 0; i < 6; i++) Run ("send Garage Right");
		Assert.NotNull (Find ("Bike6"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Bike6"));
		Assert.Equal (500, PlayerPrefs.GetInt ("GameScore"));
		Run ("wait 0.5");
		Assert.Equal ("2000", Get<Text> ("Price").text);
		Assert.Equal ("COINS", Get<Text> ("PriceLabel").text);
		Assert.True (Get<Image> ("Coin").enabled);
		// The coin image has moved from its built 156.7 to 168.5 now that a price is showing.
		Assert.Equal (168.5f, Get<RectTransform> ("Coin").anchoredPosition.x);
		Load ("UIVehicleSelection");
		Run ("wait 0.1");
		Assert.Null (Find ("LockButton"));
		Assert.Equal ("", Get<Text> ("Price").text);
		Assert.False (Get<Image> ("Coin").enabled);
	}

	[Fact]
	public void Garage_spins_the_bike_turns_all_bikes_on_a_swipe_and_grows_the_stat_bars () {
		Load ("UIVehicleSelection");
		Run ("wait 1");
		// The shown bike has turned 3 degrees after 30 frames.
		Assert.Equal (3, Find ("Bike1").transform.eulerAngles.y, 2);
		Assert.Equal (0.5f, Find ("Pick").transform.localScale.x, 3);
		Run ("touch 400 240 Moved -30 0");
		// After the swipe frame all six bikes, not just the one shown, stand at 13 degrees.
		foreach (GameObject bike in Get<UIVehicleSelection> ("Garage").Bikes) Assert.Equal (13, bike.transform.eulerAngles.y, 2);
		Run ("wait 2");
		// By three seconds each bar has reached its target from Scenes: 0.7, 0.5 and 0.9.
		Assert.Equal (new[] { 0.7f, 0.5f, 0.9f }, new[] { "Pick", "Brakes", "Power" }.Select (b => Find (b).transform.localScale.x));
	}

	[Fact]
	public void Truck_picker_wraps_both_ways_and_gates_next_by_price () {
		// 299 coins is one short of the next truck's 300, so TruckNext stays hidden.
		Load ("UIVehicleSelection", ("GameScore", 299));
		Run ("send Trucks ShowNext");
		Assert.Equal (1, PlayerPrefs.GetInt ("CarNo"));
		Assert.Null (Find ("TruckNext"));
		Assert.Equal ("Unlock this Car with 300$.", Get<Text> ("TruckPrice").text);
		Assert.Equal ("Current $ : 299 $", Get<Text> ("Coins").text);
		// From truck 1, two steps right wrap to 0, and one step left from 0 wraps to 2.
		Run ("key RightArrow", "key RightArrow", "wait 0.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("CarNo"));
		Assert.NotNull (Find ("TruckNext"));
		Run ("key LeftArrow");
		Assert.Equal (2, PlayerPrefs.GetInt ("CarNo"));
		Assert.NotNull (Find ("Truck3"));
		Assert.Null (Find ("Truck1"));
		Run ("send Trucks ButtonNext");
		AssertScene ("UILevelSelection");
		Load ("UIVehicleSelection");
		Run ("send Trucks ButtonBack");
		AssertScene ("UIMainMenu");
	}

	[Fact]
	public void Level_selection_unlocks_from_progress_and_loads_only_an_open_level () {
		Load ("UILevelSelection");
		Run ("send LevelSelection OnBackClick");
		AssertScene ("UIVehicleSelection");
		Load ("UILevelSelection", ("unlockedLevels", 2));
		Transform levels = Find ("Levels").transform;
		// With two levels unlocked, level 3 keeps its lock and the click changes nothing, so
		// levelNumber stays 0.
		Run ("send LevelSelection OnLevelClick 3");
		Assert.True (levels.GetChild (2).FindChild ("Lock").gameObject.activeSelf);
		Assert.False (levels.GetChild (1).FindChild ("Lock").gameObject.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("levelNumber"));
		Run ("send LevelSelection OnLevelClick 2");
		// Level 2 is child index 1, and its Selected mark is the only one on.
		Assert.Equal (new[] { false, true, false, false, false }, Enumerable.Range (0, 5).Select (i => levels.GetChild (i).FindChild ("Selected").gameObject.activeSelf));
		Run ("send LevelSelection OnImageClicked 2");
		Assert.Contains ("open market://details?id=com.example.game2", Output);
		Run ("send LevelSelection OnNextClick");
		AssertScene ("Level2");
	}

	[Fact]
	public void Race_shows_the_chosen_car_types_the_mission_and_starts_on_closing_it () {
		Load ("Level1", ("CarNo", 1));
		Assert.NotNull (Find ("Car2"));
		Assert.Null (Find ("Car1"));
		Assert.Same (Find ("Car2").transform, Get<VehicleCamera> ("MainCamera").target);
		Run ("wait 1");
		string typed = Get<Text> ("Mission").text;
		Assert.StartsWith (typed, "Destroy the enemy car before the time runs out");
		// One second in, only 2 to 8 characters are typed; by 13 seconds the whole line is.
		Assert.InRange (typed.Length, 2, 8);
		Run ("wait 12");
		Assert.Equal ("Destroy the enemy car before the time runs out", Get<Text> ("Mission").text);
		Run ("send Canvas PanelCrossDown");
		Assert.Null (Find ("Statement"));
		Assert.All (new[] { "Timer", "TimerText", "Race", "Brake", "Reverse", "TurnLeft", "TurnRight" }, b => Assert.NotNull (Find (b)));
	}

	[Fact]
	public void Race_timer_counts_down_and_fails_the_level_once_at_zero () {
		Load ("Level1");
		Run ("send Canvas PanelCrossDown", "wait 1.5");
		Assert.Equal ("1 : 58", Get<Text> ("TimerText").text);
		// Frames since the load: 1 for the send, 45, then 3492, about 117.93 s. Six more frames
		// reach about 118.13 s, so the failure must fall between the two.
		Run ("wait 116.4");
		Assert.False (GamePlayValues.isLevelFailed);
		Run ("wait 0.2");
		Assert.True (GamePlayValues.isLevelFailed);
		Assert.Null (Find ("TimerText"));
		Assert.True (Find ("LevelFailedSound").GetComponentInChildren<AudioSource> ().enabled);
		// Clearing the flag and waiting shows the failure is raised only once.
		GamePlayValues.isLevelFailed = false;
		Run ("wait 1");
		Assert.False (GamePlayValues.isLevelFailed);
	}

	[Fact]
	public void Enemy_loses_health_to_hits_and_contact_and_its_destruction_completes_the_level () {
		Load ("Level1", ("levelNumber", 1), ("GameScore", 50));
		Run ("send Enemy OnTriggerEnter Front");
		// A front hit takes 0.02 and a side hit 0.04. Thirty frames of contact at the back take
		// 0.021, which is 0.0007 a frame.
		Assert.Equal (0.98f, Health ("Enemy"), 4);
		Run ("send Enemy OnTriggerEnter Right");
		Assert.Equal (0.94f, Health ("Enemy"), 4);
		Run ("hold 1 Enemy OnTriggerStay Back");
		Assert.Equal (0.919f, Health ("Enemy"), 4);
		Wreck ("Enemy");
		Assert.False (Get<Collider> ("Enemy").enabled);
		Assert.Null (Find ("Map1"));
		Assert.False (GamePlayValues.islevelCompleted);
		Run ("wait 1.1");
		Assert.True (GamePlayValues.islevelCompleted);
		// Completion adds 100 to the 50 loaded.
		Assert.Equal (150, PlayerPrefs.GetInt ("GameScore"));
		Assert.True (Find ("LevelCompleteSound").GetComponentInChildren<AudioSource> ().enabled);
	}

	[Fact]
	public void Enemy_contact_drains_the_players_health_until_the_level_fails () {
		Load ("Level1", ("levelNumber", 1));
		Run ("hold 1 Body OnTriggerStay Enemy");
		// Thirty frames of contact cost 0.015, which is 0.0005 a frame, so about 2000 frames (66.7
		// s) empty the bar. The 66 s hold plus the first second passes that.
		Assert.Equal (0.985f, Find ("Health").transform.localScale.x, 4);
		Run ("hold 66 Body OnTriggerStay Enemy", "wait 1.6");
		Assert.True (GamePlayValues.isLevelFailed);
		Assert.False (Get<CarAIControl> ("Enemy").driving);
		Assert.True (Get<Rigidbody> ("Car1").isKinematic);
		Assert.NotNull (Find ("Failed"));
	}

	[Fact]
	public void Race_overlays_pause_resume_complete_fail_restart_and_leave () {
		Load ("Level1", ("levelNumber", 1), ("GameScore", 70));
		Run ("send Canvas OnPauseClick", "wait 0.1");
		// Pausing sets timeScale to 0, so Host.Frame's deltaTime and game time stop too.
		Assert.Equal (0, Time.timeScale);
		Assert.Null (Find ("GamePlay"));
		Assert.Equal ("70", Get<Text> ("PausedScore").text);
		Run ("send Canvas OnResumeClick");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Find ("Paused"));
		Assert.NotNull (Find ("GamePlay"));
		Wreck ("Enemy");
		Run ("wait 1.1");
		Assert.Equal ("170", Get<Text> ("CompletedScore").text);
		// 170 is the 70 loaded plus the 100 for completing, and level 2 is now open.
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockedLevels"));
		Run ("send Canvas OnNextClick");
		AssertScene ("Level2");
		GamePlayValues.isLevelFailed = true;
		Run ("wait 0.1");
		// The score carries into Level2 and shows on its failure panel.
		Assert.Equal ("170", Get<Text> ("FailedScore").text);
		Run ("send Canvas OnRestartClick");
		AssertScene ("Level2");
		Assert.False (GamePlayValues.isLevelFailed);
		Assert.Equal (1, Time.timeScale);
		Run ("send Canvas OnMoreGamesClick", "send Canvas OnMenuClick");
		Assert.Contains ("open market://search?q=pub:", Output);
		AssertScene ("UIMainMenu");
	}

	[Fact]
	public void Control_modes_show_their_own_controls () {
		Load ("Level1");
		Run ("send Canvas PanelCrossDown", "send Canvas OnSteeringControlClick");
		Assert.NotNull (Find ("SteeringWheel"));
		Assert.Null (Find ("TurnLeft"));
		Assert.False (Get<Button> ("Steering").interactable);
		Run ("send Canvas OnAccelerometerControlClick");
		Assert.NotNull (Find ("Tilt"));
		Assert.Null (Find ("SteeringWheel"));
		Assert.False (Get<Button> ("Accelerometer").interactable);
		Assert.True (Get<Button> ("Steering").interactable);
		Run ("send Canvas OnButtonControlClick");
		Assert.NotNull (Find ("TurnLeft"));
		Assert.NotNull (Find ("TurnRight"));
		Assert.Null (Find ("Tilt"));
		Assert.False (Get<Button> ("Buttons").interactable);
		Assert.True (GamePlayValues.isButtonsControl);
	}

	[Fact]
	public void Steering_wheel_drag_steers_and_springs_back_and_tilt_steers () {
		Load ("Level1");
		Run ("send Canvas OnSteeringControlClick", "touch 115 125 Began", "touch 150 110 Moved", "touch 165 75 Moved", "touch 165 75 Stationary");
		Assert.Equal (0.5f, VehicleControl.steerAmount, 3);
		Run ("wait 0.2");
		// Six frames with no touch bring the wheel back to zero steer.
		Assert.Equal (0, VehicleControl.steerAmount);
		Run ("send Canvas OnAccelerometerControlClick", "tilt 0.3 0 -1", "wait 0.1");
		// A tilt with x of 0.3 gives a steer amount of 0.3.
		Assert.Equal (0.3f, VehicleControl.steerAmount);
	}

	[Fact]
	public void Camera_button_cycles_five_presets () {
		Load ("Level1");
		VehicleCamera camera = Get<VehicleCamera> ("MainCamera");
		Run ("send Canvas OnCameraClick", "send Canvas OnCameraClick");
		Assert.Equal ((7.2f, 1.65f, 16.43f, 180f), (camera.distance, camera.height, camera.Angle, camera.yRotation));
		Run ("send Canvas OnCameraClick", "send Canvas OnCameraClick", "send Canvas OnCameraClick");
		// Five clicks in all come round to where the cycle began, and a sixth moves on to the
		// preset with angle 52.01.
		Assert.Equal ((6.45f, 1.54f, 8.21f, 0f), (camera.distance, camera.height, camera.Angle, camera.yRotation));
		Run ("send Canvas OnCameraClick");
		Assert.Equal ((6.45f, 52.01f), (camera.distance, camera.Angle));
	}

	[Fact]
	public void Car_height_is_put_back_every_frame () {
		Load ("Level1");
		Run ("wait 0.1");
		Transform car = Find ("Car1").transform;
		car.position = new Vector3 (2, 3, 4);
		Run ("wait 0.1");
		// Only y is put back, to the 0.5 it was built with; x and z keep the moved values.
		Assert.Equal ((2f, 0.5f, 4f), (car.position.x, car.position.y, car.position.z));
	}
}
