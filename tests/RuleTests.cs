/*
 * Checks the game rules by loading a scene, optionally with stored values set first, driving it
 * with player commands, and asserting on the game flags, the stored values, the loaded scene and
 * the on-screen text. Each test starts from the base class's reset, so no test depends on another.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : PlayerTest {
	[Theory]
	[InlineData (2, 200)]
	[InlineData (3, 1000)]
	[InlineData (4, 1000)]
	[InlineData (5, 1000)]
	public void A_level_completes_only_when_all_its_enemies_are_wrecked_and_pays_its_bonus (int level, int bonus) {
		Load ("Level" + level, ("levelNumber", level));
		// Level N holds N enemies named Enemy, Enemy2 up to EnemyN; every enemy but the last must
		// leave the level uncompleted, e.g. level 3 wrecks Enemy and Enemy2 first.
		for (int n = 1; n < level; n++) {
			string enemy = n == 1 ? "Enemy" : "Enemy" + n;
			Wreck (enemy);
			// The 3.6 s wait is what lets the wrecked enemy disappear before Find is checked.
			Run ("wait 3.6");
			Assert.Null (Find (enemy));
			Assert.False (GamePlayValues.islevelCompleted);
		}
		Wreck ("Enemy" + level);
		Run ("wait 1.1");
		Assert.True (GamePlayValues.islevelCompleted);
		Assert.Equal (bonus, PlayerPrefs.GetInt ("GameScore"));
	}

	[Fact]
	public void Contact_drains_half_as_fast_from_level_four_and_only_from_enemies () {
		Load ("Level4", ("levelNumber", 4));
		Run ("hold 1 Body OnTriggerStay Enemy3", "hold 1 Body OnTriggerStay Front");
		// Only the Enemy3 contact drains: 30 steps of 0.00025 from full health 1 give 0.9925,
		// checked to 4 decimals, while the Front contact adds nothing.
		Assert.Equal (1 - 30 * 0.00025f, Find ("Health").transform.localScale.x, 4);
	}

	[Fact]
	public void Completion_never_lowers_the_unlocked_levels_and_next_after_the_last_goes_to_level_three () {
		// Unlocked levels start at 5, so finishing level 2 must leave them at 5 rather than
		// dropping them to 3.
		Load ("Level2", ("levelNumber", 2), ("unlockedLevels", 5));
		GamePlayValues.islevelCompleted = true;
		Run ("wait 0.1");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelNumber"));
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedLevels"));
		Load ("Level5", ("levelNumber", 5));
		Run ("wait 0.1", "send Canvas OnNextClick");
		AssertScene ("Level3");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelNumber"));
	}

	[Fact]
	public void Truck_price_gates_open_at_their_exact_price () {
		// A score of 300 exactly pays for the first next truck, but not for the following one,
		// which costs 1000.
		Load ("UIVehicleSelection", ("GameScore", 300));
		Run ("send Trucks ShowNext", "wait 0.1");
		Assert.NotNull (Find ("TruckNext"));
		Assert.Equal ("CONGRATULATIONS you have a New Truck Now", Get<Text> ("TruckPrice").text);
		Run ("send Trucks ShowNext", "wait 0.1");
		Assert.Null (Find ("TruckNext"));
		Assert.Equal ("Unlock this Car with 1000$.", Get<Text> ("TruckPrice").text);
	}

	[Fact]
	public void Next_without_a_chosen_level_stays_and_hides_the_loading_screen () {
		Load ("UILevelSelection");
		Run ("send LevelSelection OnNextClick", "wait 0.1");
		AssertScene ("UILevelSelection");
		Assert.Null (Find ("Loading"));
	}

	[Fact]
	public void Steering_ignores_touches_off_the_wheel_and_clamps_a_full_turn () {
		Load ("Level1");
		// A touch at 400,240 is off the wheel, so steering stays 0.
		Run ("send Canvas OnSteeringControlClick", "touch 400 240 Began", "touch 300 240 Moved", "touch 300 240 Stationary");
		Assert.Equal (0, VehicleControl.steerAmount);
		Run ("touch 65 80 Began", "touch 115 125 Moved", "touch 160 80 Moved", "touch 160 80 Moved", "touch 160 80 Stationary");
		Assert.Equal (0.8f, VehicleControl.steerAmount);
	}

	[Fact]
	public void An_unaffordable_bike_stays_unowned_and_each_bike_shows_its_own_price () {
		// 6999 is one below the 7000 price of the next bike.
		Load ("UIVehicleSelection", ("GameScore", 6999));
		Run ("send Garage Right", "wait 1.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("Bike2"));
		Assert.Equal (6999, PlayerPrefs.GetInt ("GameScore"));
		Assert.Equal ("7000", Get<Text> ("Price").text);
		Run ("send Garage Right", "wait 1");
		Assert.Equal ("12000", Get<Text> ("Price").text);
	}
}
