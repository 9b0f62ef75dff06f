/*
 * Plays the entrance animations for the level-complete screen and its buttons with iTween, with a
 * separate button set for a failed level. LC_In animates the backdrop, title, bars and stat panels
 * on a staggered timeline. LCBtn_In or LFBtn_In then brings in the success or failure buttons, so
 * which of the two is called picks the outcome shown. Every element moves or scales to a fixed
 * local target, so the scene must place them off-screen or at zero scale beforehand for anything
 * to be seen moving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tween_LC : MonoBehaviour { 

	/// <summary>
	/// Static handle set in Awake so other scripts can reach this screen without a reference; if
	/// several instances exist, the last one to wake wins.
	/// </summary>
	public static Tween_LC myScript;

	public GameObject AlphaBG;
	public GameObject Ttl;
	public GameObject TopBar;
	public GameObject DownBar;
	public GameObject Icon; 
	public GameObject Panle_LevelBar;
	public GameObject Panel_Alpha;
	public GameObject Panel_TS;
	public GameObject Panel_TD;
	public GameObject Panel_CO;
	public GameObject Panel_HS;
	public GameObject Panel_OD;
	public GameObject Panel_MS;
	public GameObject Panel_TC;
	public GameObject Btn_Next;
	public GameObject Btn_Home;
	public GameObject Btn_Doublereward;
	public GameObject Btn_Retry;
	public GameObject Btn_Share;
	public GameObject Btn_MG;
	public GameObject Btn_Unlock;

	public GameObject Btn_RetryLF;
	public GameObject Btn_HomeLF;
	public GameObject Btn_MGLF;
	public GameObject GlassCrack;

	public GameObject Share_Btn;
	public GameObject TotalCons_Top;


	public GameObject FreeBtnLF;
	public GameObject ShareBtn_Fail;

	public GameObject Btn_like_lc;



	void Awake(){
		myScript = this;
	}

	/// <summary>
	/// Every tween starts at once and is held back by its own "delay", so the order on screen comes
	/// only from the delay values. Changing one delay reorders that element without touching the
	/// rest.
	/// </summary>
	public void LC_In(){

		AlphaBG.gameObject.SetActive (true);

		AlphaScript.AlphFade (AlphaBG.gameObject, 1f, 1, 0f, iTween.EaseType.linear, true);

		AlphaScript.AlphFade (Ttl.gameObject, 1f, 2f, 0, iTween.EaseType.linear, true);
		// Scales only x and y, and y to 1.1, so the title ends slightly taller than wide; z keeps
		// its current value.
		iTween.ScaleTo (Ttl.gameObject, iTween.Hash ("x", 1, "y", 1.1, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));

		AlphaScript.AlphFade (TopBar.gameObject, 1, 1, 0, iTween.EaseType.linear, true);
		iTween.MoveTo (TopBar.gameObject, iTween.Hash ("x", 0, "time", 1,"islocal",true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (DownBar.gameObject, 1, 1, 0, iTween.EaseType.linear, true);
		iTween.MoveTo (DownBar.gameObject, iTween.Hash ("x", 0, "time", 1,"islocal",true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo (Icon.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.75,"easetype", iTween.EaseType.easeOutElastic));

		// Unlike the other slide-ins, the level bar stops at local x = -110 instead of 0.
		iTween.MoveTo (Panle_LevelBar.gameObject, iTween.Hash ("x", -110, "time", 1,"islocal",true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade (Panel_Alpha.gameObject, 1, 1, 0, iTween.EaseType.linear, true);
		iTween.ScaleTo (Panel_TS.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 1,"easetype", iTween.EaseType.easeOutElastic));

		// Each stat panel slides for 0.5 s, and the start times rise by 0.2 to 0.3 s (1.2, 1.5,
		// 1.7, 1.9, 2.1), so each begins while the one before is still moving.
		iTween.MoveTo (Panel_TD.gameObject, iTween.Hash ("x", 0, "time", 0.5, "delay", 1.2,"islocal",true, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_CO.gameObject, iTween.Hash ("x", 0, "time", 0.5, "delay", 1.5,"islocal",true, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_HS.gameObject, iTween.Hash ("x", 0, "time", 0.5, "delay", 1.7,"islocal",true, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_OD.gameObject, iTween.Hash ("x", 0, "time", 0.5, "delay", 1.9,"islocal",true, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Panel_MS.gameObject, iTween.Hash ("x", 0, "time", 0.5, "delay", 2.1,"islocal",true, "easetype", iTween.EaseType.easeOutExpo));

		iTween.ScaleTo (Panel_TC.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 2.25,"easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (TotalCons_Top.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 2.25,"easetype", iTween.EaseType.easeOutElastic));

	}

	public void LCBtn_In(){
		
		// Only the exact ten-character string of '1's counts as all unlocked. Any other stored
		// value leaves Btn_Unlock interactable.
		bool AllUnlocked =  PlayerPrefs.GetString (MyGamePrefs.Unlkd_Bikes) == "1111111111" ? true : false;

		if (Btn_Unlock && AllUnlocked) {
			Btn_Unlock.GetComponent<Button> ().interactable = false;
		}

		iTween.ScaleTo (Btn_Home.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay",2.2,  "easetype",iTween.EaseType.easeOutElastic));
		// Invoke finds the method by its string name, so renaming EnableDoubleReward breaks this
		// silently. At 2 s the button appears just before the 2.2 s scale-ins.
		Invoke ("EnableDoubleReward", 2f);


		// Share_Btn comes first at 1.9 s. Home, MG and Unlock follow at 2.2 s, Retry at 2.5 s, and
		// Next and the like button last at 2.6 s.
		iTween.ScaleTo (Share_Btn.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 1.9,"easetype",iTween.EaseType.easeOutBounce));

		iTween.ScaleTo (Btn_Retry.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay",2.5,  "easetype",iTween.EaseType.easeOutElastic));
		// Btn_Share is switched on at once rather than animated.
		Btn_Share.SetActive (true);
		iTween.ScaleTo (Btn_MG.gameObject, iTween.Hash ("x", 1, "y", 1, "time",1, "delay", 2.2, "easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Unlock.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay",  2.2, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Next.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay",  2.6, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Btn_like_lc.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 2.6, "easetype", iTween.EaseType.easeOutElastic));
	}
	/// <summary>
	/// The failed-level counterpart to LCBtn_In, with the same delays for home, retry and MG, so
	/// either path lands on the same timing.
	/// </summary>
	public void LFBtn_In(){

		iTween.ScaleTo (Btn_HomeLF.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay",2.2,  "easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_RetryLF.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay",2.5,  "easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_MGLF.gameObject, iTween.Hash ("x", 1, "y", 1, "time",1, "delay", 2.2, "easetype",iTween.EaseType.easeOutElastic));
		// The free button is shown at once, without a tween.
		FreeBtnLF.SetActive (true);
		iTween.ScaleTo (ShareBtn_Fail.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 2.2, "easetype",iTween.EaseType.easeOutElastic));


	}
	void EnableDoubleReward(){
	
		Btn_Doublereward.SetActive (true);
	}
	public void MoreGamesClick()
	{
		// Does nothing when no AdsManager instance exists yet.
		if(AdsManager.Instance){
			
			AdsManager.Instance.ShowMoreGames();

		}
	}




}
