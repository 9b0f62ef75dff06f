/*
 * Animates the coin packs screen in and out with iTween tweens and AlphaScript fades, reached
 * through the static myScript reference that Awake sets. Packs_In first writes the saved coin
 * total into the header label, then grows the background, title, icon and cards and slides the top
 * bar and back button into place. Packs_Out reverses this by shrinking every element to zero and
 * sliding the bars far to the left. Each tween starts from the object's current transform, so the
 * entrance only shows motion when the objects begin shrunk or off screen, as Packs_Out leaves
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Packs1 : MonoBehaviour {

	/// <summary>
	/// Holds the most recently awakened instance and stays null until some instance has run Awake,
	/// so callers must not use it before then.
	/// </summary>
	public static Tween_Packs1 myScript;

	public GameObject Ttl;
	public GameObject BG;
	public GameObject Btn_Back;
	public GameObject TopBar;
	public GameObject Icon;
	public GameObject Pack1;
	public GameObject Pack2;
	public GameObject Pack3;
	public GameObject Pack4;
	public GameObject Pack5;
	public GameObject Coins;
	public GameObject ExtraBG;
    public Text txt_TotalCoin_PacksUpgrade;
    // Use this for initialization
    void Awake () {

		myScript = this;
	}

	public void Packs_In () {
        // PlayerPrefs.GetInt returns 0 when the key was never saved, so a fresh install shows 0
        // coins.
        txt_TotalCoin_PacksUpgrade.text =  (PlayerPrefs.GetInt (MyGamePrefs.Total_Coins).ToString ());
        AlphaScript.AlphFade(BG.gameObject,0.975f,0.5f,0,iTween.EaseType.linear,true);
		iTween.ScaleTo (BG.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade(Ttl.gameObject,1,1,0,iTween.EaseType.linear,true);
		AlphaScript.AlphFade(TopBar.gameObject,1,1,0,iTween.EaseType.linear,true);
		iTween.MoveTo(TopBar.gameObject,iTween.Hash("x",0,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Icon.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.75,"easetype", iTween.EaseType.easeOutElastic));

		// Only the local x coordinate is tweened, while y and z keep their current values, so the
		// button slides horizontally to x = -475.
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-475,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));

		// The five cards share a 1 s elastic grow to 0.8 scale but start 0.1 s apart, so Pack1
		// settles at 1.1 s and Pack5 at 1.5 s, giving a ripple. Coins and ExtraBG join at 0.6 s.
		iTween.ScaleTo (Pack1.gameObject, iTween.Hash("x",0.8,"y",0.8,"time",1,"delay",0.1,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack2.gameObject, iTween.Hash("x",0.8,"y",0.8,"time",1,"delay",0.2,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack3.gameObject, iTween.Hash("x",0.8,"y",0.8,"time",1,"delay",0.3,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack4.gameObject, iTween.Hash("x",0.8,"y",0.8,"time",1,"delay",0.4,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack5.gameObject, iTween.Hash("x",0.8,"y",0.8,"time",1,"delay",0.5,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Coins.gameObject, iTween.Hash("x",1,"y",1,"time",1,"delay",0.6,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (ExtraBG.gameObject, iTween.Hash("x",1,"y",1,"time",1,"delay",0.6,"easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade(ExtraBG.gameObject,1,0.75f,0,iTween.EaseType.linear,true);
	}

	public void Packs_Out () {
		
		AlphaScript.AlphFade(TopBar.gameObject,0,0.5f,0,iTween.EaseType.linear,true);
		iTween.MoveTo(TopBar.gameObject,iTween.Hash("x",-1500,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));

		AlphaScript.AlphFade(BG.gameObject,0,0.5f,0,iTween.EaseType.linear,true);
		iTween.ScaleTo (BG.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

		AlphaScript.AlphFade(Ttl.gameObject,0,0.5f,0,iTween.EaseType.linear,true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo (Icon.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutElastic));

		// This exit lasts 1 s, twice the 0.5 s of the other exits, so the back button is the last
		// element to finish leaving.
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-1500,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));

		// Every exit starts with no delay, so unlike the staggered entrance the cards shrink away
		// together.
		iTween.ScaleTo (Pack1.gameObject, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack2.gameObject, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack3.gameObject, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack4.gameObject, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack5.gameObject, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Coins.gameObject, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (ExtraBG.gameObject, iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0,"easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade(ExtraBG.gameObject,0,0.5f,0,iTween.EaseType.linear,true);
	}
}
