/*
 * Drives the menu's game-mode and mission-selection screens using only iTween moves and scales and
 * AlphaScript fades on objects assigned in the inspector. Each screen has an entry method that
 * slides elements from off-screen (local x of ±1500) to their resting places. It also has an exit
 * method that sends them back or scales them to zero. GameMode_In schedules Move_Panel_Up by name
 * half a second later, and MissionSel_In ends by refreshing the unlock-all button from saved
 * progress. Other code reaches the instance through the static myScript set in Awake.
 */
using UnityEngine;

public class Tween_Mode : MonoBehaviour 
{
	/// <summary>
	/// Null until Awake runs; if several instances exist, the last one to wake is the one kept
	/// here.
	/// </summary>
	public static Tween_Mode myScript;
	public GameObject BG_MissionSel;
	public GameObject Ttl;
	public GameObject Btn_Back;
	public GameObject Icon;
	public GameObject Btn_Next;
	public GameObject Btn_BackMS;
	public GameObject Panel_BikeD;
	public GameObject BikeIcon;
	public GameObject Panel_ModeParent;
	public GameObject Panel_Carrer, Panel_Endless, Panel_TimeTrail, Panel_FreeRide;
	public GameObject Panel_Icons;
	public GameObject Btn_1Way, Btn_2Way;
	public GameObject Ttl_MS;
	public GameObject Btn_Ride;
	public GameObject Panel_Missions;
	public GameObject Panel_Task1, Panel_Task2;
	public GameObject Icon_GM, Icon_Way, Icon_Theme, Icon_ThemeTime, Icon_MissinoNo;
	public GameObject Text_HighScore;
	public GameObject Btn_UnlockAllMissions;
	public GameObject ExtraBG;
	public GameObject ExtraBG_Mode;

	void Awake () 
	{	
		myScript = this;
	}

