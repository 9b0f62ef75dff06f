// Builds every race scene: the twelve theme scenes and GameNew_Dummy (the same race plus a
// DummyLevelActivator). The world: the road runs along +z on tiles PositionDiff long, four lanes
// 2.6 wide at x -3.9, -1.3, 1.3, 3.9 (x < 0 is the opposite side), road sides at |x| 5.2; the bike
// starts at PlayerRefObj in lane 2; traffic spawns from lane areas the chase camera carries 60
// ahead of the bike (so they follow its x too: they sit on the lanes while the bike rides a lane). Triggers the bike's rays must not stop at sit on layer 2 (Ignore Raycast);
// traffic sits on layer 8 (DetectAI's Ai_Layer).
using UnityEngine;
using UnityEngine.UI;
using MT = Level_Info.MissionProperties.e_MissionType;
using FT = Level_Info.FuelProperties.e_FuelType;
using CT = PoliceChaseHandler.e_ChaseType;
using B = global::Build;

public static class RaceScene
{
	const int IgnoreRaycast = 2, AILayer = 8;
	const float Lane = 2.6f, StartX = 1.3f, TileLength = 100f, SegmentLength = 250f;

	static GameManager gm;
	static GameObject fuelPanel;
	static Image fuelBar;
	static Slider chaseSlider;

	public static void Build()
	{
		MenuScene.KeptObjects();

		// GameManager comes first: its Start creates the bike, which the other scripts' Start read.
		gm = B.Add<GameManager>(B.Obj("GameManager"));
		gm.PhysicsMat = new PhysicMaterial();
		gm.PlayerRefObj = At(B.Obj("PlayerRefObj"), StartX, 0, 0);
		gm.NewPlayerBikes = B.Many(10, Bike);

		BikeCamera cam = Add<BikeCamera>(B.Obj("BikeCamera"));
		cam.tag = "MainCamera";
		Add<Camera>(cam.gameObject);
		cam.transform.position = new Vector3(StartX, cam.height, -cam.distance);
		cam.transform.rotation = Quaternion.LookRotation(new Vector3(0, -cam.height, cam.distance));
		gm._BikeCamera = cam;

		HR_GamePlayHandler hr = Add<HR_GamePlayHandler>(B.Obj("HR_GamePlayHandler"));
		Add<HR_TrafficPooling>(hr.gameObject);

		Road();
		Hud();
		Traffic(cam);
		EndScreens();
		Extras();

		// Both level managers start inactive; GameManager wakes the one the saved mode needs.
		gm.LevelObj_Missions = Levels("LevelManager_Missions", MyGamePrefs.MissionHS.Length, Career);
		gm.LevelObj_DailyMissions = Levels("LevelManager_DailyMissions", MyGamePrefs.DailyMissionsLevels.Length, Daily);
		if (EngineHost.CurrentScene == "GameNew_Dummy")
		{
			DummyLevelActivator dla = Add<DummyLevelActivator>(B.Obj("DummyLevelActivator"));
			dla.mg_missionlevelManager = gm.LevelObj_Missions;
			dla.mg_dailylevelManager = gm.LevelObj_DailyMissions;
		}
	}

