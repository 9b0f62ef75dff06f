// The rules the race rests on: unlocks and rewards, the coin formula, combos, time up by mode,
// the chase slider, steering clamps, the tile cycle, the spawn delay and the crash thresholds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceRuleTests
{
	/// <summary>
	/// Read through Race, so each access sees the instances of the scene loaded last.
	/// </summary>
	static BikeManager Bike { get { return Race.Bike; } }
	static GameManager Gm { get { return Race.Gm; } }

	// The newest unlocked mission pays its first-clear reward (x) and moves the unlock on; replaying
	// a cleared one pays y and lowers nothing; daily missions pay their reward and advance.
	[Theory]
	[InlineData(1, 2, 2, 3, "YES", 500)]
	[InlineData(1, 3, 2, 3, "OK", 50)]
	[InlineData(1, 5, 2, 5, "OK", 50)]
	[InlineData(5, 3, 3, 4, "YES", 1500)]
	public void ACompletedMissionUnlocksOnlyForwardAndPaysItsReward(int mode, int unlocked, int mission, int after, string acc, int reward)
	{
		// Career missions (mode 1) keep their unlock under Unlkd_Missions, and every other mode
		// uses Unlkd_DailyMissions; the rows use modes 1 and 5.
		string key = mode == 1 ? MyGamePrefs.Unlkd_Missions : MyGamePrefs.Unlkd_DailyMissions;
		World.Start();
		PlayerPrefs.SetInt(key, unlocked);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, mode);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, mission);
		EngineHost.LoadScene("City_Day");
		EngineHost.Run(3.5f);
		Race.NoTraffic();
		World.Call("GameManager.LevelComplete_In");
		ScoreManager sm = ScoreManager.myScript;
		// Row one clears the newest career mission, 2 of 2: the unlock goes to 3, "YES", 500. Rows
		// two and three replay mission 2 with 3 or 5 unlocked: the unlock is unchanged, "OK", 50.
		// Row four clears daily mission 3 of 3: the unlock goes to 4, "YES", 1500.
		Assert.Equal(after, PlayerPrefs.GetInt(key));
		Assert.Equal(acc, sm.Text_MissionAcc.text);
		Assert.Equal(reward, sm.CoinsMA);
		// Coins are paid the moment the level completes: the seeded 100 plus distance, overtake
		// and high-speed coins plus the mission reward.
		Assert.Equal(100 + sm.Coins_TD + sm.Coins_OT + sm.Coins_HS + reward, World.Coins);
		// The reward label shows its figure only after the 4.5 s count-up.
		EngineHost.Run(4.5f);
		Assert.Equal(reward.ToString(), sm.Text_MACoins.text);
	}

	[Fact]
	public void LevelCoinsAre75AKm10ANearMissAnd5AHighSpeedSecond()
	{
		Race.Ride(2);
		Race.NoTraffic();
		// z 480 reads as 2.4 km, which at 75 coins a km gives 180. Seven near misses at 10 give
		// 70. 12.9 s of high speed at 5 gives 64.5, truncated to 64.
		Race.To(480);
		for (int i = 0; i < 7; i++)
			Gm.Add_NearMiss();
		Gm.HighSpeedTimeInSec = 12.9f;
		World.Call("GameManager.LevelComplete_In");
		// 180 + 70 + 64 = 314 earned, on top of the seeded 100, which is shown as a 414 total.
		Assert.Equal(100 + 180 + 70 + 64, World.Coins);
		EngineHost.Run(4.5f);
		ScoreManager sm = ScoreManager.myScript;
		Assert.Equal("180", sm.Text_TDCoins.text);
		Assert.Equal("70", sm.Text_OTCoins.text);
		Assert.Equal("64", sm.Text_HSCoins.text);
		Assert.Equal("314", sm.Text_TotalCoins.text);
		Assert.Equal("2.4km", sm.Text_TotalDist.text);
		Assert.Equal("7", sm.Text_CloseOvertakes.text);
		Assert.Equal("414", sm.Total_lc_Coins.text);
	}

	[Fact]
	public void TheSecondNearMissMakesACombo()
	{
		Race.Ride(2);
		Race.NoTraffic();
		int score = Gm.GameScore;
		// The first near miss scores 100 and starts no combo. The second adds 200 more (300 in
		// all), sets the combo count to 1 and shows "COMBO X2".
		Gm.Add_NearMiss();
		Assert.Equal(0, Gm.Count_Combo);
		Assert.False(Gm.Combo_Panel.activeSelf);
		Assert.Equal(score + 100, Gm.GameScore);
		Gm.Add_NearMiss();
		Assert.Equal(1, Gm.Count_Combo);
		Assert.True(Gm.Combo_Panel.activeSelf);
		Assert.Equal("COMBO X2", Gm.Text_Combo.text);
		Assert.Equal(score + 300, Gm.GameScore);
	}

	// Time trial completes, a career mission fails, an escape-within-time chase completes (its
	// timer is the bike's).
	[Theory]
	[InlineData(3, 1, "GameManager", 98.5f, GameManager.GameState.LevelComplete)]
	[InlineData(1, 2, "GameManager", 94.5f, GameManager.GameState.LevelFail)]
	[InlineData(1, 10, "BikeManager", 42.5f, GameManager.GameState.LevelComplete)]
	public void TimeUpEndsTheRideByMode(int mode, int mission, string timer, float skip, GameManager.GameState end)
	{
		Race.Ride(mode, mission);
		Race.NoTraffic();
		// 1 s left.
		World.Call(timer + ".AddTimeToTimer " + (-skip).ToString(System.Globalization.CultureInfo.InvariantCulture));
		EngineHost.Run(0.5f);
		Assert.Equal(GameManager.GameState.GamePlay, Gm.CurrentGameState);
		Assert.Equal("00:01", World.Label("Text_Timer"));
		EngineHost.Run(1f);
		Assert.Equal(end, Gm.CurrentGameState);
		// A fail shows the fail button panel; a completion shows the complete panel.
		Assert.True(World.Obj(end == GameManager.GameState.LevelFail ? "BtnPanel_LF" : "BtnPanel_LC").activeSelf);
	}

	[Fact]
	public void TheChaseSliderFillsWhileSpeedingUpHoldsWhenSteadyAndDrainsWhenSlow()
	{
		// Mission 15 is a chase; riding past z 78 brings up the slider.
		Race.Ride(1, 15);
		Race.NoTraffic();
		Slider slider = World.Obj("Slider_PoliceChase").GetComponent<Slider>();
		World.Do("key UpArrow down");
		EngineHost.Run(2.5f);
		Race.To(78);
		EngineHost.Run(1f);
		// After 1 s of speeding up past z 78, the slider sits near 0.3.
		Assert.InRange(slider.value, 0.29f, 0.31f);
		World.Do("key UpArrow up");
		EngineHost.Run(0.2f);
		// With the key released, speed stays above 60 and the slider holds to three decimals.
		float held = slider.value;
		EngineHost.Run(0.5f);
		Assert.True(Bike.BikeCurrentSpeed > 60);
		Assert.Equal(held, slider.value, 3);
		World.Do("key DownArrow down");
		EngineHost.Run(1f);
		// Under the limit it drains 0.05 a second, at the bike's slowest 0.1.
		Assert.InRange(held - slider.value, 0.02f, 0.05f);
		held = slider.value;
		EngineHost.Run(0.5f);
		// At the bike's slowest, 0.1 a second for 0.5 s drains 0.05.
		Assert.Equal(held - 0.05f, slider.value, 2);
	}

	[Fact]
	public void AFullChaseSliderHeldForTheTargetTimeEscapes()
	{
		Race.Ride(1, 15);
		Race.NoTraffic();
		World.Do("key UpArrow down");
		EngineHost.Run(2.5f);
		Race.To(78);
		Slider slider = World.Obj("Slider_PoliceChase").GetComponent<Slider>();
		// Frames run until the slider fills, capped at 30 s of game time. 2.5 s full is not yet an
		// escape, while 3.1 s is.
		while (slider.value < 1 && Time.time < 30)
			EngineHost.Frame();
		EngineHost.Run(2.5f);
		Assert.Equal(GameManager.GameState.GamePlay, Gm.CurrentGameState);
		EngineHost.Run(0.6f);
		Assert.Equal(GameManager.GameState.LevelComplete, Gm.CurrentGameState);
	}

	[Theory]
	[InlineData(350f, 350f)]
	[InlineData(10f, 10f)]
	[InlineData(300f, 340f)]
	[InlineData(90f, 20f)]
	public void ClampAngleKeepsAnglesAcrossTheWrap(float angle, float clamped)
	{
		// Angles are read on the 0–360 wrap. 350 (−10) and 10 lie inside ±20 and are kept. 300
		// (−60) clamps to −20, returned as 340, and 90 clamps to 20.
		Assert.Equal(clamped, BikeManager.ClampAngle(angle, -20, 20), 3);
	}

	[Fact]
	public void TilesCycleNormalSpecialThenTheSet()
	{
		Race.Ride(4, seconds: 0.5f);
		List<string> laid = new List<string>();
		for (int i = 0; i < 9; i++)
		{
			float z = Gm.CurrenTile.transform.position.z;
			// Each AlignTile lays the next tile 100 ahead of the previous one. Nine calls give
			// three design tiles, two special tiles and the three-part set, then Design0 again.
			Gm.AlignTile();
			laid.Add(Gm.CurrenTile.name);
			Assert.Equal(z + 100, Gm.CurrenTile.transform.position.z);
		}
		Assert.Equal(new[] { "Tile_Design0", "Tile_Design1", "Tile_Design2", "Tile_Special0", "Tile_Special1",
			"Tile_SetEntry", "Tile_SetMiddle", "Tile_SetExit", "Tile_Design0" }, laid);
		// The set's entry tile is switched off once passed, while its exit stays on.
		Assert.False(World.Obj("Tile_SetEntry").activeSelf);
		Assert.True(World.Obj("Tile_SetExit").activeSelf);
	}

	[Theory]
	[InlineData(29f, 1.52f)]
	[InlineData(200f, 3f)]
	public void SpawnDelayFollowsTheSpeedUpToTheMaximum(float speed, float delay)
	{
		Race.Ride(2, seconds: 0.5f);
		// Speed 29 gives a delay of 1.52; speed 200 stops at the 3 s maximum.
		Assert.Equal(delay, World.Find<AIGenerationHandler>().ReScaleSpawnDelay(speed), 2);
	}

	// The two-lane serial spawner places a pair, then waits the spawn delay for the next.
	[Fact]
	public void TheSerialSpawnerPlacesAPairEachSpawnDelay()
	{
		Race.Ride(4, seconds: 0.5f);
		AIGenerationHandler gen = World.Find<AIGenerationHandler>();
		gen.m_WayMode = AIGenerationHandler.e_WayMode.Two_Way;
		int Cars() { return EngineHost.SceneObjects().Count(g => g.activeSelf && g.CompareTag("AI_Vehicle") && g.name.EndsWith("(Clone)")); }
		// Frames run until the first cars appear, and they arrive as two at once.
		while (Cars() == 0)
			EngineHost.Frame();
		Assert.Equal(2, Cars());
		Assert.Equal(gen.ReScaleSpawnDelay(Bike.BikeCurrentSpeed), gen.SpawnDelay);
		// 0.05 s before the delay ends there are still two cars, and 0.05 s after there are four.
		// So the next pair waits SpawnDelay, the value ReScaleSpawnDelay gives for the speed at
		// spawn time.
		EngineHost.Run(gen.SpawnDelay - 0.05f);
		Assert.Equal(2, Cars());
		EngineHost.Run(0.1f);
		Assert.Equal(4, Cars());
	}

	[Theory]
	[InlineData(true, 66f, true)]
	[InlineData(true, 65f, false)]
	[InlineData(false, 71f, true)]
	[InlineData(false, 70f, false)]
	public void ContactCrashesOnlyAboveItsThreshold(bool traffic, float speed, bool crash)
	{
		Race.Ride(2);
		Race.NoTraffic();
		// Contact is staged directly: a parked car in the outer right lane, a throttle input of 5
		// and a forced speed. Traffic crashes above 65 and the road side above 70, and the rows
		// sit on each side of both limits.
		GameObject car = Race.Car(3.9f, 30);
		BikeControls.myScript.AccelInputValue = 5;
		Bike.BikeCurrentSpeed = speed;
		if (traffic)
			Bike.Call_HitAi(car);
		else
			Bike.Call_SideHit();
		Assert.Equal(crash, Bike.CurrentBikeState == BikeManager.Bikestate.BikeCrashed);
		if (crash)
			return;
		// Below the threshold a car slows the bike; the road side cuts the throttle.
		if (traffic)
			Assert.Equal(0.1f, BikeControls.myScript.AccelInputValue);
		else
		{
			// After a side hit, acceleration stays off even when asked for again.
			BikeControls.myScript.Call_Acceleration(true);
			Assert.False(BikeControls.myScript.Is_Accel);
		}
	}
}