	/// <summary>
	/// Shows the mode screen: the title fades in and bounces to a 1 by 1.1 scale, the side buttons
	/// and icons slide in from the edges, and the four mode panels pop in one after another.
	/// </summary>
	public void GameMode_In () 
	{
		AlphaScript.AlphFade (Ttl, 1f, 2f, 0f);
		iTween.ScaleTo(Ttl, iTween.Hash("x", 1, "y", 1.1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Btn_Back, iTween.Hash ("x", -475, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (BikeIcon, iTween.Hash ("x", -365, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Icon, iTween.Hash ("x", 478.7, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		AlphaScript.AlphFade (Panel_BikeD, 1f, 1f, 0.25f);
		iTween.MoveTo (Btn_Next, iTween.Hash ("x", 384, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (ExtraBG_Mode, 1f, 0.5f, 0f);

		// Delays step by 0.1 s from 0.5 s, so with one-second tweens the panels land in turn and
		// the last one settles at 1.8 s.
		iTween.ScaleTo(Panel_Carrer, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0.5f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Endless, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0.6f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_TimeTrail, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0.7f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_FreeRide, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0.8f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Icon_GM, iTween.Hash ("x", -278, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		// Passes 0.5 where MissionSel_In passes 1 for the same object, so the mission background
		// is partly brought up behind the mode screen.
		AlphaScript.AlphFade (BG_MissionSel, 0.5f, 1f, 0f);

		// Invoke finds Move_Panel_Up by its name string, so renaming that method makes this call
		// silently do nothing. The 0.5 s wait lines the way buttons up with the first mode panel,
		// whose scale also starts at 0.5 s.
		Invoke ("Move_Panel_Up", 0.5f);
		// Mode 2 (Endless) is chosen first.
		MenuManager.myScript.Check_Mode (2);
	}

	/// <summary>
	/// Fully dismisses the mode screen, including the way buttons and the icons that ModePanles_Out
	/// leaves in place. Most exits take 0.5 s, while the icon slides take 1 s.
	/// </summary>
	public void GameMode_Out() 
	{
		AlphaScript.AlphFade (Ttl, 0f, 0.5f, 0f);
		iTween.ScaleTo(Ttl, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Btn_Back, iTween.Hash ("x", -1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (BikeIcon, iTween.Hash ("x", -1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Icon, iTween.Hash ("x", 1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		AlphaScript.AlphFade (Panel_BikeD, 0f, 0.5f, 0f);
		iTween.MoveTo (Btn_Next, iTween.Hash ("x", 1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (ExtraBG_Mode, 0f, 0.5f, 0f);

		iTween.ScaleTo(Panel_Carrer, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Endless, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_TimeTrail, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_FreeRide, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		AlphaScript.AlphFade (BG_MissionSel, 0f, 0.5f, 0f);

		iTween.MoveTo (Icon_GM, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Icon_Way, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Icon_Theme, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Icon_ThemeTime, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Icon_MissinoNo, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Text_HighScore, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		// The way buttons are only scaled to zero here; their x position and fade stay as
		// Move_Panel_Up left them.
		iTween.ScaleTo(Btn_1Way, iTween.Hash("x", 0, "y", 0, "time", 1,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Btn_2Way, iTween.Hash("x", 0, "y", 0, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
	}

	/// <summary>
	/// Partial exit that clears only the title, the back and next buttons, the four mode panels and
	/// the way buttons. BikeIcon, Icon, Panel_BikeD, both backgrounds, Icon_GM, Icon_Way and
	/// Text_HighScore keep their positions.
	/// </summary>
	public void ModePanles_Out() 
	{
		AlphaScript.AlphFade (Ttl, 0f, 0.5f, 0f);
		iTween.ScaleTo(Ttl, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Btn_Back, iTween.Hash ("x", -1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo(Panel_Carrer, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Endless, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_TimeTrail, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_FreeRide, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Btn_Next, iTween.Hash ("x", 1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		// The way buttons are pulled to x 0 and scaled to 0, the same end state Move_Panel_Down
		// reaches, but with no fade call.
		iTween.MoveTo (Btn_1Way, iTween.Hash ("x", 0, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Btn_2Way, iTween.Hash ("x", 0, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_1Way, iTween.Hash("x", 0, "y", 0, "time", 1,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Btn_2Way, iTween.Hash("x", 0, "y", 0, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
	}

	/// <summary>
	/// Spreads the two way buttons symmetrically to x -65 and 65 while growing them to 1.1, and
	/// lifts Panel_Icons from y 0 to 15. Each iTween call names only one axis, so the other
	/// coordinates stay as placed in the scene.
	/// </summary>
	public void Move_Panel_Up() 
	{
		AlphaScript.AlphFade (Btn_1Way, 1f, 1f, 0f);
		AlphaScript.AlphFade (Btn_2Way, 1f, 1f, 0f);

		iTween.MoveTo (Btn_1Way, iTween.Hash ("x", -65, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Btn_2Way, iTween.Hash ("x", 65, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_1Way, iTween.Hash("x", 1.1, "y", 1.1, "time", 1,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Btn_2Way, iTween.Hash("x", 1.1, "y", 1.1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Icon_Way, iTween.Hash ("x", -102, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Icons, iTween.Hash ("y", 15, "time", 1f,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (Text_HighScore, iTween.Hash ("x", 60, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
	}

	/// <summary>
	/// Reverses Move_Panel_Up: the buttons meet at x 0 and shrink to zero, Icon_Way and
	/// Text_HighScore leave to x 1500, and Panel_Icons drops back to y 0.
	/// </summary>
	public void Move_Panel_Down() 
	{
		AlphaScript.AlphFade (Btn_1Way, 0f, 0.5f, 0f);
		AlphaScript.AlphFade (Btn_2Way, 0f, 0.5f, 0f);

		iTween.MoveTo (Btn_1Way, iTween.Hash ("x", 0, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Btn_2Way, iTween.Hash ("x", 0, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_1Way, iTween.Hash("x", 0, "y", 0, "time", 1,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Btn_2Way, iTween.Hash("x", 0, "y", 0, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Icon_Way, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_Icons, iTween.Hash ("y", 0, "time", 1f,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (Text_HighScore, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
	}

	/// <summary>
	/// Brings in the mission screen and then decides whether the unlock-all button shows; it does
	/// not hide any mode-screen element itself.
	/// </summary>
	public void MissionSel_In() 
	{
		AlphaScript.AlphFade (BG_MissionSel, 1f, 1f, 0f);
		AlphaScript.AlphFade (ExtraBG, 1f, 0.5f, 0f);

		iTween.MoveTo (Btn_BackMS, iTween.Hash ("x", -475, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (Ttl_MS, 1f, 2f, 0f);
		iTween.ScaleTo(Ttl_MS, iTween.Hash("x", 1, "y", 1.1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Panel_Missions, iTween.Hash ("x", 0, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		// Only the x scale is tweened, so the task panels unfold horizontally while their y scale
		// stays as set in the scene.
		iTween.ScaleTo(Panel_Task1, iTween.Hash("x", 1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Task2, iTween.Hash("x", 1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Btn_Ride, iTween.Hash ("x", 363, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Icon_MissinoNo, iTween.Hash ("x", 145, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		Btn_UnlockMissins ();
	}

	/// <summary>
	/// Leaves the mission screen and restores the title and back button to the same 1 by 1.1 scale
	/// and x -475 that GameMode_In uses. The mode panels are not scaled back up here.
	/// </summary>
	public void MissionSel_Out() 
	{
		AlphaScript.AlphFade (Ttl, 1f, 2f, 0f);
		iTween.ScaleTo(Ttl, iTween.Hash("x", 1, "y", 1.1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (Btn_Back, iTween.Hash ("x", -475, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		iTween.MoveTo (Btn_BackMS, iTween.Hash ("x", -1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (Ttl_MS, 0f, 0.5f, 0f);
		iTween.ScaleTo(Ttl_MS, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Panel_Missions, iTween.Hash ("x", 1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Btn_Ride, iTween.Hash ("x", 1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		// BG_MissionSel goes to 0 here, not back to the 0.5 that GameMode_In passes.
		AlphaScript.AlphFade (BG_MissionSel, 0f, 0.5f, 0f);

		iTween.ScaleTo(Panel_Task1, iTween.Hash("x", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Task2, iTween.Hash("x", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		iTween.MoveTo (Icon_MissinoNo, iTween.Hash ("x", 1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (ExtraBG, 0f, 0.5f, 0f);

		// Hidden directly rather than animated, so the button vanishes at once while everything
		// else is still tweening out.
		Btn_UnlockAllMissions.SetActive (false);
	}

	/// <summary>
	/// Shows the unlock-all button unless the saved unlocked count is exactly 40.
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install (0 != 40) shows it. A
	/// value such as 41 shows it too, because only equality hides it.
	/// </summary>
	public void Btn_UnlockMissins()
	{
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlkd_Missions) != 40)
			Btn_UnlockAllMissions.SetActive (true);
		else
			Btn_UnlockAllMissions.SetActive (false);
	}
}
