/*
 * Animates the bike upgrade screen in and out and toggles the unlock-all-bikes offer from saved
 * bike unlock data. Upgrade_In records this page as MenuManager's previous page, sets the offer's
 * visibility, runs the entrance tweens and writes the saved coin total into the top label.
 * Upgrade_Out hides the offer and the social button, runs the exit tweens and passes the saved
 * selected bike to UpgradeManager's Check_Bike. Both methods dereference MenuManager.myScript or
 * UpgradeManager.myScript, so those must already be assigned when the methods are called.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tween_Upgrade : MonoBehaviour {

	public static Tween_Upgrade myScript;
	
    public GameObject Ttl;
    public GameObject Btn_Back;
    public GameObject Btn_Next;
    public GameObject Btn_Buy;
    public GameObject Panel_BikeDetails;
    public GameObject Btn_NextBike;
    public GameObject Btn_PrevBike;
    public GameObject BikeLock;
    public GameObject Btn_Share;
    public GameObject Btn_WatchVideo;
	public GameObject Panel_Coins;
    public GameObject UnlockAllBikes;
    public GameObject SocialButton;
    public Text txt_UpgateCoinsTotal_top;


    void Awake () {

		myScript = this;
	}

    /// <summary>
    /// Each character overwrites the offer's active state, so the final '0' or '1' decides it. For
    /// "1110" the last '0' shows the offer, while a missing key yields an empty string and leaves
    /// the offer unchanged.
    /// </summary>
    public void Btn_UnlockAllBikes()
    {
        /* Ul_Bike condition to verify whether need to Enable the Unlcok all mito Panel */
        foreach (char letter in PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray())
        {
            if (letter == '1')
                UnlockAllBikes.SetActive(false);
            else
            if (letter == '0')
                UnlockAllBikes.SetActive(true);
        }
    }

    public void Upgrade_In () {
        // If MenuManager.myScript is null, this line throws and none of the entrance below runs.
        MenuManager.myScript.previousPage = MenuManager.Pages.Upgradepage;
        Btn_UnlockAllBikes();
		AlphaScript.AlphFade(Ttl.gameObject,1,2f,0,iTween.EaseType.linear,true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",1,"y",1.1,"time",1,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-475,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		// RotateFrom sets the panel's z rotation to 270 and turns it back to the rotation it had
		// before the call over 0.5 s. The scale below uses the same 0.2 s delay and 0.5 s time, so
		// the panel spins in as it grows.
		iTween.RotateFrom (Panel_BikeDetails.gameObject,iTween.Hash("z",270,"time",0.5,"islocal",true,"delay",0.2,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Panel_BikeDetails.gameObject,iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x",384,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		// The -1 x scale mirrors the next-bike button horizontally, while the previous-bike button
		// uses +1.
		iTween.ScaleTo(Btn_NextBike.gameObject,iTween.Hash("x",-1,"y",1.1,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Btn_PrevBike.gameObject,iTween.Hash("x",1,"y",1.1,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Buy.gameObject,iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Next.gameObject,iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Share.gameObject,iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_WatchVideo.gameObject,iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
        SocialButton.SetActive(true);
        // BikeLock gets 0.55 in the argument position where Upgrade_Out passes 0.
        AlphaScript.AlphFade(BikeLock.gameObject,0.55f,2,0,iTween.EaseType.linear,true);
		iTween.ScaleTo(Panel_Coins.gameObject,iTween.Hash("x",1,"y",1,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
        // GetInt yields 0 when no coin total has been saved.
        txt_UpgateCoinsTotal_top.text =  (PlayerPrefs.GetInt (MyGamePrefs.Total_Coins).ToString ());
    }

	public void Upgrade_Out () {
        UnlockAllBikes.SetActive(false);
        AlphaScript.AlphFade(Ttl.gameObject,0,0.5f,0,iTween.EaseType.linear,true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-1500,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		// Unlike the other exits, the bike panel keeps its entrance's 0.2 s delay, so it starts
		// shrinking after the buttons.
		iTween.ScaleTo(Panel_BikeDetails.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0.2,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x",1500,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_NextBike.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Btn_PrevBike.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.linear));
		AlphaScript.AlphFade(BikeLock.gameObject,0,0.5f,0,iTween.EaseType.linear,true);
		// Passes the saved Selected_Bike integer, which is 0 when the key is absent.
		UpgradeManager.myScript.Check_Bike(PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		iTween.ScaleTo(Btn_Buy.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Next.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_Share.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.linear));
        iTween.ScaleTo(Btn_WatchVideo.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.linear));
        SocialButton.SetActive(false);
		iTween.ScaleTo(Panel_Coins.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.linear));
	}

}
