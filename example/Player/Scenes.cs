// The scenes in build order, built in code with the game's own scripts and every field they read
// wired as Unity's inspector would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Price of each bike by index: Bike1 first at 0, Bike6 last at 2000. The array's length also
	/// sets how many bikes Garage builds.
	/// </summary>
	static readonly int[] BikePrices = { 0, 7000, 12000, 18000, 20000, 2000 };

	public static void Register () {
		// Registration order is build order: splash 0, main menu 1, garage 2, level selection 3,
		// and Level1 to Level5 at 4 to 8.
		Host.AddScene ("UISplashScreen", () => Obj ("Splash", null).AddComponent<UISplashScreen> ());
		Host.AddScene ("UIMainMenu", MainMenu);
		Host.AddScene ("UIVehicleSelection", Garage);
		Host.AddScene ("UILevelSelection", LevelSelection);
		for (int n = 1; n <= 5; n++) {
			// Each pass takes its own copy because the lambdas run later, and a captured loop
			// variable n would read 6 in every level.
			int enemies = n;
			Host.AddScene ("Level" + n, () => Level (enemies));
		}
	}

	/// <summary>
	/// Every object built here joins Host.objects from its constructor, so it belongs to the scene
	/// being loaded. The types become components, with RectTransform in place of the plain
	/// Transform.
	/// </summary>
	static GameObject Obj (string name, GameObject parent, params Type[] types) {
		GameObject g = new GameObject (name, types);
		g.transform.parent = parent?.transform;
		return g;
	}

	/// <summary>
	/// While Host.building is set, SetActive only flips the flag. Scripts under an object made
	/// inactive here therefore get no Awake or OnEnable until it is switched on later.
	/// </summary>
	static GameObject Off (GameObject g) {
		g.SetActive (false);
		return g;
	}

	static Text Label (string name, GameObject parent, string text = "") {
		Text label = Obj (name, parent, typeof (RectTransform), typeof (Text)).GetComponent<Text> ();
		label.text = text;
		return label;
	}

	static RectTransform Bar (string name, GameObject parent) {
		Transform bar = Obj (name, parent, typeof (RectTransform)).transform;
		bar.localScale = new Vector3 (0, 1, 1);
		return (RectTransform) bar;
	}

	/// <summary>
	/// The panel starts inactive with a label child named NAME plus Score. The out parameter lets
	/// Level wire that label straight into a UINController field.
	/// </summary>
	static GameObject Panel (string name, GameObject parent, out Text score) {
		GameObject panel = Off (Obj (name, parent));
		score = Label (name + "Score", panel);
		return panel;
	}

	static GameObject[] Fires (GameObject parent) => new[] { Off (Obj ("Fire1", parent)), Off (Obj ("Fire2", parent)) };

	static void MainMenu () {
		GameObject menu = Obj ("MainMenu", null);
		UIMainMenu ui = menu.AddComponent<UIMainMenu> ();
		menu.AddComponent<AudioListnerController> ();
		ui.gamePanel = Obj ("GamePanel", menu);
		ui.soundImg = Obj ("SoundOff", ui.gamePanel);
		ui.exitPanel = Off (Obj ("ExitPanel", menu));
	}

	static void Garage () {
		GameObject garage = Obj ("Garage", null);
		UIVehicleSelection bikes = garage.AddComponent<UIVehicleSelection> ();
		garage.AddComponent<AudioListnerController> ();
		bikes.Scoretext = Label ("Score", garage);
		Text price = Label ("Price", garage);
		// The price label carries its own RequiredCoinsScript, which is given both that label and
		// the garage script.
		RequiredCoinsScript coins = price.gameObject.AddComponent<RequiredCoinsScript> ();
		coins.CoinsText = price;
		coins.Script = bikes;
		GameObject coin = Obj ("Coin", Label ("PriceLabel", price.gameObject).gameObject, typeof (RectTransform), typeof (Image));
		((RectTransform) coin.transform).anchoredPosition = new Vector2 (156.7f, 0);
		coin.AddComponent<CoinsImageScript> ().Script = coins;
		bikes.LockButton = Obj ("LockButton", garage);
		bikes.LockButton.AddComponent<LockButtonScript> ().Script1 = coins;
		UICameraSwipe swipe = Obj ("Swipe", garage).AddComponent<UICameraSwipe> ();
		bikes.Bikes = new GameObject[BikePrices.Length];
		for (int i = 0; i < BikePrices.Length; i++) {
			GameObject bike = bikes.Bikes[i] = Obj ("Bike" + (i + 1), garage);
			LockedBikeScript owned = bike.AddComponent<LockedBikeScript> ();
			owned.RequiredCoins = BikePrices[i];
			// PPVB gets the same BikeN string that the tests read back as that bike's PlayerPrefs
			// key.
			owned.PPVB = "Bike" + (i + 1);
			owned.lockButton = bikes.LockButton;
			bike.AddComponent<CarRotation> ().SwipeScript = swipe;
			// Only Bike1 stays active; the others are switched off before any script wakes.
			if (i > 0) bike.SetActive (false);
		}
		// Takes every bike's transform, inactive ones too, so one swipe reaches them all.
		swipe.Vehicle = bikes.Bikes.Select (b => b.transform).ToArray ();
		bikes.lbs = bikes.Bikes[0].GetComponent<LockedBikeScript> ();
		BarScale stats = Obj ("Stats", garage).AddComponent<BarScale> ();
		stats.Pick = Bar ("Pick", stats.gameObject);
		stats.Brakes = Bar ("Brakes", stats.gameObject);
		stats.Power = Bar ("Power", stats.gameObject);
		stats.MyPick = 0.7f;
		stats.MyBrake = 0.5f;
		stats.MyPower = 0.9f;
		GameObject trucks = Obj ("Trucks", garage);
		VehicleSelection picker = trucks.AddComponent<VehicleSelection> ();
		picker.GOList = new[] { Obj ("Truck1", trucks), Obj ("Truck2", trucks), Obj ("Truck3", trucks) };
		picker.btnNext = Obj ("TruckNext", trucks);
		picker.playerCoinText = Label ("Coins", trucks);
		picker.carCoinText = Label ("TruckPrice", trucks);
	}

	static void LevelSelection () {
		GameObject menu = Obj ("LevelSelection", null);
		UILevelSelection ui = menu.AddComponent<UILevelSelection> ();
		// Matches the five LevelN scenes registered above and the five buttons built below.
		ui.totalLevels = 5;
		ui.levelsSelection = Obj ("Levels", menu);
		for (int n = 1; n <= 5; n++) {
			// Button order matters because the tests reach each button by child index. Each button
			// holds a Lock child, active except on level 1, and an inactive Selected child.
			GameObject button = Obj ("LevelButton" + n, ui.levelsSelection);
			GameObject locked = Obj ("Lock", button);
			if (n == 1) locked.SetActive (false);
			Off (Obj ("Selected", button));
		}
		ui.loadingScreen = Off (Obj ("Loading", menu));
	}

	static void Level (int enemies) {
		GameObject camera = Obj ("MainCamera", null, typeof (Camera));
		camera.tag = "MainCamera";
		VehicleCamera follow = camera.AddComponent<VehicleCamera> ();
		CarAIControl[] drivers = new CarAIControl[enemies];
		for (int n = 1; n <= enemies; n++) {
			// Tags run Enemy, Enemy2, Enemy3 and so on, so three enemies are tagged Enemy, Enemy2
			// and Enemy3. Each enemy also gets a root marker tagged MapN.
			string tag = n == 1 ? "Enemy" : "Enemy" + n;
			GameObject enemy = Obj (tag, null, typeof (Rigidbody), typeof (Animator), typeof (Collider));
			enemy.tag = tag;
			EnemyHealthController health = enemy.AddComponent<EnemyHealthController> ();
			drivers[n - 1] = enemy.AddComponent<CarAIControl> ();
			health.healthBar = Obj ("HealthBarEnemy", enemy);
			HealthBarEnemy bar = health.healthBar.AddComponent<HealthBarEnemy> ();
			bar.target = enemy.transform;
			bar.barDisplay = 1;
			health.fire = Fires (enemy);
			Obj ("Map" + n, null).tag = "Map" + n;
		}
		foreach (string sound in new[] { "LevelCompleteSound", "LevelFailedSound" }) {
			GameObject holder = Obj (sound, null);
			// Each holder is tagged with its own name and its AudioSource starts disabled, so the
			// tests can tell when it is switched on.
			holder.tag = sound;
			Obj ("Audio", holder, typeof (AudioSource)).GetComponent<AudioSource> ().enabled = false;
		}

		GameObject canvas = Obj ("Canvas", null);
		UINController ui = canvas.AddComponent<UINController> ();
		canvas.AddComponent<AudioListnerController> ();
		ui.vc = follow;
		GameObject play = ui.gamePlay = Obj ("GamePlay", canvas);
		ui.scoreText = Label ("Score", play);
		Image healthBar = Obj ("Health", play, typeof (RectTransform), typeof (Image)).GetComponent<Image> ();
		ui.soundImg = Obj ("SoundOff", play);
		ui.Race = Off (Obj ("Race", play));
		ui.Brake = Off (Obj ("Brake", play));
		ui.Reverse = Off (Obj ("Reverse", play));
		ui.Right = Off (Obj ("TurnRight", play));
		ui.Left = Off (Obj ("TurnLeft", play));
		ui.timerText = Off (Label ("TimerText", play).gameObject);
		// The three control mode buttons get only a Button component, whose interactable flag the
		// tests read.
		foreach (string mode in new[] { "Buttons", "Steering", "Accelerometer" }) Obj (mode, play, typeof (Button));
		ui.Steering = Off (Obj ("SteeringWheel", play));
		SteeringController wheel = ui.Steering.AddComponent<SteeringController> ();
		wheel.orthoCamera = camera.GetComponent<Camera> ();
		wheel.maxRotation = 90;
		ui.Accelrometer = Off (Obj ("Tilt", play));
		ui.Accelrometer.AddComponent<accelerometerController> ();
		ui.timeController = Off (Obj ("Timer", canvas));
		TimeController timer = ui.timeController.AddComponent<TimeController> ();
		timer.timerText = ui.timerText.GetComponent<Text> ();
		timer.minuites = 2;
		ui.StatementPanel = Obj ("Statement", canvas);
		// One enemy gives "Destroy the enemy car ...", and three give "Destroy 3 enemy cars ...".
		Text mission = Label ("Mission", ui.StatementPanel, "Destroy " + (enemies == 1 ? "the enemy car" : enemies + " enemy cars") + " before the time runs out");
		mission.gameObject.AddComponent<MissionStatement> ().Statementtext = mission;
		ui.gamePaused = Panel ("Paused", canvas, out ui.pausedScoreText);
		ui.levelCompleted = Panel ("Completed", canvas, out ui.completedScoreText);
		ui.levelFailed = Panel ("Failed", canvas, out ui.failedScoreText);

		// All three cars start inactive; after load the tests find the car matching the CarNo
		// preference active.
		GameObject[] cars = new GameObject[3];
		for (int c = 0; c < cars.Length; c++) {
			GameObject car = cars[c] = Off (Obj ("Car" + (c + 1), null, typeof (Rigidbody), typeof (Animator), typeof (VehicleControl), typeof (CarPositionController)));
			car.transform.position = new Vector3 (0, 0.5f, 0);
			// Side colliders are named Front, Back, Left and Right. Only the chosen car is active,
			// so a command naming Front finds that car's collider.
			foreach (string side in new[] { "Front", "Back", "Left", "Right" }) Obj (side, car, typeof (Collider));
			HittingController hits = Obj ("Body", car).AddComponent<HittingController> ();
			hits.healthBarValue = healthBar;
			hits.spark = Off (Obj ("Spark", car));
			hits.fire = Fires (car);
			// Every car's hit handler gets the same array, holding each enemy's driver.
			hits.cai = drivers;
		}
		SelectedCarController selected = Obj ("Game", null).AddComponent<SelectedCarController> ();
		selected.Cars = cars;
		selected.vc = follow;
	}
}
