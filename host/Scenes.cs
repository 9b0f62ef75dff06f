// Registers how each scene of the game is built.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("Menu_MR", MenuScene.Create);
		EngineHost.RegisterScene("Loading", SmallScenes.Loading);
		EngineHost.RegisterScene("MissionSelect", SmallScenes.MissionSelect);
		EngineHost.RegisterScene("GameNew_Dummy", RaceScene.Build);
		foreach (string theme in MyGamePrefs.ThemeNames)
			EngineHost.RegisterScene(theme, RaceScene.Build);
	}
}
