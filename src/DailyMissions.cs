using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily mission on the menu: it can be played only once the energy bar is full, when
/// EnergyBarManager calls Check_DailyMission. Finishing one (ScoreManager) raises
/// Unlkd_DailyMissions and spends the energy, so the next daily mission waits for the next refill.
/// </summary>
public class DailyMissions : MonoBehaviour
{
	public static DailyMissions myScript;
	public Button Btn_DailyMission;

	void Awake ()
	{
		myScript = this;
		// ScoreManager only advances a daily mission at or below this count, so it starts at 1.
		if (!PlayerPrefs.HasKey (MyGamePrefs.Unlkd_DailyMissions))
		{
			PlayerPrefs.SetInt (MyGamePrefs.Unlkd_DailyMissions, 1);
		}
		Btn_DailyMission.interactable = false;
	}

	/// <summary>
	/// Picks the first daily mission not yet cleared and opens its button. The missions run in a
	/// cycle: after the last of MyGamePrefs.DailyMissionsLevels comes the first again.
	/// </summary>
	public void Check_DailyMission ()
	{
		int MissionNo = (PlayerPrefs.GetInt (MyGamePrefs.Unlkd_DailyMissions) - 1) % MyGamePrefs.DailyMissionsLevels.Length + 1;
		PlayerPrefs.SetInt (MyGamePrefs.Selected_DailyMission, MissionNo);
		Btn_DailyMission.interactable = true;
	}

	/// <summary>
	/// The daily mission button: stores daily mode (5), the mission number and its level details
	/// (theme, time of day, way), then loads its scene the way a career mission does.
	/// </summary>
	public void Play_DailyMission ()
	{
		int MissionNo = PlayerPrefs.GetInt (MyGamePrefs.Selected_DailyMission);
		PlayerPrefs.SetInt (MyGamePrefs.Selected_GameMode, 5);
		PlayerPrefs.SetInt (MyGamePrefs.Selected_MissionNo, MissionNo);
		PlayerPrefs.SetString (MyGamePrefs.Level_Details, MyGamePrefs.DailyMissionsLevels[MissionNo - 1]);
		MenuManager.myScript.Load_GameForMissions ();
	}
}
