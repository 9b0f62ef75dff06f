/*
 * Animates a social panel in and out with iTween and shows the saved coin total. Panel_IN grows
 * the social content while shrinking the title, menu buttons and coin panel, and it snaps the top
 * and bottom bars to zero. Panel_out reverses only part of that. Awake fills the static fields, so
 * Panel_IN relies on an instance having woken first.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Social : MonoBehaviour {
	public static Tween_Social myScript;
	public GameObject Content_Social;
	public GameObject Title_Game;
	public GameObject Store_moreGames_Stttings;
	public GameObject Btn_Ride ;
	public GameObject Btn_DailyMissinos;
	public GameObject Panel_cons;
	public GameObject Btn_lb;
	public GameObject Btn_signin;
	public GameObject Btn_Ach;
	public GameObject Btn_FreeCons;
	public GameObject bar_top;
	public GameObject bat_botum;
	public Text Txt_TotlCoinsSocial;
	public static Text txt_TotalCoin_Soical_Static;

	void Awake()
	{
		// The last instance to wake becomes myScript, and its text becomes the static coin label.
		myScript=this;
		txt_TotalCoin_Soical_Static = Txt_TotlCoinsSocial;
	}
	public void Panel_IN()
	{
		// All Panel_IN tweens run for 1 second with no delay, and easeOutBack overshoots slightly
		// before settling at full scale.
		iTween.ScaleTo (Content_Social.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleTo (Title_Game.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Store_moreGames_Stttings.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Btn_Ride.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Btn_DailyMissinos.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Panel_cons.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Btn_lb.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Btn_signin.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Btn_Ach.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Btn_FreeCons.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		// The bars are set directly rather than tweened, so they vanish at once while the rest
		// animates.
		bar_top.transform.localScale=new Vector3(0,0,0);
		bat_botum.transform.localScale=new Vector3(0,0,0);
		// Reads the coin total when the panel opens; a missing key gives 0.
		txt_TotalCoin_Soical_Static.text=PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
	}
	public void Panel_out()
	{
		// The content shrinks in 0.5 seconds, faster than it grew, and only the title and
		// free-coins button are scaled back up.
		iTween.ScaleTo (Content_Social.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo (Title_Game.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Btn_FreeCons.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		bar_top.transform.localScale=new Vector3(1,1,1);
		bat_botum.transform.localScale=new Vector3(1,1,1);
	}	

}