	// ---- small helpers ----
	static T Add<T>(GameObject go) where T : Component { return B.Add<T>(go); }

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		return At(B.Obj(name, parent, active), x, y, z);
	}

	// A box collider object (size in world units at scale 1).
	static GameObject Box(string name, GameObject parent, Vector3 pos, Vector3 size, string tag = "Untagged", int layer = 0, bool trigger = false)
	{
		GameObject go = Obj(name, parent, pos.x, pos.y, pos.z);
		go.tag = tag;
		go.layer = layer;
		BoxCollider box = Add<BoxCollider>(go);
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static Text Txt(string name, GameObject parent, string text = "")
	{
		return B.Text(name, parent, text);
	}

	// A UI panel at local (x, y), scaled s.
	static GameObject Panel(string name, GameObject parent, float x = 0, float y = 0, float s = 1, bool active = true)
	{
		GameObject go = Obj(name, parent, x, y, 0, active);
		go.transform.localScale = new Vector3(s, s, 1);
		Add<Image>(go);
		return go;
	}

	// A button with its caption, scaled s (0 for the ones the end screens scale in).
	static GameObject Btn(string name, GameObject parent, string caption, float s = 1, bool active = true)
	{
		GameObject go = B.Button(name, parent, active).gameObject;
		go.transform.localScale = new Vector3(s, s, 1);
		Txt(name + "_Caption", go, caption);
		return go;
	}

	static GameObject Wheels(GameObject car)
	{
		for (int i = 0; i < 4; i++)
			Obj("Wheel", car, i < 2 ? -0.9f : 0.9f, 0.3f, i % 2 == 0 ? 1.3f : -1.3f).tag = "Wheel";
		return car;
	}

	// ---- the player bikes (prefabs; GameManager instantiates the saved one at PlayerRefObj) ----
	static GameObject Bike(int i)
	{
		GameObject root = EngineHost.Prefab("PlayerBike_" + (i + 1));
		root.tag = "Player";
		BoxCollider box = Add<BoxCollider>(root);
		box.center = new Vector3(0, 1.2f, 0);
		box.size = new Vector3(1.2f, 2.4f, 3f);
		Add<Rigidbody>(root).isKinematic = true;
		Add<BikeControl>(root);
		BikeManager bm = Add<BikeManager>(root);
		bm.MyPlayer = root;
		bm.WheeliePivot = Obj("WheeliePivot", root);
		bm.MyBike = Obj("Bike", bm.WheeliePivot, 0, 0.5f);
		bm.BikeHandle = Obj("Handle", bm.MyBike, 0, 1, 0.6f);
		bm.SpeedMeterStick = Obj("SpeedMeterStick", bm.BikeHandle);
		bm.PlayerHands = Obj("Hands", bm.BikeHandle);
		Add<SkinnedMeshRenderer>(bm.PlayerHands).materials = new[] { new Material(), new Material() };
		bm.RayObj = Obj("RayObj", bm.MyBike, 0, 0.3f, 0.6f);
		bm.MyCamera = Obj("PlayerCamera", root, 0, 2, -3);
		Add<Camera>(bm.MyCamera);
		bm.CrashCamera = Obj("CrashCamera", bm.MyCamera);
		Add<BoxCollider>(bm.CrashCamera).enabled = false;
		Add<Camera>(bm.CrashCamera).enabled = false;
		bm.Cam_NormalPosition = Obj("Cam_NormalPosition", root, 0, 2, -3);
		bm.Cam_PosWheelieLeft = Obj("Cam_PosWheelieLeft", root, -1, 1.5f, -2.5f);
		bm.Cam_PosWheelieLeft.transform.localEulerAngles = new Vector3(10, 15, 0);
		bm.Cam_PosWheelieRight = Obj("Cam_PosWheelieRight", root, 1, 1.5f, -2.5f);
		bm.Cam_PosWheelieRight.transform.localEulerAngles = new Vector3(10, -15, 0);
		// Speed 4 * (Speed_Minimum + input) + 1: 29 at rest, 109 to 145 at full input (BikeControl
		// measures 101 to 135 km/h).
		bm.Speed_Minimum = 7;
		bm.Speed_Max = 20 + i;
		bm.Speed_Up = 60;
		bm.SteerRotationLimit = 10;
		bm.MaxMoveInX = 4.5f;
		bm.SteerSensivity = 2.5f;
		bm.BrakeSensivity = 1;
		bm.MaxTiltRotCamera = 10;
		bm.BikeBrakeEfectDist = 0.15f;
		bm.Is_NeedAI = true;
		// Side rays: traffic in the next lane (2.6 off, 1 wide each side) is 1.6 away, within the
		// near-miss ray (1.7) but outside the contact ray (1.2); the road side is hit beyond |x| 4.
		bm.BikeRay_X = 1.2f;
		bm.BikeRay_Dist = 1.5f;
		bm.MeterMaxAngle = 270;
		return root;
	}

	// ---- road tiles: the bike's forward ray hits a tile's TileTrigger, and AlignTile lays the next tile ahead ----
	static void Road()
	{
		GameObject road = Obj("Road", null);
		gm.PositionDiff = TileLength;
		gm.OldTile = Tile("Tile_Start0", road, -20, true);
		gm.CurrenTile = Tile("Tile_Start1", road, -20 + TileLength, true);
		gm.DesignTiles = B.Many(3, i => Tile("Tile_Design" + i, road));
		gm.SpecialDesignTiles = B.Many(2, i => Tile("Tile_Special" + i, road));
		gm.SpecificDesignSetTiles = new[] { Tile("Tile_SetEntry", road), Tile("Tile_SetMiddle", road), Tile("Tile_SetExit", road) };
		// Three design tiles, then specials until five, then the set (entry, middle, exit).
		gm.SpecialTileInterval = 3;
		gm.SpecialSetTileInterval = 5;
	}

	// A tile spans local z 0 to TileLength; pooled tiles wait inactive, parked aside.
	static GameObject Tile(string name, GameObject road, float z = 0, bool laid = false)
	{
		GameObject tile = Obj(name, road, laid ? 0 : 1000, 0, z, laid);
		Add<MeshRenderer>(tile);
		Box("TileTrigger", tile, new Vector3(0, 1, 5), new Vector3(12, 6, 1), "TileTrigger", 0, true);
		Box("RoadSide_L", tile, new Vector3(-5.7f, 1, TileLength / 2), new Vector3(1, 2, TileLength), "RoadSide_L");
		Box("RoadSide_R", tile, new Vector3(5.7f, 1, TileLength / 2), new Vector3(1, 2, TileLength), "RoadSide_R");
		return tile;
	}

	// ---- HUD ----
	static void Hud()
	{
		GameObject hud = Obj("Canvas_HUD", null);
		Add<Canvas>(hud);
		PlayAreaManager pa = Add<PlayAreaManager>(hud);
		BikeControls bc = Add<BikeControls>(Obj("BikeControls", hud));

		// Panels come in with PlayArea_In (from off screen) and go with PlayArea_Out.
		pa.Btn_Pause = Btn("Btn_Pause", hud, "Pause");
		At(pa.Btn_Pause, 1500, 300, 0);
		pa.Panel_Score = Panel("Panel_Score", hud, -1500, 300);
		pa.Panel_Speed = Panel("Panel_Speed", hud, 1500, -250);
		pa.Panel_Km = Panel("Panel_Km", hud, 1500, -200);
		pa.Panel_Time = Panel("Panel_Time", hud, 1500, 300, 1, false);
		pa.Panel_HighSpeed = Panel("Panel_HighSpeed", hud, -1500, 200);
		pa.Panel_OppSide = Panel("Panel_OppSide", hud, -1500, 150);
		pa.Panel_OverTakes = Panel("Panel_OverTakes", hud, 0, 1500, 1, false);
		pa.Panel_ProgressBar = Panel("Panel_ProgressBar", hud, 0, 1500, 1, false);
		pa.Panel_FuelBar = fuelPanel = Panel("Panel_FuelBar", hud, 1500, 0, 1, false);
		fuelBar = B.Image("FuelBar", fuelPanel);
		pa.Panel_Task = Panel("Panel_Task", hud, 0, 100, 0);
		Txt("Text_MissionTarget", pa.Panel_Task).tag = "MissionTarget";

		// One text per panel, shared by the scripts that write that value.
		pa.Text_Score = gm.ScoreText = bc.Text_Score = Txt("Text_Score", pa.Panel_Score, "0");
		pa.Text_CurrentSpeed = gm.SpeedText = bc.Text_Speed = Txt("Text_Speed", pa.Panel_Speed, "0");
		pa.Text_TravelledDist = gm.DistanceTraveledText = bc.Text_TravelledDistance = Txt("Text_Distance", pa.Panel_Km, "0 km");
		pa.Text_Time = gm.Text_Timer = bc.Text_Timer = Txt("Text_Timer", pa.Panel_Time);
		pa.Text_HighSpeed = gm.HighSpeedText = bc.Text_HighSpeedTime = Txt("Text_HighSpeed", pa.Panel_HighSpeed);
		pa.Text_OppDist = bc.Text_OppDistance = Txt("Text_OppSide", pa.Panel_OppSide);
		pa.Text_OvertakeCount = Txt("Text_OvertakeCount", pa.Panel_OverTakes);

		pa.Slider_ProgressBar = Obj("Slider_ProgressBar", pa.Panel_ProgressBar);
		Add<Slider>(pa.Slider_ProgressBar);
		pa.CheckPoint_Objs = B.Many(7, i => Panel("CheckPoint_" + i, pa.Panel_ProgressBar, 150, 0, 1, false));

		// The on-screen controls: shown from the end of the countdown; the control scheme picks
		// the accelerate, steer and brake buttons.
		gm._BikeControlsUI = Obj("Panel_BikeControls", hud);
		GameObject ui = gm._BikeControlsUI;
		// Every button sits in a panel PlayArea_Out moves off: steering right, the rest left.
		pa.Panel_SideArrows = Obj("Panel_SideArrows", ui);
		GameObject arrows = Obj("Steer_Buttons", pa.Panel_SideArrows);
		Btn("Btn_Left", arrows, "Left");
		Btn("Btn_Right", arrows, "Right");
		GameObject handle = Obj("Steer_Handle", pa.Panel_SideArrows);
		Add<Slider>(Obj("Slider_Handle", handle)).minValue = -1;
		GameObject wide = Obj("Steer_WideButtons", pa.Panel_SideArrows);
		Btn("Btn_Left_Wide", wide, "Left");
		Btn("Btn_Right_Wide", wide, "Right");
		bc.SteerObjects = new[] { Obj("Steer_Tilt", pa.Panel_SideArrows), arrows, handle, wide };
		pa.Panel_Nitro = Panel("Panel_Nitro", ui);
		Btn("Btn_Nitro", pa.Panel_Nitro, "Nitro");
		bc.NitroFillBar = B.Image("NitroFillBar", pa.Panel_Nitro);
		bc.NitroFillBar.fillAmount = 0;
		bc.AccelObjects = new[] { Btn("Btn_Accel", pa.Panel_Nitro, "Accelerate"), Btn("Btn_Accel_Right", pa.Panel_Nitro, "Accelerate") };
		pa.Panel_Wheelie = Panel("Panel_Wheelie", ui);
		Btn("Btn_Wheelie", pa.Panel_Wheelie, "Wheelie");
		bc.WheelieFillBar = B.Image("WheelieFillBar", pa.Panel_Wheelie);
		bc.WheelieFillBar.fillAmount = 0;
		pa.Panel_Horn = Panel("Panel_Horn", ui);
		Btn("Btn_Horn", pa.Panel_Horn, "Horn");
		bc.BrakeObjects = new[] { Btn("Btn_Brake", pa.Panel_Horn, "Brake"), Btn("Btn_Brake_Left", pa.Panel_Horn, "Brake"), Btn("Btn_Brake_Right", pa.Panel_Horn, "Brake") };
		Btn("Btn_LookLeft", pa.Panel_Horn, "Look Left");
		Btn("Btn_LookRight", pa.Panel_Horn, "Look Right");

		// Countdown, near-miss popup, combo bar, police chase slider.
		Tween_Counting tc = Add<Tween_Counting>(hud);
		tc.Panel_Counting = Panel("Panel_Counting", hud, 0, 0, 1, false);
		tc.Text_Counting = Txt("Text_Counting", tc.Panel_Counting);
		Text_Up up = Add<Text_Up>(hud);
		up.Text_Clone = B.Text("Text_NearMiss", hud, "", false).gameObject;
		gm.Combo_Panel = Panel("Combo_Panel", hud, 0, 200, 1, false);
		gm.Combo_Bar = B.Image("Combo_Bar", gm.Combo_Panel).gameObject;
		gm.Text_Combo = Txt("Text_Combo", gm.Combo_Panel);
		chaseSlider = Add<Slider>(Obj("Slider_PoliceChase", hud, 0, 500, 0, false));

		// Pause (the sound button keeps the sound setting GameManager reads).
		GameObject pause = Obj("Canvas_Pause", null);
		Add<Canvas>(pause);
		Add<Tween_Pause>(pause);
		gm.Panel_Pause = Panel("Panel_Pause", pause, 0, 0, 1, false);
		Txt("Text_Paused", gm.Panel_Pause, "Paused");
		Btn("Btn_Resume", gm.Panel_Pause, "Resume");
		Btn("Btn_Retry", gm.Panel_Pause, "Retry");
		Btn("Btn_Home", gm.Panel_Pause, "Home");
		Btn("Btn_Controls", gm.Panel_Pause, "Controls");
		GameObject sound = Btn("Btn_Sound", gm.Panel_Pause, "Sound");
		SoundBtn sb = Add<SoundBtn>(sound);
		sb.SoundString = "GameSounds";
		sb.Btn_Sound = sb.Btn_Switch = sound;
		sb.Text_BtnString = sound.GetComponentInChildren<Text>(true);
		sb.BtnTex_On = new Sprite { name = "Sound_On" };
		sb.BtnTex_Off = new Sprite { name = "Sound_Off" };
		ControlsManager ctl = Add<ControlsManager>(pause);
		ctl.AccelMarks = ctl.SteerMarks = ctl.BrakeMarks = new GameObject[0];
		ctl.SensivitySlider = Add<Slider>(Obj("Slider_Sensivity", gm.Panel_Pause));

		// Watch a video to resume (hidden by its Start until Open).
		GameObject watch = Obj("WatchVideoToResume", null);
		Add<Canvas>(watch);
		gm.WatchVideoToResumePanal = Add<WatchVideoToResumePanal>(watch);
		Txt("Text_WatchVideo", watch, "Watch a video to resume the ride?");
		Btn("Btn_Watch", watch, "Watch");
		Btn("Btn_Close", watch, "No Thanks");
	}

	// ---- traffic: lane areas ride 60 ahead on the chase camera; pooled vehicles and a lone car ----
	static void Traffic(BikeCamera cam)
	{
		AIGenerationHandler gen = Add<AIGenerationHandler>(B.Obj("AIGenerationHandler"));
		gen.m_WayMode = AIGenerationHandler.e_WayMode.One_Way;
		gen.MinSpawnDelay = 1.5f;
		gen.MaxSpawnDelay = 3f;
		gen.Min_State_Set_Delay = 5;
		gen.Max_State_Set_Delay = 10;
		// The camera looks down at the bike from behind; children undo that tilt so the areas sit
		// level on the road, whole lanes to either side of the bike (on the lanes while it rides one).
		Quaternion undo = Quaternion.Inverse(cam.transform.rotation);
		gen.Lane_SpawnArea = B.Many(4, i =>
		{
			GameObject area = Box("Lane_SpawnArea" + i, cam.gameObject, Vector3.zero, new Vector3(0.4f, 1, 6), "Untagged", IgnoreRaycast, true);
			area.transform.localPosition = undo * new Vector3((i - 1.5f) * Lane - StartX, 0.75f - cam.height, 60 + cam.distance);
			area.transform.localRotation = undo;
			Add<MeshRenderer>(area);
			Add<DetectAI>(area).Ai_Layer = 1 << AILayer;
			return area;
		});
		GameObject outside = Box("OutSide", cam.gameObject, Vector3.zero, new Vector3(12, 4, 10), "OutSide", IgnoreRaycast, true);
		outside.transform.localPosition = undo * new Vector3(0, 0.75f - cam.height, 60 + cam.distance);
		outside.transform.localRotation = undo;

		AIPooling pool = Add<AIPooling>(Obj("AIPooling", null, 0, 0, -1000));
		pool.AI_Vehicles = new[] { Vehicle("AI_Car", 4, 30), Vehicle("AI_Van", 5, 25), Vehicle("AI_Truck", 7, 20) };

		// The lone vehicle AIController drives (GameManager shows it when the countdown starts).
		GameObject lone = Wheels(Box("AI_LoneCar", null, new Vector3(3.9f, 0.25f, 40), new Vector3(2, 1.5f, 4), "AI_Vehicle", AILayer));
		lone.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
		lone.SetActive(false);
		Add<HR_TrafficCar>(lone).maximumSpeed = 0;
		AIController ai = Add<AIController>(lone);
		ai.mf_Speed = 8;
		ai.mf_Distance = 20;
		ai.mi_TyreRotationSpeed = 360;
		ai.mg_LeftIndicator = Obj("Indicator_L", lone, -1, 0.5f, -2, false);
		ai.mg_RightIndicator = Obj("Indicator_R", lone, 1, 0.5f, -2, false);
		gm.AI_Objects = new[] { lone };

		FindMidPoint mid = Add<FindMidPoint>(B.Obj("FindMidPoint"));
		mid.mt_player = gm.PlayerRefObj.transform;
		mid.mt_enemy = lone.transform;
		mid.mprefab_Capsule = EngineHost.Prefab("Capsule");
		Add<MeshRenderer>(mid.mprefab_Capsule);
	}

	// A traffic vehicle prefab, 2 wide; HR_TrafficCar drives it (km/h) and AIHandler adds its own
	// speed and lane changes.
	static GameObject Vehicle(string name, float length, float kmh)
	{
		GameObject car = EngineHost.Prefab(name);
		car.tag = "AI_Vehicle";
		car.layer = AILayer;
		BoxCollider box = Add<BoxCollider>(car);
		box.center = new Vector3(0, 0.5f, 0);
		box.size = new Vector3(2, 1.5f, length);
		Add<MeshRenderer>(car);
		HR_TrafficCar hr = Add<HR_TrafficCar>(car);
		hr.maximumSpeed = kmh;
		hr.laneWidth = Lane;
		AIHandler ai = Add<AIHandler>(car);
		ai.mf_avgSpeed = 3;
		ai.mf_topSpeed = 6;
		ai.mi_TyreRotationSpeed = 360;
		// Rays from the centre: a car in the next lane is 1.6 away and the road side 1.3 from an outer
		// lane, both within 3.8; two lanes over (4.2) and the far road side (3.9) are not. Ahead, the
		// ray leaves the vehicle's own box and sees a vehicle up to 3.8 - length / 2 in front.
		ai.mf_rayCasteLength = 3.8f;
		ai.mf_movePathX = Lane;
		ai.mg_LeftIndicator = Obj("Indicator_L", car, -1, 0.5f, -length / 2, false);
		ai.mg_RightIndicator = Obj("Indicator_R", car, 1, 0.5f, -length / 2, false);
		return Wheels(car);
	}

	// ---- level complete / fail screens ----
	static void EndScreens()
	{
		GameObject lc = Obj("Canvas_LC", null);
		Add<Canvas>(lc);
		gm.Canvas_LC = lc;
		Tween_LC t = Add<Tween_LC>(lc);
		ScoreManager sm = Add<ScoreManager>(lc);
		Add<BuyProducts>(lc);
		t.AlphaBG = Panel("AlphaBG", lc, 0, 0, 1, false);
		t.Ttl = Obj("Ttl", lc, 0, 250);
		t.Ttl.transform.localScale = Vector3.zero;
		gm.Text_MissionState = Txt("Text_MissionState", t.Ttl);
		t.TopBar = Panel("TopBar", lc, -1500, 300);
		t.DownBar = Panel("DownBar", lc, 1500, -300);
		t.Icon = Panel("Icon", lc, 0, 150, 0);
		t.Panle_LevelBar = Panel("Panel_LevelBar", lc, -1500, 200);
		t.Panel_Alpha = Panel("Panel_Alpha", lc);
		t.Panel_Alpha.GetComponent<Image>().color = new Color(0, 0, 0, 0);
		t.Panel_TS = Panel("Panel_TS", lc, 0, 100, 0);
		sm.Text_Score = Stat(t.Panel_TS, "Score");
		t.Panel_TD = Panel("Panel_TD", lc, -1500, 50);
		sm.Text_TotalDist = Stat(t.Panel_TD, "Distance");
		sm.Text_TDCoins = Txt("Text_TDCoins", t.Panel_TD);
		t.Panel_CO = Panel("Panel_CO", lc, -1500, 0);
		sm.Text_CloseOvertakes = Stat(t.Panel_CO, "Near Misses");
		sm.Text_OTCoins = Txt("Text_OTCoins", t.Panel_CO);
		t.Panel_HS = Panel("Panel_HS", lc, -1500, -50);
		sm.Text_HighSpeed = Stat(t.Panel_HS, "High Speed");
		sm.Text_HSCoins = Txt("Text_HSCoins", t.Panel_HS);
		t.Panel_OD = Panel("Panel_OD", lc, -1500, -100);
		sm.Text_OppDirection = Stat(t.Panel_OD, "Opposite Side");
		sm.Text_ODCoins = Txt("Text_ODCoins", t.Panel_OD);
		t.Panel_MS = Panel("Panel_MS", lc, -1500, -150);
		sm.Text_MissionAcc = Stat(t.Panel_MS, "Mission");
		sm.Text_MACoins = Txt("Text_MACoins", t.Panel_MS);
		t.Panel_TC = Panel("Panel_TC", lc, 0, -200, 0);
		sm.Text_TotalCoins = Stat(t.Panel_TC, "Coins");
		t.TotalCons_Top = Panel("TotalCons_Top", lc, 300, 300, 0);
		sm.Total_lc_Coins = Stat(t.TotalCons_Top, "Total Coins");
		t.GlassCrack = Panel("GlassCrack", lc, 0, 0, 1, false);

		gm.BtnPanel_LC = Obj("BtnPanel_LC", lc, 0, 0, 0, false);
		t.Btn_Next = Btn("Btn_Next", gm.BtnPanel_LC, "Next", 0);
		t.Btn_Home = Btn("Btn_Home", gm.BtnPanel_LC, "Home", 0);
		t.Btn_Retry = Btn("Btn_Retry", gm.BtnPanel_LC, "Retry", 0);
		t.Btn_Doublereward = Btn("Btn_DoubleReward", gm.BtnPanel_LC, "Double Reward", 1, false);
		t.Btn_Share = Btn("Btn_Share", gm.BtnPanel_LC, "Share", 1, false);
		t.Share_Btn = Btn("Share_Btn", gm.BtnPanel_LC, "Share on Facebook", 0);
		t.Btn_MG = Btn("Btn_MoreGames", gm.BtnPanel_LC, "More Games", 0);
		t.Btn_Unlock = Btn("Btn_Unlock", gm.BtnPanel_LC, "Unlock All Bikes", 0);
		t.Btn_like_lc = Btn("Btn_Like", gm.BtnPanel_LC, "Like", 0);
		gm.Btn_Panel_LF = Obj("BtnPanel_LF", lc, 0, 0, 0, false);
		t.Btn_HomeLF = Btn("Btn_HomeLF", gm.Btn_Panel_LF, "Home", 0);
		t.Btn_RetryLF = Btn("Btn_RetryLF", gm.Btn_Panel_LF, "Retry", 0);
		t.Btn_MGLF = Btn("Btn_MoreGamesLF", gm.Btn_Panel_LF, "More Games", 0);
		t.FreeBtnLF = Btn("Btn_FreeCoinsLF", gm.Btn_Panel_LF, "Free Coins", 1, false);
		t.ShareBtn_Fail = Btn("Btn_ShareLF", gm.Btn_Panel_LF, "Share", 0);
	}

	// A stat line: its caption and the value text the score screen counts up.
	static Text Stat(GameObject panel, string caption)
	{
		Txt(panel.name + "_Caption", panel, caption);
		return Txt("Text_" + panel.name.Substring(panel.name.IndexOf('_') + 1), panel);
	}

	// ---- gloves, effects, the pickup value input (a debug part: it sets the bike's mf_pickupValue) ----
	static void Extras()
	{
		GameObject pickup = Obj("PickupInput", null);
		Add<InputFromUser>(pickup).mainInputField = Add<InputField>(pickup);
		GlovesManager gloves = Add<GlovesManager>(B.Obj("GlovesManager"));
		gloves.PlayaerGloves = B.Many(6, i =>
		{
			GameObject g = Obj("Glove_" + (i + 1), gloves.gameObject);
			Add<SkinnedMeshRenderer>(g).material = new Material { name = "Glove_" + (i + 1), color = new Color(i / 6f, 1 - i / 6f, 0.5f) };
			return g;
		});
		Effect("CFX_StartSmoke", false);
		Effect("CFX_StartSparks", true);
	}

	static void Effect(string name, bool onlyDeactivate)
	{
		GameObject fx = Obj(name, null, StartX, 0, 2);
		Add<ParticleSystem>(fx).duration = 1.5f;
		Add<CFX_AutoDestructShuriken>(fx).OnlyDeactivate = onlyDeactivate;
	}

	// ---- missions ----
	static GameObject Levels(string name, int count, System.Action<Level_Info, int> setup)
	{
		GameObject manager = Obj(name, null, 0, 0, 0, false);
		LevelManager lm = Add<LevelManager>(manager);
		lm.LevelObjs = B.Many(count, i =>
		{
			GameObject level = Obj("Level_" + (i + 1), manager, 0, 0, 0, false);
			Level_Info li = Add<Level_Info>(level);
			li.m_TimeBasedInfo = new Level_Info.TimeBasedProperties { mi_Timeintervels = new int[0] };
			li.m_missionInfo = new Level_Info.MissionProperties();
			li.m_PoliceChaseInfo = new Level_Info.PoliceChaseProperties();
			li.m_FuelInfo = new Level_Info.FuelProperties { mg_FuelObj = fuelPanel, im_FuelIndicator = fuelBar };
			setup(li, i);
			return level;
		});
		return manager;
	}

	// Career mission n = i + 1 follows the menu's task list: time based, overtakes, earn, combos,
	// police chase, in turn.
	static void Career(Level_Info li, int i)
	{
		li.m_WayMode = i % 2 == 1 ? Level_Info.e_WayMode.TwoWay : Level_Info.e_WayMode.OneWay;
		switch (i % 5)
		{
			case 0: Timed(li, 2 + i / 10, 25 - i / 5); break;
			case 1: Mission(li, MT.OverTake, 10 + i, 30 + 6 * (10 + i)); break;
			case 2: Mission(li, MT.Earn, 1000 + 250 * i, 60 + i); break;
			case 3: Mission(li, MT.Combos, 3 + i / 5, 60 + 10 * (3 + i / 5)); break;
			default: Police(li, (CT)(i / 5 % 3), 3 + i / 10, 40 + i / 2); break;
		}
	}

	// Daily mission d = i + 1: reach a distance, fuel (distance or checkpoint), time based,
	// overtakes, earn, combos, police chase, in turn; the way mode follows DailyMissionsLevels.
	static void Daily(Level_Info li, int i)
	{
		li.m_WayMode = MyGamePrefs.DailyMissionsLevels[i][2] == '2' ? Level_Info.e_WayMode.TwoWay : Level_Info.e_WayMode.OneWay;
		int round = i / 8;
		switch (i % 8)
		{
			case 0: Mission(li, MT.DestinationReachinKM, 1 + round, 60 + 30 * (1 + round)); break;
			case 1: Fuel(li, FT.ReachKmsWithinFuelLimit, 1.5f + 0.5f * round, 0.6f); break;
			case 2: Fuel(li, FT.ReachCheckPointWithinFuelLimit, 2 + 0.5f * round, 0.5f); break;
			case 3: Timed(li, 2, 25); break;
			case 4: Mission(li, MT.OverTake, 5 + 2 * round, 30 + 6 * (5 + 2 * round)); break;
			case 5: Mission(li, MT.Earn, 1500 + 500 * round, 60); break;
			case 6: Mission(li, MT.Combos, 2 + round, 60 + 10 * (2 + round)); break;
			default: Police(li, round % 2 == 0 ? CT.DriveFast : CT.ReachDestination, 3, 0); break;
		}
	}

	// Reach the destination through the checkpoints: the start and each LoadTime checkpoint add
	// the next time interval (the start and the first checkpoint both add the first).
	static void Timed(Level_Info li, int checkpoints, int seconds)
	{
		li.m_LevelType = Level_Info.e_LevelType.TimeBased;
		li.m_TimeBasedInfo.mi_Timeintervels = B.Many(checkpoints, i => seconds);
		for (int i = 1; i <= checkpoints; i++)
			Add<LoadTime>(Box("CheckPoint_" + i, li.gameObject, new Vector3(0, 1, i * SegmentLength), new Vector3(12, 6, 2), "Untagged", IgnoreRaycast, true));
		Destination(li, (checkpoints + 1) * SegmentLength);
	}

	// The mission time is the one time interval the timer loads.
	static void Mission(Level_Info li, MT type, int target, int seconds)
	{
		li.m_LevelType = Level_Info.e_LevelType.MissionBased;
		li.m_missionInfo.m_MissionType = type;
		li.m_missionInfo.mi_Target = target;
		li.m_missionInfo.mi_MissionTime = seconds;
		li.m_TimeBasedInfo.mi_Timeintervels = new[] { seconds };
	}

	static void Fuel(Level_Info li, FT type, float km, float fuel)
	{
		li.m_LevelType = Level_Info.e_LevelType.FuelBased;
		li.m_FuelInfo.m_FuelType = type;
		li.m_FuelInfo.mi_TargetKMs = km;
		li.m_FuelInfo.mf_FuelVal = fuel;
		if (type == FT.ReachCheckPointWithinFuelLimit)
			Destination(li, km * 200);
	}

	// The chase starts at a trigger 80 ahead (the bike is up to speed by then); the police car
	// waits beside it. ReachDestination ends at km (the text reads it from the fuel settings);
	// EscapeWithInTime escapes when the timer (seconds) runs out.
	static void Police(Level_Info li, CT type, float km, int seconds)
	{
		li.m_LevelType = Level_Info.e_LevelType.PoliceChase;
		GameObject chase = Box("PoliceChase", li.gameObject, new Vector3(0, 1, 80), new Vector3(12, 6, 2), "Untagged", IgnoreRaycast, true);
		chase.SetActive(false);
		PoliceChaseHandler pc = Add<PoliceChaseHandler>(chase);
		pc.m_chaseType = type;
		pc.mslider_PoliceChaseSlider = chaseSlider;
		pc.mf_SpeedLimit = 60;
		pc.mf_SpeedMaintainTargetTime = 3;
		pc.mg_PoliceVehicle = Wheels(Obj("PoliceCar", li.gameObject, -6.5f, 0.25f, 75, false));
		Add<PoliceCarBehaviour>(pc.mg_PoliceVehicle);
		li.m_PoliceChaseInfo.mg_PoliceChaseManager = chase;
		li.m_PoliceChaseInfo.mg_policeVehicle = pc.mg_PoliceVehicle;
		li.m_PoliceChaseInfo.mf_ChaseTargetTime = seconds;
		li.m_FuelInfo.mi_TargetKMs = km;
		if (type == CT.ReachDestination)
			Destination(li, km * 200);
		if (type == CT.EscapeWithInTime)
			li.m_TimeBasedInfo.mi_Timeintervels = new[] { seconds };
	}

	static void Destination(Level_Info li, float z)
	{
		li.Destination_Obj = Box("Destination", li.gameObject, new Vector3(0, 1, z), new Vector3(12, 6, 2), "Untagged", IgnoreRaycast, true);
		Add<DestinationCheck>(li.Destination_Obj);
	}
}
