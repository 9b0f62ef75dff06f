/*
 * Drives the mission selection menu: a mode button swaps the visible panels and records the mode
 * in PlayerPrefs and a static field, then a level button stores the level and loads the Loading
 * scene. The static fields outlive the scene change and are read by the level activator in the
 * next scene.
 */
using UnityEngine;

public class DummyMissionSelect : MonoBehaviour 
{
	public static int static_selectedMissionType;
	public static int static_levelnumber;
	public GameObject mg_missionLvls;
	public GameObject mg_dailyMissionLvls;
	public GameObject mg_missionSelect;

	// Use this for initialization
	void Start ()
	{	
	}

	public void MissionSelect(string _missionType)
	{
		switch (_missionType) 
		{
			case "DailyMission":
				mg_dailyMissionLvls.SetActive(true);
				mg_missionSelect.SetActive(false);
				// Saved mode 5 pairs with static type 2, as mode 1 pairs with type 1 below.
				PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode,5);
				static_selectedMissionType = 2;
				Debug.Log("PlayerPref 5: " + PlayerPrefs.GetInt (MyGamePrefs.Selected_GameMode));
			break;

			case "Mission":
				mg_missionLvls.SetActive(true);
				mg_missionSelect.SetActive(false);
				PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode,1);
				static_selectedMissionType = 1;
				Debug.Log("PlayerPref 1: " + PlayerPrefs.GetInt (MyGamePrefs.Selected_GameMode));
			break;
			
			// Back hides both level panels and shows the selector again; unknown strings do
			// nothing.
			case "Back":
				mg_missionLvls.SetActive(false);
				mg_dailyMissionLvls.SetActive(false);
				mg_missionSelect.SetActive(true);
			break;
		}
	}

	public void SelectLevels(int _level)
	{
		PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, _level);
		static_levelnumber = _level;
		LoadingManager.SceneName = "GameNew_Dummy";
		Application.LoadLevel("Loading");
	}
}
