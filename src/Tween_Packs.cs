/*
 * Shows and hides the coin-packs screen with fades and iTween scales, and refreshes the top coin
 * total from PlayerPrefs on entry. On exit it replays the entry animation of the page MenuManager
 * recorded as previous. WatchVideoForPack asks the ads manager for a rewarded video tied to the
 * coins1000 reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Packs : MonoBehaviour {

	public static Tween_Packs myScript;
	public GameObject Ttl;
	public GameObject BG;
	public GameObject Alpha;
	public GameObject Btn_Back;
	public GameObject TopBar;
	public GameObject PacksPanal;
	public GameObject Coins;

	public GameObject ExtraBG;

	
	public GameObject txt_PacksNewTitle;
	//Total coins tip on top
	public Text txt_packs_ToalCons_top;
	
	
	
	void Awake () 
	{	
		myScript = this;
	}
	
	public void Packs_In () 
	{
		// Activated before its fade is started near the end of this method; Packs_Out deactivates
		// it at the very start instead.
		ExtraBG.SetActive (true);
		AlphaScript.AlphFade (BG, 1f, 0.5f, 0f);
		AlphaScript.AlphFade (Alpha, 1f, 0.5f, 0f);
		
		AlphaScript.AlphFade (Ttl, 1f, 1f, 0f);
		// Ttl is the object faded while txt_PacksNewTitle is the one scaled, so both take part in
		// the title animation.
		iTween.ScaleTo(txt_PacksNewTitle, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo (Btn_Back, iTween.Hash ("x", -475, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(PacksPanal, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.ScaleTo(Coins, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0.6f,"easetype", iTween.EaseType.easeOutElastic));
		
		AlphaScript.AlphFade (ExtraBG, 1f, 0.5f, 0f);

		// Unity's bool test on the Text is false when the label is unassigned or destroyed, so
		// entry still works without it. A missing Total_Coins key shows 0.
		if(txt_packs_ToalCons_top)
		{
			txt_packs_ToalCons_top.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
		}

	}
	
	public void Packs_Out() 
	{
		ExtraBG.SetActive (false);
		AlphaScript.AlphFade (BG, 0f, 0.5f, 0f);
		AlphaScript.AlphFade (Alpha, 0f, 0.5f, 0f);
		
		AlphaScript.AlphFade (Ttl, 0f, 0.5f, 0f);
		iTween.ScaleTo(txt_PacksNewTitle, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.ScaleTo(PacksPanal, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo (Btn_Back, iTween.Hash ("x", -1500, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		
		iTween.ScaleTo(Coins, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutElastic));
		
		AlphaScript.AlphFade (ExtraBG, 0f, 0.5f, 0f);
		
		if(MenuManager.myScript)
		{
			// Only MenuPage and Upgradepage replay an entry animation; any other previous page
			// leaves nothing animating in after the packs screen closes.
			switch(MenuManager.myScript.previousPage)
			{
			case MenuManager.Pages.MenuPage:
				Tween_Menu.myScript.Menu_In();
				break;
				
			case MenuManager.Pages.Upgradepage:
				Tween_Upgrade.myScript.Upgrade_In();
				break;
				
			}
		}
		
	}

	
	
	#region WatchVideoForPack
	public void WatchVideoForPack()
	{
		// Does nothing when no ads manager instance exists.
		if(AdsManager.Instance)
		{
			AdsManager.Instance.ShowRewardedVideo(RewardType.coins1000);
		}
	}
	#endregion
	
	
}
