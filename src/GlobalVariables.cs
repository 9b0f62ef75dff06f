/*
 * Holds one shared daily bonus flag, false until set, and three fixed string names.
 */
using UnityEngine;

public static class GlobalVariables
{
	public static bool isDailyBonusAvaliable = false;

	public static string _dailyBonusStrin = "CheckDailyBonus";

	public static string _dailyBonusDaysCount = "CheckDailyBonusDays";

	public static string _dailyBonusClaimed = "IsDailyBonusClaimed";
}
