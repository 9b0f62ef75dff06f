// Builds the small scenes: Loading (LoadingManager opens the scene named before the load) and the
// MissionSelect scene (DummyMissionSelect with its career and daily level lists).
using UnityEngine;

public static class SmallScenes
{
	public static void Loading()
	{
		GameObject go = Build.Obj("LoadingManager");
		Build.Add<LoadingManager>(go);
		Build.Text("Text_Loading", go, "Loading...");
	}

	public static void MissionSelect()
	{
		GameObject canvas = Build.Obj("Canvas_MissionSelect");
		Build.Add<Canvas>(canvas);
		DummyMissionSelect ms = Build.Add<DummyMissionSelect>(canvas);
		ms.mg_missionSelect = Build.Obj("Panel_MissionSelect", canvas);
		Build.Text("Btn_Mission", ms.mg_missionSelect, "Missions");
		Build.Text("Btn_DailyMission", ms.mg_missionSelect, "Daily Missions");
		ms.mg_missionLvls = Build.Obj("Panel_MissionLevels", canvas, false);
		for (int i = 1; i <= MyGamePrefs.MissionHS.Length; i++)
			Build.Text("Btn_Level", ms.mg_missionLvls, "Level " + i);
		ms.mg_dailyMissionLvls = Build.Obj("Panel_DailyLevels", canvas, false);
		for (int i = 1; i <= MyGamePrefs.DailyMissionsLevels.Length; i++)
			Build.Text("Btn_DailyLevel", ms.mg_dailyMissionLvls, "Daily " + i);
	}
}
