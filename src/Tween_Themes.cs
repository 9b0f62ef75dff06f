/*
 * Animates the theme selection screen in and out with iTween moves and scales plus AlphaScript
 * fades, reached through the static myScript reference set in Awake. Themes_In slides the back
 * button, icon, next button and two icon panels to fixed local x positions, grows the four theme
 * panels one after another and then brings in the day, evening and night buttons in sequence.
 * Themes_Out sends the side elements to local x = 1500 or -1500 and collapses the panels and time
 * buttons to zero scale. Each tween runs from the current transform, so an entrance relies on the
 * previous exit or the scene having moved and shrunk the elements.
 */
using UnityEngine;

public class Tween_Themes : MonoBehaviour {

	public static Tween_Themes myScript;

	public GameObject BG_MissionSel;
	public GameObject Ttl;
	public GameObject Btn_Back;
	public GameObject Icon;
	public GameObject Btn_Next;
	public GameObject Panel_Themes;
	public GameObject Panel_City;
	public GameObject Panel_Hw;
	public GameObject Panel_Snow;
	public GameObject Panel_Desert;
	public GameObject Btn_Day;
	public GameObject Btn_Evng;
	public GameObject Btn_Night;
    public GameObject Icon_Way;
    public GameObject Panel_IconsTheme;
    public GameObject Panel_IconsThemeTime;
    // Use this for initialization
    void Awake () {

		myScript = this;
	}

	public void Themes_In () {
		AlphaScript.AlphFade(Ttl.gameObject,1,2,0,iTween.EaseType.linear,true);
		// The title grows to 1 wide and 1.1 tall, a slight vertical stretch. Themes_Out removes it
		// by scaling both axes to 0.
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",1,"y",1.1,"time",1,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-475,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		// The icon and next button stop at fixed local x values (478.7 and 384), and Themes_Out
		// later sends both to 1500.
		iTween.MoveTo(Icon.gameObject,iTween.Hash("x",478.7,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x",384,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		// Panels bounce in over 1 s and start 0.1 s apart (0.1 to 0.4), so Panel_Desert lands last
		// at 1.4 s.
		iTween.ScaleTo(Panel_City.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.1,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Hw.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.2,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Snow.gameObject,iTween.Hash("x",1,"y",1,"time",1,"delay",0.3,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Desert.gameObject,iTween.Hash("x",1,"y",1,"time",1f,"delay",0.4,"easetype", iTween.EaseType.easeOutBounce));
		// The time buttons end 115 units apart (x = -115, 0, 115). Each move starts at the same
		// delay as its matching scale below, so each button slides and grows at once, 0.1 s after
		// the one before.
		iTween.MoveTo(Btn_Day.gameObject,iTween.Hash("x",-115,"time",1,"islocal",true,"delay",0.5,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Evng.gameObject,iTween.Hash("x",0,"time",1,"islocal",true,"delay",0.6,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Night.gameObject,iTween.Hash("x",115,"time",1,"islocal",true,"delay",0.7,"easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_Day.gameObject,iTween.Hash("x",1.1,"y",1.1,"time",1,"delay",0.5,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Btn_Evng.gameObject,iTween.Hash("x",1.1,"y",1.1,"time",1,"delay",0.6,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Btn_Night.gameObject,iTween.Hash("x",1.1,"y",1.1,"time",1,"delay",0.7,"easetype", iTween.EaseType.easeOutBounce));
		// BG_MissionSel is given 0.5 in the argument position where other calls in this class pass
		// 1 or 0.
		AlphaScript.AlphFade(BG_MissionSel.gameObject,0.5f,1,0,iTween.EaseType.linear,true);
        // The icon panels start with no delay and finish at 1 s, alongside the side buttons.
        iTween.MoveTo(Panel_IconsTheme.gameObject,iTween.Hash("x",82,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_IconsThemeTime.gameObject,iTween.Hash("x",286,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
      
    }
	public void Themes_Out () {
		AlphaScript.AlphFade(Ttl.gameObject,0,0.5f,0,iTween.EaseType.linear,true);
		iTween.ScaleTo(Ttl.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x",-1500,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Icon.gameObject,iTween.Hash("x",1500,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x",1500,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		// Panels take 1 s to collapse, twice the 0.5 s of most other exits, so they are the last
		// to vanish.
		iTween.ScaleTo(Panel_City.gameObject,iTween.Hash("x",0,"y",0,"time",1f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Hw.gameObject,iTween.Hash("x",0,"y",0,"time",1f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Snow.gameObject,iTween.Hash("x",0,"y",0,"time",1f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Panel_Desert.gameObject,iTween.Hash("x",0,"y",0,"time",1f,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		// The time buttons slide back to x = 0 over 0.5 s but shrink to zero in 0.25 s, so they
		// are invisible halfway through the slide. Themes_In then fans them out again from that
		// stacked point.
		iTween.MoveTo(Btn_Day.gameObject,iTween.Hash("x",0,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Evng.gameObject,iTween.Hash("x",0,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(Btn_Night.gameObject,iTween.Hash("x",0,"time",0.5,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo(Btn_Day.gameObject,iTween.Hash("x",0,"y",0,"time",0.25,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Btn_Evng.gameObject,iTween.Hash("x",0,"y",0,"time",0.25,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo(Btn_Night.gameObject,iTween.Hash("x",0,"y",0,"time",0.25,"delay",0,"easetype", iTween.EaseType.easeOutBounce));
        // These two panels leave to x = 1500 over 1 s rather than the 0.5 s used by the other side
        // elements.
        iTween.MoveTo(Panel_IconsTheme.gameObject,iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_IconsThemeTime.gameObject,iTween.Hash("x",1500,"time",1,"islocal",true,"delay",0,"easetype", iTween.EaseType.easeOutExpo));
    }

}
