// Shared by the tests: starts a fresh world on a scene and plays the host's commands in it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class World
{
	// Empties the engine and every static the game or its stand-ins keep between runs, then loads
	// the scene and runs one second.
	public static void Start(string scene = "Menu_MR")
	{
		EngineHost.Reset();
		EngineHost.PrefsFile = null;
		// Singletons (myScript/Instance) and static events would still point at the last world.
		BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		foreach (Type t in typeof(MenuManager).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(statics))
				if (!f.IsInitOnly && !f.IsLiteral && (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || typeof(Delegate).IsAssignableFrom(f.FieldType)))
					f.SetValue(null, null);
		((List<Observer>)typeof(LanguageHandler).GetField("observers", statics).GetValue(null)).Clear();
		PlayGames.Reset();
		BillingStore.PayForTests = false;
		AdNetworkInterstitial.ShownCount = 0;
		AdNetworkRewardedVideo.WatchedCount = 0;
		SocialShare.Shared.Clear();
		LoadingManager.SceneName = null;
		DummyMissionSelect.static_selectedMissionType = 0;
		DummyMissionSelect.static_levelnumber = 0;
		MyGamePrefs.IsSingleWay = true;
		MyGamePrefs.Is_CameFromMC = false;
		MyGamePrefs.OpenUpgradeFromLevelComplete = false;
		MyGamePrefs.Sel_WayType = 2;
		LanguageHandler.currentLanguageIndex = 0;
		ScoreManager.Score_Level = 0;
		GlobalVariables.isDailyBonusAvaliable = false;
		Scenes.Register();
		EngineHost.LoadScene(scene);
		EngineHost.Run(1f);
	}

	public static string Do(string commandLine)
	{
		return Commands.Run(commandLine);
	}

	// As a UI button calls a public method ("Script.Method args"); the call must go through.
	public static void Call(string call)
	{
		Xunit.Assert.Equal("", Do("call " + call));
	}

	// The text shown on the active object of that name (Text, TextMesh or GUIText); null if none.
	public static string Label(string objectName)
	{
		GameObject go = EngineHost.SceneObjects().FirstOrDefault(g => g.name == objectName && g.activeInHierarchy);
		if (go == null)
			return null;
		if (go.GetComponent<UnityEngine.UI.Text>() != null)
			return go.GetComponent<UnityEngine.UI.Text>().text;
		if (go.GetComponent<TextMesh>() != null)
			return go.GetComponent<TextMesh>().text;
		return go.GetComponent<GUIText>() != null ? go.GetComponent<GUIText>().text : null;
	}

	public static GameObject Obj(string name)
	{
		return EngineHost.SceneObjects().FirstOrDefault(g => g.name == name);
	}

	// The live one: on an active object if there is one.
	public static T Find<T>() where T : Component
	{
		return EngineHost.SceneObjects().Select(g => g.GetComponent<T>()).Where(c => c != null)
			.OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

	public static int Coins { get { return PlayerPrefs.GetInt(MyGamePrefs.Total_Coins); } set { PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, value); } }
}
