using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race countdown: shows 3, 2, 1 and GO a second apart with their sounds; at GO it brings the
/// HUD in, starts the bike and lets the traffic run.
/// </summary>
public class Tween_Counting : MonoBehaviour {

	public static Tween_Counting myScript;

	public GameObject Panel_Counting;
	public Text Text_Counting;

	string[] Counts = { "3", "2", "1", "GO" };
	int CountNo;

	void Awake () {
		myScript = this;
	}

	public void Tween_CountingIn () {
		CountNo = 0;
		Panel_Counting.SetActive (true);
		Counting ();
	}

	void Counting () {
		Text_Counting.text = Counts [CountNo];
		// CountSounds[i] goes with Counts[i]; a shorter sound list leaves the last counts silent.
		if (SoundsManager.myScript != null && CountNo < SoundsManager.myScript.CountSounds.Length) {
			SoundsManager.myScript.CountSource.clip = SoundsManager.myScript.CountSounds [CountNo];
			SoundsManager.myScript.CountSource.Play ();
		}
		CountNo++;
		if (CountNo < Counts.Length) {
			Invoke ("Counting", 1f);
		} else {
			PlayAreaManager.myScript.PlayArea_In ();
			GameManager.myScript.Start_Game ();
			if (HR_GamePlayHandler.Instance != null)
				HR_GamePlayHandler.Instance.gameStarted = true;
			// GO stays on screen for a second after the race has started.
			Invoke ("Counting_Out", 1f);
		}
	}

	void Counting_Out () {
		Panel_Counting.SetActive (false);
	}
}
