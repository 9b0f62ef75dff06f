/*
 * Runs the main menu's entrance and exit animations with iTween and chooses, on scene start, which
 * of three entries to show. Start reads two MyGamePrefs flags: one opens the upgrade screen
 * straight away, one skips to mode selection with only the top bar animated, and otherwise Menu_In
 * plays the full entrance. Menu_In also restarts the menu music and, 1.5 s later, starts a looping
 * pulse on the play button. Menu_Out collapses the same elements in half a second, and Menu_In
 * begins by stopping that pulse so the two never fight over the button's scale.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tween_Menu : MonoBehaviour {

	/// <summary>
	/// Static handle assigned in Awake so other menu scripts can call Menu_In and Menu_Out.
	/// </summary>
	public static Tween_Menu myScript;

	public GameObject Canvas_Menu;

	public GameObject Ttl_1;
	public GameObject Ttl_2;
	public GameObject Ttl_3;

	public GameObject BG;
	public GameObject TopBar;
	public GameObject DownBar;

	public GameObject Btn_Play;
	public GameObject Btn_SignIn;
	public GameObject Btn_LB;
	public GameObject Btn_Ach;
	public GameObject Panel_Coins;

	public GameObject Btn_DailyMissions;
	public GameObject Btn_BG;
	public GameObject Btn_Store;
	public GameObject Btn_Set;
	public GameObject Btn_Mg;


	void Awake(){
		
		myScript = this;

	}

	// Use this for initialization
	void Start () {

		// The flag is cleared before the upgrade screen opens, so it takes effect for one scene
		// load only. Tween_Upgrade.myScript must already be set when this Start runs.
		if (MyGamePrefs.OpenUpgradeFromLevelComplete) {
			MyGamePrefs.OpenUpgradeFromLevelComplete = false;

			Tween_Upgrade.myScript.Upgrade_In ();
			// The music restart is skipped when no SoundsManager exists.
			if (SoundsManager.myScript != null) {
				SoundsManager.myScript.StopAllSounds ();
				SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource> ().Play ();
				ValueTo.VolumeTo (SoundsManager.myScript.Sound_Menu, 0.8f, 2, 0, iTween.EaseType.linear);
			}

		} else {

			// The upgrade flag wins over Is_CameFromMC, which is only checked when the upgrade
			// path was not taken.
			if (!MyGamePrefs.Is_CameFromMC) {
				Menu_In ();
			} else {
				AlphaScript.AlphFade (TopBar.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
				iTween.MoveTo (TopBar.gameObject, iTween.Hash ("x", 0, "time", 1,"islocal",true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

				// Mode 1 is selected and the mode page advanced directly, leaving the title,
				// buttons and down bar at their scene state. MenuManager and Tween_Mode must both
				// be set by now.
				MenuManager.myScript.Check_Mode (1);
				MenuManager.myScript.Check_ModeNext ();
				AlphaScript.AlphFade (Tween_Mode.myScript.Panel_BikeD.gameObject, 1f, 1f, 0.25f, iTween.EaseType.linear, true);
				iTween.MoveTo (Tween_Mode.myScript.Icon_GM.gameObject, iTween.Hash ("x", -278,"islocal",true,  "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
				iTween.MoveTo (Tween_Mode.myScript.BikeIcon.gameObject, iTween.Hash ("x", -365, "time", 1,"islocal",true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

			}
		}

	}


	public void Menu_In(){
		
		// Removes any tween on Btn_Play, above all the endless pulse from CheckANim, before the
		// button is scaled in again; a looping scale still running would otherwise fight the new
		// ScaleTo.
		iTween.Stop(Btn_Play);

		// Records the menu as the previous page before anything animates.
		MenuManager.myScript.previousPage = MenuManager.Pages.MenuPage   ;

		AlphaScript.AlphFade (Ttl_1.gameObject, 1f, 2f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo (Ttl_1.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));

		AlphaScript.AlphFade (BG.gameObject, 1, 1, 0, iTween.EaseType.linear, true);
		// The two title parts fill over 0.5 s, starting 0.2 s apart (1 s and 1.2 s), after the
		// main title has begun.
		ValueTo.FillAmountTo (Ttl_2, 1, 0.5f, 1, iTween.EaseType.linear);
		ValueTo.FillAmountTo (Ttl_3, 1, 0.5f, 1.2f, iTween.EaseType.linear);

		AlphaScript.AlphFade (TopBar.gameObject, 1, 1, 0, iTween.EaseType.linear, true);
		iTween.MoveTo (TopBar.gameObject, iTween.Hash ("x", 0, "time", 1,"islocal",true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (DownBar.gameObject, 1, 1, 0, iTween.EaseType.linear, true);
		iTween.MoveTo (DownBar.gameObject, iTween.Hash ("x", 0, "time", 1,"islocal",true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo (Panel_Coins.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeOutElastic));

		// Two button groups step their delays by 0.05 s: the first runs 0.85 to 0.95 s, the second
		// 0.75 to 0.95 s. Play comes last at 1 s.
		iTween.ScaleTo (Btn_Ach.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.85, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_SignIn.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.9, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_LB.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.95, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Btn_DailyMissions.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.75, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_BG.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Mg.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.85, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Store.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.9, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Set.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.95, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Btn_Play.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 1, "easetype", iTween.EaseType.easeOutElastic));

		if (SoundsManager.myScript != null) {
			SoundsManager.myScript.StopAllSounds ();
			SoundsManager.myScript.Sound_Menu.GetComponent<AudioSource> ().Play ();

			ValueTo.VolumeTo (SoundsManager.myScript.Sound_Menu, 0.8f, 2, 0, iTween.EaseType.linear);


		}

		// Called by name, so renaming CheckANim stops the pulse without any error. At 1.5 s it is
		// scheduled while Btn_Play's 1 s scale-in, begun at 1 s, is still running.
		Invoke ("CheckANim", 1.5f);

	}
	void CheckANim(){
		// Ping-pongs Btn_Play's scale between its current value and 1.1 every 0.75 s. It never
		// ends by itself; it stops only through iTween.Stop, as at the start of Menu_In.
		iTween.ScaleTo (Btn_Play.gameObject, iTween.Hash ("x", 1.1, "y", 1.1, "time", 0.75, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

	}
	/// <summary>
	/// Everything starts at once, with no delay, and mostly ends within 0.5 s. TopBar is not
	/// touched and stays where it is.
	/// </summary>
	public void Menu_Out(){

		AlphaScript.AlphFade (DownBar.gameObject, 0, 0.5f, 0, iTween.EaseType.linear, true);
		iTween.MoveTo (DownBar.gameObject, iTween.Hash ("x", -1500, "time", 0.5,"islocal",true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (BG.gameObject, 0f, 0.5f, 0, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Ttl_1.gameObject, 0f,0.5f, 0, iTween.EaseType.linear, true);
		// Ttl_1 is scaled to 1, not 0, so it fades out at full size instead of shrinking.
		iTween.ScaleTo (Ttl_1.gameObject, iTween.Hash ("x", 1f, "y", 1, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));

		ValueTo.FillAmountTo (Ttl_2, 0, 0.2f, 0, iTween.EaseType.linear);
		ValueTo.FillAmountTo (Ttl_3, 0, 0.2f, 0, iTween.EaseType.linear);

		// Scale targets of 0 hide the panel and buttons, matching the zero-scale state that
		// Menu_In scales up from.
		iTween.ScaleTo (Panel_Coins.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Btn_Ach.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_SignIn.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_LB.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Btn_DailyMissions.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_BG.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Mg.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Store.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Set.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Btn_Play.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

	}
}
