/*
 * Animates the options screen in and out with iTween scales and moves plus AlphaScript fades, and
 * shows or hides its about panel as tabs are picked. Options_In opens with the about panel through
 * Abt_In. Credits_In and Controls_In only collapse that panel, and Controls_In first has
 * ControlsManager check the controls when an instance exists.
 */
using UnityEngine;

public class Tween_Opt : MonoBehaviour 
{
	/// <summary>
	/// Null until Awake runs; the last instance to wake is the one kept.
	/// </summary>
	public static Tween_Opt myScript;
	public GameObject Ttl;
	public GameObject BG;
	public GameObject Btn_Back;
	public GameObject Btn_Mg, Btn_Sound;
	
	public GameObject TopBar, DownBar;
	public GameObject Panle_About;

	public Sprite Sprite_AbtGrey, Sprite_AbtYellow;
	public Sprite Sprite_CreditGrey, Sprite_CreditYellow;
	public Sprite Sprite_CtrlGrey, Sprite_CtrlYellow;

	void Awake () 
	{	
		myScript = this;
	}


	public void Options_In () 
	{
		AlphaScript.AlphFade (BG, 1f, 1f, 0f);
		
		AlphaScript.AlphFade (Ttl, 1f, 1f, 0f);
		iTween.ScaleTo(Ttl, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));

		AlphaScript.AlphFade (DownBar, 1f, 1f, 0f);
		iTween.MoveTo (DownBar, iTween.Hash ("x", 0, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));

		iTween.MoveTo (Btn_Back, iTween.Hash ("x", -475, "time", 1,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		
		Abt_In();

		// The two buttons start at 0.8 and 0.85 s, after the about panel's 0.1 s delayed pop, so
		// they appear last with a small stagger.
		iTween.ScaleTo(Btn_Mg, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0.8f,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Sound, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0.85f,"easetype", iTween.EaseType.easeOutElastic));
	}
	
	public void Options_Out() 
	{
		AlphaScript.AlphFade (BG, 0f, 0.5f, 0f);
		
		AlphaScript.AlphFade (Ttl, 0f, 0.5f, 0f);
		iTween.ScaleTo(Ttl, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce));
	
		
		AlphaScript.AlphFade (DownBar, 0f, 0.5f, 0f);
		iTween.MoveTo (DownBar, iTween.Hash ("x", -1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo (Btn_Back, iTween.Hash ("x", -1500, "time", 0.5,"islocal",true, "delay", 0f, "easetype", iTween.EaseType.easeOutExpo));
		
		iTween.ScaleTo(Panle_About, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutElastic));
		
		iTween.ScaleTo(Btn_Mg, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Sound, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutElastic));
	}
	

	
	public void Abt_In() 
	{
        // Elastic pop to full size after 0.1 s; Options_Out, Credits_In and Controls_In shrink it
        // back to zero.
        iTween.ScaleTo(Panle_About, iTween.Hash("x", 1, "y", 1, "time", 1f,"delay",0.1f,"easetype", iTween.EaseType.easeOutElastic));
    }
	public void Credits_In() 
	{
        iTween.ScaleTo(Panle_About, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutElastic));
    }
	public void Controls_In() 
	{
		// Checked first because ControlsManager may have no instance; the about panel collapses
		// either way.
		if (ControlsManager.myScript != null)
        	ControlsManager.myScript.Check_Controls ();
        
        iTween.ScaleTo(Panle_About, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0f,"easetype", iTween.EaseType.easeOutElastic));
    }
	
	

	
}
