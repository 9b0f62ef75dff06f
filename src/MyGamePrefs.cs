/*
 * Gathers fixed string names, string arrays and a few static values in one class with no instance
 * state, so any code can read or change them; nothing here saves them, so changes last only while
 * the app runs.
 */
using UnityEngine;

public class MyGamePrefs : MonoBehaviour
{
	public static string AccelarationType = "AccelarationModeA";

	public static string SteeringType = "SteeringTypeB";

	public static string BrakesType = "SteeringTypeC";

	public static string TiltSensivity = "TiltSensivityT";

	public static string Total_Coins = "Total_CoinsA";

	public static string Total_Gold = "Total_GoldB";

	public static string Total_Lifes = "Total_LifesC";

	public static string Selected_Bike = "Selected_BikeA";

	public static string Selected_GameMode = "Selected_GameModeA";

	public static string Selected_MissionNo = "Selected_MissionNoB";

	public static string Level_Details = "Level_DetailsA";

	public static string Selected_DailyMission = "Selected_DailyMissionC";

	public static string Selected_RoadWay = "Selected_RoadWayC";

	public static string Selected_Glove = "Selected_GloveD";

	public static string Unlkd_Missions = "Unlkd_MissionA";

	public static string Unlkd_DailyMissions = "Unlkd_DailyMissionB";

	public static string Unlkd_Bikes = "Unlkd_BikesA";

	public static string Unlkd_Gloves = "Unlkd_GlovesB";

	public static string PlayedCount = "GamePlayedCount";

	public static string CarVideoCountPref = "BikeVideoCount";

	/// <summary>
	/// These three flags start with fixed defaults and are shared by every caller, so a value set
	/// in one place is seen everywhere until it is set again.
	/// </summary>
	public static bool IsSingleWay = true;

	public static bool Is_CameFromMC = false;

	public static bool OpenUpgradeFromLevelComplete = false;

	/// <summary>
	/// Ten names where index i holds the suffix i+1, so index 0 is "BikeUpgrades1"; an index of 10
	/// or more throws IndexOutOfRangeException.
	/// </summary>
	public static string[] Bike_UpgradePHB = new string[]
	{
		"BikeUpgrades1",
		"BikeUpgrades2",
		"BikeUpgrades3",
		"BikeUpgrades4",
		"BikeUpgrades5",
		"BikeUpgrades6",
		"BikeUpgrades7",
		"BikeUpgrades8",
		"BikeUpgrades9",
		"BikeUpgrades10"
	};

	/// <summary>
	/// Same layout as the upgrade names: ten entries, and index 3 gives "Bike_Color4".
	/// </summary>
	public static string[] Bike_Color = new string[]
	{
		"Bike_Color1",
		"Bike_Color2",
		"Bike_Color3",
		"Bike_Color4",
		"Bike_Color5",
		"Bike_Color6",
		"Bike_Color7",
		"Bike_Color8",
		"Bike_Color9",
		"Bike_Color10"
	};

	public static string UserLevel = "UserLevelA";

	/// <summary>
	/// Starts at 2, and any code may overwrite it for the rest of the run.
	/// </summary>
	public static int Sel_WayType = 2;

	/// <summary>
	/// Twelve names grouped by setting, with three times of day each, so index = setting * 3 +
	/// time; for example 1 * 3 + 2 = 5 gives "HighWay_Night".
	/// </summary>
	public static string[] ThemeNames = new string[]
	{
		"City_Day",
		"City_Evng",
		"City_Night",
		"HighWay_Day",
		"HighWay_Evng",
		"HighWay_Night",
		"SnowLand_Day",
		"SnowLand_Evng",
		"SnowLand_Night",
		"Desert_Day",
		"Desert_Evng",
		"Desert_Night"
	};

	/// <summary>
	/// Forty entries, one for each index from 0 to 39.
	/// </summary>
	public static string[] MissionHS = new string[]
	{
		"MissionHS1",
		"MissionHS2",
		"MissionHS3",
		"MissionHS4",
		"MissionHS5",
		"MissionHS6",
		"MissionHS7",
		"MissionHS8",
		"MissionHS9",
		"MissionHS10",
		"MissionHS11",
		"MissionHS12",
		"MissionHS13",
		"MissionHS14",
		"MissionHS15",
		"MissionHS16",
		"MissionHS17",
		"MissionHS18",
		"MissionHS19",
		"MissionHS20",
		"MissionHS21",
		"MissionHS22",
		"MissionHS23",
		"MissionHS24",
		"MissionHS25",
		"MissionHS26",
		"MissionHS27",
		"MissionHS28",
		"MissionHS29",
		"MissionHS30",
		"MissionHS31",
		"MissionHS32",
		"MissionHS33",
		"MissionHS34",
		"MissionHS35",
		"MissionHS36",
		"MissionHS37",
		"MissionHS138",
		"MissionHS39",
		"MissionHS40"
	};

	public static string EnergyTime = "EnergyTime1";

	public static string PlayerEnergy = "PlayerEnergy1";

	/// <summary>
	/// Thirty three-digit codes in which values repeat, for example "212" at indices 1, 6, 19 and
	/// 27, so a code alone does not pick out a single entry.
	/// </summary>
	public static string[] DailyMissionsLevels = new string[]
	{
		"111",
		"212",
		"411",
		"112",
		"321",
		"331",
		"212",
		"222",
		"411",
		"422",
		"431",
		"111",
		"322",
		"132",
		"112",
		"211",
		"221",
		"332",
		"331",
		"212",
		"222",
		"132",
		"131",
		"411",
		"412",
		"421",
		"231",
		"212",
		"121",
		"331"
	};
}
