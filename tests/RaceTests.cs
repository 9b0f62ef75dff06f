// The race side of the game, started as the menu starts it:
// the saved mode, mission and bike, then the theme scene; keys, button calls and waits as a player.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shared by the race tests.
static class Race
{
	/// <summary>
	/// Both read the scene's myScript, so after each LoadScene they return that scene's instances.
	/// </summary>
	public static BikeManager Bike { get { return BikeManager.myScript; } }
	public static GameManager Gm { get { return GameManager.myScript; } }

	// What the menu saves, then the scene; run seconds (3.5 passes the countdown).
	public static void Ride(int mode, int mission = 1, string scene = "City_Day", float seconds = 3.5f)
	{
		World.Start();
		// Prefs are set after World.Start and before the scene loads, so the race scene reads them
		// as it starts.
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, mode);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, mission);
		EngineHost.LoadScene(scene);
		EngineHost.Run(seconds);
	}

	// No random spawns and no lone car, so only the traffic a test places is on the road.
	public static void NoTraffic()
	{
		AIGenerationHandler gen = World.Find<AIGenerationHandler>();
		// CancelInvoke and StopAllCoroutines stop the spawner's pending spawns. Then the lone car
		// and every AI_Vehicle in the scene are switched off.
		gen.CancelInvoke();
		gen.StopAllCoroutines();
		World.Obj("AI_LoneCar").SetActive(false);
		// ToList fixes the set of cars before any of them is switched off.
		foreach (GameObject car in EngineHost.SceneObjects().Where(g => g.CompareTag("AI_Vehicle")).ToList())
			car.SetActive(false);
	}

	// A pooled vehicle parked (not driving) at x, dz ahead of the bike.
	public static GameObject Car(float x, float dz)
	{
		// A copy of AI_Vehicles[0] at height 0.25. A maximum speed of 0 and a disabled AIHandler
		// keep it from driving or changing lanes. The tests place cars in lanes at x ±1.3 and
		// ±3.9.
		GameObject car = Object.Instantiate(AIPooling.myScript.AI_Vehicles[0], new Vector3(x, 0.25f, Bike.transform.position.z + dz), Quaternion.identity);
		car.GetComponent<HR_TrafficCar>().maximumSpeed = 0;
		car.GetComponent<AIHandler>().enabled = false;
		return car;
	}

	// The bike moved along the road (as if it had ridden there) and a frame run.
	public static void To(float z)
	{
		// Only z moves: x is kept and y set to 0. The frame lets tile, checkpoint and distance
		// checks see the new z.
		Bike.transform.position = new Vector3(Bike.transform.position.x, 0, z);
		EngineHost.Frame();
	}

	/// <summary>
	/// Used for HUD panels that slide along x or scale in and out.
	/// </summary>
	public static float X(string name) { return World.Obj(name).transform.localPosition.x; }
	public static float Scale(string name) { return World.Obj(name).transform.localScale.x; }
}

public class RaceTests
{
	static BikeManager Bike { get { return Race.Bike; } }
	static GameManager Gm { get { return Race.Gm; } }

