/*
 * Animates the store screen in and out and decides which purchase buttons are shown or usable from
 * saved preferences. Store_In first runs CheckButtonVisibility, then grows the title and panels,
 * fades in the backgrounds and slides the back button into place. Store_Out shrinks those
 * elements, slides the button away and hides two of the unlock-all buttons. Store_Btn_UnLALLBikes
 * and Store_Btn_UnLALLMissions each set their own button from PlayerPrefs and then set the
 * combined bikes-and-levels button from the other's current state, so the combined button reflects
 * whichever of them ran last.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tween_Store : MonoBehaviour
{

    public static Tween_Store myScript;

    public GameObject Ttl;
    public GameObject BG;
    public GameObject Btn_Back;
    public GameObject TopBar;
    public GameObject Panel_UnlckBikes;
    public GameObject Panel_UnlckLevels;
    public GameObject Panel_BikesNlevels;
    public GameObject ExtraBG;
    public GameObject Btn_UnlockAll_Bikes;
    public GameObject Btn_UnlockAll_Missions;
    public GameObject Btn_UnlockAll_BikesAndLevels;
    public GameObject txt_StoreNewTitle;
    public Button NoAdsButton;
    public Button UnlockAllBikesButton;
    void Awake()
    {

        myScript = this;
    }

    public void Store_In()
    {
        // The button check runs before the entrance tweens, so already bought items are disabled
        // before they grow into view. CheckButtonVisibility only ever turns interactable off and
        // never back on.
        CheckButtonVisibility();
        AlphaScript.AlphFade(BG.gameObject, 1, 0.5f, 0, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl.gameObject, 1, 1, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        // The second title text is scaled with the same 1 s bounce as Ttl, so both titles land
        // together.
        iTween.ScaleTo(txt_StoreNewTitle.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

        // Panels grow over 1 s and start 0.1 s apart (0.1, 0.2, 0.3), so the last one settles at
        // 1.3 s.
        iTween.ScaleTo(Panel_UnlckBikes.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Panel_UnlckLevels.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Panel_BikesNlevels.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.3, "easetype", iTween.EaseType.easeOutElastic));

        AlphaScript.AlphFade(ExtraBG.gameObject, 1, 0.5f, 0, iTween.EaseType.linear, true);
    }

    public void Store_Out()
    {
        AlphaScript.AlphFade(BG.gameObject, 0, 0.5f, 0, iTween.EaseType.linear, true);
        AlphaScript.AlphFade(Ttl.gameObject, 0, 0.5f, 0, iTween.EaseType.linear, true);
        iTween.ScaleTo(Ttl.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ScaleTo(txt_StoreNewTitle.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(Btn_Back.gameObject, iTween.Hash("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

        iTween.ScaleTo(Panel_UnlckBikes.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Panel_UnlckLevels.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Panel_BikesNlevels.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        AlphaScript.AlphFade(ExtraBG.gameObject, 0, 0.5f, 0, iTween.EaseType.linear, true);
        // Only these two buttons are deactivated on exit. Btn_UnlockAll_Bikes keeps whatever state
        // Store_Btn_UnLALLBikes last gave it.
        Btn_UnlockAll_Missions.SetActive(false);
        Btn_UnlockAll_BikesAndLevels.SetActive(false);
    }
    /* button interactivity check */
    public void CheckButtonVisibility()
    {
        //if the user already purchased No Ads, disable user to interact with the button
		if (NoAdsButton && AdsManager.Instance && AdsManager.Instance.isPurchasedNoads())   
            NoAdsButton.interactable = false;

        //if the user already purchased All Bikes, disable user to interact with the button
        if (UnlockAllBikesButton && PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes) == "1111111111")   
            UnlockAllBikesButton.interactable = false;


    }



    public void Store_Btn_UnLALLBikes()
    {
        // GetString returns an empty string when the key is absent, so the loop does not run and
        // the button keeps its current state.
        foreach (char letter in PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray())
        {
            /* Ul_Bike condition to verify whether need to Enable the Unlcok all mito Panel */
            Debug.Log("Letter val  " + letter);
            // Each character overwrites the button's state, so the last '0' or '1' decides it. For
            // "1101" the states go hidden, hidden, shown, hidden, and the button ends hidden. Any
            // other character leaves the state unchanged.
            if (letter == '1')
                Btn_UnlockAll_Bikes.SetActive(false);
            else
               if (letter == '0')
                Btn_UnlockAll_Bikes.SetActive(true);
        }

        // activeInHierarchy is also false when any parent is inactive. It reads whatever state
        // Store_Btn_UnLALLMissions last left on the missions button.
        if (Btn_UnlockAll_Missions.activeInHierarchy)
            Btn_UnlockAll_BikesAndLevels.SetActive(true);
        else
            Btn_UnlockAll_BikesAndLevels.SetActive(false);
    }
    /// <summary>
    /// Shows the missions button for any stored value other than 40, including 0 when the key was
    /// never saved. It then sets the combined button from the bikes button's active state,
    /// mirroring Store_Btn_UnLALLBikes.
    /// </summary>
    public void Store_Btn_UnLALLMissions()
    {
        /* To verify Unlcok All Level Panel */
        if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) != 40)
            Btn_UnlockAll_Missions.SetActive(true);
        else
            Btn_UnlockAll_Missions.SetActive(false);

        if (Btn_UnlockAll_Bikes.activeInHierarchy)
            Btn_UnlockAll_BikesAndLevels.SetActive(true);
        else
            Btn_UnlockAll_BikesAndLevels.SetActive(false);
    }

}
