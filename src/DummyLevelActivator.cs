/*
 * On start, turns on either the mission or the daily level manager, chosen by the static mission
 * type set in the selection menu, and passes the selected level number along.
 */
using UnityEngine;

public class DummyLevelActivator : MonoBehaviour 
{
	public GameObject mg_missionlevelManager;
	public GameObject mg_dailylevelManager;

	// Use this for initialization
	void Start ()
	{
		// Type 1 is regular missions and 2 is daily; any other value activates neither.
		if(DummyMissionSelect.static_selectedMissionType == 1)
		{
			mg_missionlevelManager.SetActive(true);
			LevelManager.myScript.Selected_Mission = DummyMissionSelect.static_levelnumber;
		}
		else if(DummyMissionSelect.static_selectedMissionType == 2)
		{
			mg_dailylevelManager.SetActive(true);
			LevelManager.myScript.Selected_Mission = DummyMissionSelect.static_levelnumber;
		}

	}
}