	[Fact]
	public void CountdownThenTheSavedBikeRidesInTheSavedMode()
	{
		World.Start();
		PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, 3);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, 3);
		EngineHost.LoadScene("Desert_Night");
		// One frame after the load, the countdown shows 3, the saved bike 3 is spawned and
		// followed by BikeCamera, and the controls are still off.
		EngineHost.Frame();
		Assert.Equal("3", World.Label("Text_Counting"));
		Assert.StartsWith("PlayerBike_3", Gm.PlayerBike_Clone.name);
		Assert.Same(Gm.PlayerBike_Clone.transform, World.Find<BikeCamera>().target);
		Assert.Equal(BikeManager.Bikestate.None, Bike.CurrentBikeState);
		Assert.False(World.Obj("Panel_BikeControls").activeSelf);
		// By 3.1 s the label reads GO, the bike moves in mode 3 (the time trial) and the controls
		// appear.
		EngineHost.Run(3.1f);
		Assert.Equal("GO", World.Label("Text_Counting"));
		Assert.Equal(BikeManager.Bikestate.BikeMoving, Bike.CurrentBikeState);
		Assert.Equal(GameManager.GameModes.TimeTrail, Gm.GameMode);
		Assert.True(World.Obj("Panel_BikeControls").activeSelf);
		// 1.5 s later the countdown label is gone, so Label returns null, and the pause button and
		// timer panel have slid to x 480 and 355.
		EngineHost.Run(1.5f);
		Assert.Null(World.Label("Text_Counting"));
		Assert.Equal(480f, Race.X("Btn_Pause"), 1);
		Assert.Equal(355f, Race.X("Panel_Time"), 1);
		Assert.True(HR_GamePlayHandler.Instance.gameStarted);
		// The camera follows the bike.
		Assert.Equal(Bike.transform.position.z - World.Find<BikeCamera>().distance, World.Find<BikeCamera>().transform.position.z, 1);
	}

	[Fact]
	public void KeysAccelerateSteerAndBrakeTheBike()
	{
		Race.Ride(2);
		Race.NoTraffic();
		World.Do("key UpArrow down");
		EngineHost.Run(3f);
		// The speed label's first word is the number. 3 s of throttle puts it between 60 and 100,
		// and the nitro and wheelie bars start to fill.
		int fast = int.Parse(World.Label("Text_Speed").Split(' ')[0]);
		Assert.InRange(fast, 60, 100);
		Assert.EndsWith(" km", World.Label("Text_Distance"));
		Assert.True(World.Obj("NitroFillBar").GetComponent<Image>().fillAmount > 0);
		Assert.True(World.Obj("WheelieFillBar").GetComponent<Image>().fillAmount > 0);
		// Pressing left for 1 s takes the bike left of x 0.
		World.Do("press LeftArrow 1");
		Assert.True(Bike.transform.position.x < 0);
		// Left of the centre line is the opposite side: its timer runs.
		Assert.EndsWith("s", World.Label("Text_OppSide"));
		World.Do("key UpArrow up");
		// One second of braking takes more than 20 off the speed.
		World.Do("key DownArrow down");
		EngineHost.Run(1f);
		Assert.True(int.Parse(World.Label("Text_Speed").Split(' ')[0]) < fast - 20);
	}

	[Fact]
	public void OnThePhoneTiltAndTheDraggedHandleSteer()
	{
		// The same scene is ridden with steering 0 (tilt) and steering 2 (handle). Android is set
		// before each load, so the scene starts with phone controls.
		foreach (int steering in new[] { 0, 2 })
		{
			World.Start();
			Application.platform = RuntimePlatform.Android;
			PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, 4);
			PlayerPrefs.SetInt(MyGamePrefs.SteeringType, steering);
			EngineHost.LoadScene("City_Day");
			EngineHost.Run(3.5f);
			Race.NoTraffic();
			if (steering == 0)
				World.Do("tilt -0.5");
			else
			{
				// World.Do returns an error text for an object without a slider and "" on success.
				// The handle's slider is Slider_Handle, moved to −3 and applied by
				// Call_TurnFromHandle.
				Assert.Equal("no slider on an object named Handle", World.Do("slide Handle -1"));
				Assert.Equal("", World.Do("slide Slider_Handle -3"));
				World.Call("BikeControls.Call_TurnFromHandle true");
			}
			EngineHost.Run(2f);
			Assert.True(Bike.transform.position.x < 0, "steering " + steering);
		}
	}

	[Fact]
	public void TheSavedControlSchemePicksTheButtonsAndTheyRide()
	{
		World.Start();
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, 4);
		// Acceleration and steering type 1 give steering buttons, no accelerate buttons and a left
		// brake.
		PlayerPrefs.SetInt(MyGamePrefs.AccelarationType, 1);
		PlayerPrefs.SetInt(MyGamePrefs.SteeringType, 1);
		EngineHost.LoadScene("City_Day");
		EngineHost.Run(3.5f);
		Race.NoTraffic();
		Assert.True(World.Obj("Steer_Buttons").activeInHierarchy);
		Assert.False(World.Obj("Steer_Tilt").activeSelf);
		Assert.False(World.Obj("Btn_Accel").activeSelf || World.Obj("Btn_Accel_Right").activeSelf);
		Assert.True(World.Obj("Btn_Brake_Left").activeSelf);
		// Automatic throttle: faster with no key held.
		EngineHost.Run(2f);
		Assert.True(Bike.BikeCurrentSpeed > 60);
		// Turning right for 1 s carries the bike past x 2.5.
		World.Call("BikeControls.Call_BtnTurnRight true");
		EngineHost.Run(1f);
		Assert.True(Bike.transform.position.x > 2.5f);
		float before = BikeControls.myScript.NitroValue;
		// Nitro use starts at once and draws NitroValue down.
		World.Call("BikeControls.Call_Nitro true");
		Assert.True(BikeControls.myScript.Is_NitroUsing);
		Assert.True(BikeControls.myScript.NitroValue < before);
	}

	[Fact]
	public void PassingATileTriggerLaysTheNextTileAhead()
	{
		Race.Ride(4);
		Race.NoTraffic();
		// z 78 passes the start tiles' trigger. Design0 is laid at z 180, Start1 becomes the old
		// tile, and Start0 is switched off and parked at x 1000.
		Race.To(78);
		EngineHost.Run(1f);
		Assert.Equal("Tile_Design0", Gm.CurrenTile.name);
		Assert.True(Gm.CurrenTile.activeSelf);
		Assert.Equal(180f, Gm.CurrenTile.transform.position.z);
		Assert.Equal("Tile_Start1", Gm.OldTile.name);
		Assert.False(World.Obj("Tile_Start0").activeSelf);
		Assert.Equal(1000f, World.Obj("Tile_Start0").transform.position.x);
	}

	[Fact]
	public void ScoreGrowsByTheSpeedBandAndHighSpeedTimeIsShown()
	{
		Race.Ride(4);
		Race.NoTraffic();
		int s0 = Gm.GameScore;
		EngineHost.Run(2f);
		// Below 50: one point every 0.25 s.
		Assert.InRange(Gm.GameScore - s0, 6, 9);
		World.Do("key UpArrow down");
		// Seven seconds of throttle reach at least 100.
		EngineHost.Run(7f);
		Assert.True(World.Find<BikeControl>().speed >= 100);
		int s1 = Gm.GameScore;
		EngineHost.Run(1f);
		// At 100 and above: three points a frame.
		Assert.InRange(Gm.GameScore - s1, 140, 153);
		Assert.Equal(Gm.GameScore.ToString(), World.Label("Text_Score"));
		Assert.True(Gm.HighSpeedTimeInSec > 0.9f);
		// The label is two digits, a colon, digits and "s", in a panel slid to x −419.5.
		Assert.Matches(@"^\d\d:\d+s$", World.Label("Text_HighSpeed"));
		Assert.Equal(-419.5f, Race.X("Panel_HighSpeed"), 1);
	}

	[Fact]
	public void TrafficSpawnsIntoLanesAheadAndDrives()
	{
		// A free ride sets no way: the traffic asset's one way.
		Race.Ride(4, seconds: 6.5f);
		GameObject[] cars = EngineHost.SceneObjects().Where(g => g.activeSelf && g.name.EndsWith("(Clone)") && g.CompareTag("AI_Vehicle")).ToArray();
		Assert.NotEmpty(cars);
		foreach (GameObject car in cars)
		{
			// Within the outer lanes (x ±3.9); a car may be changing lanes.
			Assert.InRange(car.transform.position.x, -4.2f, 4.2f);
			// Every spawned car sits more than 30 ahead of the bike.
			Assert.True(car.transform.position.z > Bike.transform.position.z + 30);
		}
		float z = cars[0].transform.position.z, lone = World.Obj("AI_LoneCar").transform.position.z;
		EngineHost.Run(1f);
		// In 1 s the first car moves more than 5 forward, and the lone car moves exactly 8 to the
		// nearest unit.
		Assert.True(cars[0].transform.position.z > z + 5);
		// The lone car drives too, its wheels turning.
		Assert.Equal(8f, World.Obj("AI_LoneCar").transform.position.z - lone, 0);
		Assert.NotEqual(Quaternion.identity, World.Obj("AI_LoneCar").transform.GetChild(0).localRotation);
	}

	[Fact]
	public void InTwoWayTrafficLeftOfTheCentreLineComesTowardTheBikeAndInOneWayNone()
	{
		// Endless with the menu's way type 2 runs the asset's two way; a free ride its one way.
		foreach (int mode in new[] { 2, 4 })
		{
			Race.Ride(mode);
			Race.NoTraffic();
			// One new car a lane (a pooled one may still be in a manoeuvre from the ride), 10 apart so none sees another.
			GameObject[] cars = new[] { -3.9f, -1.3f, 1.3f, 3.9f }.Select((x, i) =>
				Object.Instantiate(AIPooling.myScript.AI_Vehicles[0], new Vector3(x, 0.25f, Bike.transform.position.z + 60 + 10 * i), Quaternion.identity)).ToArray();
			float[] z = cars.Select(c => c.transform.position.z).ToArray();
			EngineHost.Run(1f);
			for (int i = 0; i < cars.Length; i++)
				Assert.Equal(mode == 2 && i < 2, cars[i].transform.position.z < z[i]);
		}
	}

	[Fact]
	public void ALaneChangeEndsOneLaneOverForCarsOfBothDirections()
	{
		foreach (float side in new[] { -1f, 1f })
		{
			Race.Ride(2);
			Race.NoTraffic();
			// A parked car beside it on the centre line's other side: its rays find only that side
			// taken, so it moves out a lane.
			Race.Car(-side * 1.3f, 40);
			GameObject car = Object.Instantiate(AIPooling.myScript.AI_Vehicles[0], new Vector3(side * 1.3f, 0.25f, Bike.transform.position.z + 40), Quaternion.identity);
			EngineHost.Frame();
			AIHandler ai = car.GetComponent<AIHandler>();
			Assert.Equal(side < 0 ? AIHandler.e_IndicatorState.Left : AIHandler.e_IndicatorState.Right, ai.m_IndicatorState);
			EngineHost.Run(4.5f);
			Assert.Equal(AIHandler.e_IndicatorState.None, ai.m_IndicatorState);
			Assert.Equal(side * 3.9f, car.transform.position.x, 0.1f);
		}
	}

	// Marked for a random lane change, a car alone moves one lane over.
	[Fact]
	public void ARandomLaneChangeEndsOneLaneOver()
	{
		Race.Ride(2);
		Race.NoTraffic();
		GameObject car = Object.Instantiate(AIPooling.myScript.AI_Vehicles[0], new Vector3(1.3f, 0.25f, Bike.transform.position.z + 40), Quaternion.identity);
		car.GetComponent<AIHandler>().m_IndicatorState = AIHandler.e_IndicatorState.Random;
		EngineHost.Run(4.5f);
		// From 1.3 the car ends at either 3.9 or −1.3, and both are 2.6 away.
		Assert.Equal(2.6f, System.Math.Abs(car.transform.position.x - 1.3f), 1);
	}

	[Fact]
	public void NearMissesPopUpAndMakeACombo()
	{
		Race.Ride(2);
		Race.NoTraffic();
		// A parked car in the outer right lane 5 ahead is passed within 2 s. That gives one near
		// miss and a "+100" popup at local x 100.
		Race.Car(3.9f, 5);
		EngineHost.Run(2f);
		Assert.Equal(1, Gm.Count_NearMiss);
		Text popup = World.Find<Text_Up>().transform.GetComponentsInChildren<Text>().First(t => t.name == "Text_NearMiss(Clone)");
		Assert.Equal("+100", popup.text);
		Assert.Equal(100f, popup.transform.localPosition.x);
		// A second parked car at x −1.1 makes the combo, whose bar is still 0.8–1 full.
		Race.Car(-1.1f, 5);
		EngineHost.Run(2f);
		Assert.Equal(2, Gm.Count_NearMiss);
		Assert.Equal("COMBO X2", World.Label("Text_Combo"));
		Assert.InRange(World.Obj("Combo_Bar").GetComponent<Image>().fillAmount, 0.8f, 1f);
	}

	[Fact]
	public void TheHornMovesTheCarAheadAside()
	{
		Race.Ride(2);
		Race.NoTraffic();
		// A parked car in the inner right lane 16 ahead. The horn sound plays while held, and
		// within 1.1 s of release the car has moved to the outer lane at 3.9 and the bike rides
		// on.
		GameObject car = Race.Car(1.3f, 16);
		World.Call("BikeControls.Call_Horn true");
		Assert.True(SoundsManager.myScript.Sound_Horn.GetComponent<AudioSource>().isPlaying);
		World.Call("BikeControls.Call_Horn false");
		EngineHost.Run(1.1f);
		Assert.Equal(3.9f, car.transform.position.x, 2);
		Assert.Equal(BikeManager.Bikestate.BikeMoving, Bike.CurrentBikeState);
	}

	[Fact]
	public void HittingTrafficFastCrashesAndFailsTheRide()
	{
		Race.Ride(2);
		Race.NoTraffic();
		World.Do("key UpArrow down");
		EngineHost.Run(2.5f);
		// After 2.5 s of throttle, a car 3 ahead is hit within 0.2 s, above the traffic crash
		// threshold.
		Race.Car(1.3f, 3);
		EngineHost.Run(0.2f);
		Assert.Equal(BikeManager.Bikestate.BikeCrashed, Bike.CurrentBikeState);
		// The crash swaps to the crash camera and shows the glass crack. The state is still
		// GamePlay, and it turns to LevelFail within 2 s.
		Assert.True(Bike.CrashCamera.GetComponent<Camera>().enabled);
		Assert.False(Bike.MyCamera.GetComponent<Camera>().enabled);
		Assert.True(World.Obj("GlassCrack").activeSelf);
		Assert.Equal(GameManager.GameState.GamePlay, Gm.CurrentGameState);
		EngineHost.Run(2f);
		Assert.Equal(GameManager.GameState.LevelFail, Gm.CurrentGameState);
		Assert.True(World.Obj("BtnPanel_LF").activeSelf);
	}

	[Fact]
	public void FreeRideRespawnsAfterACrash()
	{
		Race.Ride(4);
		Race.NoTraffic();
		World.Do("key UpArrow down");
		EngineHost.Run(2.5f);
		World.Do("key UpArrow up");
		Race.Car(1.3f, 3);
		EngineHost.Run(0.2f);
		Assert.Equal(BikeManager.Bikestate.BikeCrashed, Bike.CurrentBikeState);
		// A free ride ends on no crash: within 2 s the bike is moving again at x 0, with the main
		// camera back, the crack hidden and the state at GamePlay.
		EngineHost.Run(2f);
		Assert.Equal(BikeManager.Bikestate.BikeMoving, Bike.CurrentBikeState);
		Assert.Equal(0f, Bike.transform.position.x);
		Assert.True(Bike.MyCamera.GetComponent<Camera>().enabled);
		Assert.False(World.Obj("GlassCrack").activeSelf);
		Assert.Equal(GameManager.GameState.GamePlay, Gm.CurrentGameState);
	}

	[Fact]
	public void TimeTrialCountsDownFrom100()
	{
		Race.Ride(3);
		// The time trial starts at 01:40, which is 100 s, and reads 01:30 ten seconds later.
		Assert.Equal("01:40", World.Label("Text_Timer"));
		EngineHost.Run(10f);
		Assert.Equal("01:30", World.Label("Text_Timer"));
	}

	[Fact]
	public void ACheckpointAddsTheNextInterval()
	{
		Race.Ride(1, 1);
		Race.NoTraffic();
		// Mission 1's first interval is 25 s. Only CheckPoint_2 is active; passing it at z 246
		// gives 25 − 1 s + 25 = 49, shown as 00:49.
		Assert.Equal("00:25", World.Label("Text_Timer"));
		Assert.Equal("Reach the Checkpoints before the time ends", World.Label("Text_MissionTarget"));
		Assert.True(World.Obj("CheckPoint_2").activeSelf);
		Assert.False(World.Obj("CheckPoint_3").activeSelf);
		Race.To(246);
		EngineHost.Run(1f);
		Assert.Equal("00:49", World.Label("Text_Timer"));
	}

	[Fact]
	public void ACareerMissionShowsItsTaskAndTime()
	{
		Race.Ride(1, 2, seconds: 0.5f);
		// At 0.5 s only mission 2's level object is on. Its target is 11 overtakes in 96 s, and
		// the task panel is up.
		Assert.True(World.Obj("Level_2").activeSelf);
		Assert.False(World.Obj("Level_1").activeSelf);
		Assert.False(World.Obj("LevelManager_DailyMissions").activeSelf);
		Assert.Equal("OverTake 11 Vehicles in 96 Sec", World.Label("Text_MissionTarget"));
		Assert.Equal("0/11", World.Label("Text_OvertakeCount"));
		Assert.Equal(1f, Race.Scale("Panel_Task"), 2);
		// By 4 s the panel has closed and the timer still reads 01:36.
		EngineHost.Run(3.5f);
		Assert.Equal(0f, Race.Scale("Panel_Task"));
		Assert.Equal("01:36", World.Label("Text_Timer"));
	}

	[Fact]
	public void ADailyFuelMissionBurnsFuelAndCompletesAtItsDistance()
	{
		Race.Ride(5, 2);
		Race.NoTraffic();
		Assert.True(World.Obj("LevelManager_DailyMissions").activeSelf);
		Assert.Equal("Ride for 1.5 Km before fuel is exhausted", World.Label("Text_MissionTarget"));
		Image fuel = World.Obj("FuelBar").GetComponent<Image>();
		float f = fuel.fillAmount;
		// One second of riding burns fuel but leaves more than half.
		EngineHost.Run(1f);
		Assert.True(fuel.fillAmount < f && fuel.fillAmount > 0.5f);
		// z 480 read as 2.4 km means 200 units a km, so z 301 passes 1.5 km, and one frame
		// completes the mission.
		Race.To(301);
		EngineHost.Frame();
		Assert.Equal(GameManager.GameState.LevelComplete, Gm.CurrentGameState);
	}

	[Fact]
	public void ReachingTheDestinationCompletesTheMission()
	{
		Race.Ride(1, 1);
		Race.NoTraffic();
		// Race.To's own frame completes the mission at z 749.5, with no further wait.
		Race.To(749.5f);
		Assert.Equal(GameManager.GameState.LevelComplete, Gm.CurrentGameState);
		Assert.Equal("Reched Destination", Gm.Text_MissionState.text);
	}

	[Fact]
	public void SlowInAChaseGetsBusted()
	{
		Race.Ride(1, 5);
		Race.NoTraffic();
		Assert.Equal("Dont get busted until you reach 3 Km", World.Label("Text_MissionTarget"));
		Assert.True(World.Obj("PoliceCar").activeSelf);
		// At z 78, 0.5 s in, the slider reads about 0.2.
		Race.To(78);
		EngineHost.Run(0.5f);
		Slider slider = World.Obj("Slider_PoliceChase").GetComponent<Slider>();
		Assert.True(slider.gameObject.activeSelf);
		Assert.InRange(slider.value, 0.18f, 0.22f);
		// After 1.5 s more, the police car is within −3 to 6 of the bike, and the bike is held at
		// speed 1 with its minimum at 0.
		EngineHost.Run(1.5f);
		// The police car comes back and cuts in beside the bike.
		GameObject police = World.Obj("PoliceCar");
		Assert.True(police.activeSelf);
		Assert.InRange(police.transform.position.z - Bike.transform.position.z, -3f, 6f);
		Assert.Equal(0, Bike.Speed_Minimum);
		Assert.Equal(1f, Bike.BikeCurrentSpeed);
		// Its wheels turn while it cuts in and stop at the bust.
		Transform wheel = police.transform.GetChild(0);
		Quaternion r = wheel.localRotation;
		EngineHost.Run(0.2f);
		Assert.NotEqual(r, wheel.localRotation);
		EngineHost.Run(2f);
		Assert.Equal(GameManager.GameState.LevelFail, Gm.CurrentGameState);
		r = wheel.localRotation;
		EngineHost.Run(0.5f);
		Assert.Equal(r, wheel.localRotation);
	}

	[Fact]
	public void LevelCompleteCountsUpStatsSavesCoinsAndUnlocksTheNextMission()
	{
		World.Start();
		// Signing in first lets the achievement and the best score be recorded.
		World.Call("PlayGameServicesHandler.PlayGamesButtonClick");
		PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, 1);
		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, 1);
		// The interstitial count is taken before the load, so only this ride's ad adds to it.
		int ads = AdNetworkInterstitial.ShownCount;
		EngineHost.LoadScene("City_Day");
		EngineHost.Run(3.5f);
		Race.NoTraffic();
		World.Do("key UpArrow down");
		EngineHost.Run(1f);
		Race.To(740);
		// Frames run until the state leaves GamePlay, which the destination brings just past z
		// 740.
		while (Gm.CurrentGameState == GameManager.GameState.GamePlay)
			EngineHost.Frame();
		Assert.Equal(GameManager.GameState.LevelComplete, Gm.CurrentGameState);
		// Coins are read at the moment of completion, before the count-up; they are already paid.
		int coins = World.Coins;
		EngineHost.Run(4.5f);
		ScoreManager sm = ScoreManager.myScript;
		Assert.Equal("YES", sm.Text_MissionAcc.text);
		Assert.Equal("250", sm.Text_MACoins.text);
		int score = PlayerPrefs.GetInt(MyGamePrefs.MissionHS[0]);
		Assert.True(score > 0);
		Assert.Equal(score.ToString(), sm.Text_Score.text);
		// Distance coins are TravelledDistance × 75, truncated.
		Assert.Equal(((int)(Gm.TravelledDistance * 75)).ToString(), sm.Text_TDCoins.text);
		Assert.Equal(sm.Coins_Total.ToString(), sm.Text_TotalCoins.text);
		Assert.Equal(100 + sm.Coins_Total, coins);
		Assert.Equal(coins.ToString(), sm.Total_lc_Coins.text);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		Assert.Equal(1f, Race.Scale("Btn_Next"), 2);
		Assert.True(World.Obj("Btn_DoubleReward").activeSelf);
		Assert.Equal(ads + 1, AdNetworkInterstitial.ShownCount);
		// One achievement (index 1) and exactly one best score, equal to the new coin balance.
		Assert.Contains(AdsManager.Instance.achievementIDs[1], PlayGames.Achievements);
		Assert.Equal(coins, PlayGames.BestScores.Values.Single());
	}

	[Fact]
	public void PauseStopsTimeAndResumes()
	{
		Race.Ride(3);
		World.Call("GameManager.Call_PauseIn");
		Assert.True(World.Obj("Panel_Pause").activeSelf);
		// While paused, 2 s pass with the timer frozen; the controls sub-panel has its own state.
		string t = World.Label("Text_Timer");
		EngineHost.Run(2f);
		Assert.Equal(t, World.Label("Text_Timer"));
		World.Call("GameManager.Call_PauseCtrlsIn");
		Assert.Equal(GameManager.GameState.PauseCtrls, Gm.CurrentGameState);
		World.Call("GameManager.Call_PauseCtrlsOut");
		World.Call("GameManager.Pause_Out");
		// Pause_Out closes the panel, restores timeScale 1 and restarts the clock.
		Assert.False(World.Obj("Panel_Pause").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		EngineHost.Run(2f);
		Assert.NotEqual(t, World.Label("Text_Timer"));
	}

	[Theory]
	[InlineData("Call_Retry", "SnowLand_Evng", true, false)]
	[InlineData("Call_Home", "Menu_MR", true, false)]
	[InlineData("Call_Next", "Menu_MR", false, true)]
	[InlineData("DummyHome", "MissionSelect", true, false)]
	public void PauseAndEndButtonsLeaveThroughLoading(string button, string scene, bool paused, bool garage)
	{
		// Every row rides SnowLand_Evng. Retry reloads it, Home and Next reach the menu and
		// DummyHome reaches MissionSelect, each through Loading with timeScale back at 1, even
		// from pause.
		Race.Ride(2, scene: "SnowLand_Evng");
		if (paused)
			World.Call("GameManager.Call_PauseIn");
		World.Call("GameManager." + button);
		Assert.Equal("Loading", EngineHost.CurrentScene);
		Assert.Equal(1f, Time.timeScale);
		EngineHost.Run(0.5f);
		Assert.Equal(scene, EngineHost.CurrentScene);
		// Next opens the garage on the menu.
		if (scene == "Menu_MR")
		{
			EngineHost.Run(1.5f);
			// Only Next opens the menu on the garage's bike details.
			Assert.Equal(garage ? 1f : 0f, Race.Scale("Panel_BikeDetails"));
			// The menu's own SoundsManager goes: the kept one stops the race music.
			Assert.Single(EngineHost.SceneObjects(), g => g.GetComponent<SoundsManager>() != null);
			Assert.False(SoundsManager.myScript.Sound_PlayBg.GetComponent<AudioSource>().isPlaying);
		}
	}

	[Fact]
	public void WatchingAVideoResumesTheRide()
	{
		Race.Ride(3);
		WatchVideoToResumePanal panel = World.Find<WatchVideoToResumePanal>();
		// Open shows the canvas, hides the controls and stops both gameStarted and the timer.
		World.Call("WatchVideoToResumePanal.Open");
		Assert.True(panel.GetComponent<Canvas>().enabled);
		Assert.False(World.Obj("Panel_BikeControls").activeSelf);
		Assert.False(HR_GamePlayHandler.Instance.gameStarted);
		string t = World.Label("Text_Timer");
		EngineHost.Run(2f);
		Assert.Equal(t, World.Label("Text_Timer"));
		int watched = AdNetworkRewardedVideo.WatchedCount;
		// Watch counts one video, closes the canvas and brings the controls back. The timer runs
		// at once, while gameStarted returns only within the next 10 s.
		World.Call("WatchVideoToResumePanal.Watch");
		Assert.Equal(watched + 1, AdNetworkRewardedVideo.WatchedCount);
		Assert.False(panel.GetComponent<Canvas>().enabled);
		Assert.True(World.Obj("Panel_BikeControls").activeSelf);
		EngineHost.Run(1f);
		Assert.NotEqual(t, World.Label("Text_Timer"));
		EngineHost.Run(9f);
		Assert.True(HR_GamePlayHandler.Instance.gameStarted);
	}

	[Fact]
	public void DoubleRewardVideoDoublesTheLevelCoins()
	{
		Race.Ride(2);
		Race.NoTraffic();
		Race.To(400);
		World.Call("GameManager.LevelComplete_In");
		EngineHost.Run(4.5f);
		int total = ScoreManager.myScript.Coins_Total, coins = World.Coins;
		Assert.True(total > 0);
		// DoubleCoins pays Coins_Total again at once and hides its button. 1.1 s later the labels
		// show the doubled total and the new balance.
		World.Call("BuyProducts.BtnActToGo DoubleCoins");
		Assert.Equal(coins + total, World.Coins);
		Assert.False(World.Obj("Btn_DoubleReward").activeSelf);
		EngineHost.Run(1.1f);
		Assert.Equal((total * 2).ToString(), ScoreManager.myScript.Text_TotalCoins.text);
		Assert.Equal(World.Coins.ToString(), ScoreManager.myScript.Total_lc_Coins.text);
	}

	[Fact]
	public void StartEffectsEndOnTheirOwn()
	{
		Race.Ride(2, seconds: 0.5f);
		Assert.NotNull(World.Obj("CFX_StartSmoke"));
		// The smoke exists at 0.5 s and has been destroyed by 2.1 s, so Obj returns null; the
		// sparks are switched off.
		EngineHost.Run(1.6f);
		Assert.Null(World.Obj("CFX_StartSmoke"));
		Assert.False(World.Obj("CFX_StartSparks").activeSelf);
	}

	[Fact]
	public void ACapsuleMarksTheMidPointBetweenPlayerAndCar()
	{
		Race.Ride(2, seconds: 0.1f);
		Vector3 mid = World.Obj("Capsule(Clone)").transform.position;
		// Comparing ToString forms compares at the precision Vector3 prints, not exactly.
		Assert.Equal(new Vector3(2.6f, 0.125f, 20f).ToString(), mid.ToString());
	}

	[Fact]
	public void TheSelectedGloveColoursTheHands()
	{
		Race.Ride(2, seconds: 0.1f);
		// Assign_Gloves gives both hand materials the colour of Glove_5's material.
		World.Call("BikeManager.Assign_Gloves");
		Color glove = World.Obj("Glove_5").GetComponent<SkinnedMeshRenderer>().material.color;
		Material[] hands = Bike.PlayerHands.GetComponent<SkinnedMeshRenderer>().materials;
		Assert.Equal(glove, hands[0].color);
		Assert.Equal(glove, hands[1].color);
	}
}
