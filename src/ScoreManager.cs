/*
 * Builds the end-of-level results screen and pays out coins. Load_Values animates score, distance,
 * near misses and high-speed time up from zero with iTween, each starting a quarter second after
 * the last, then calls Cal_Coins. Cal_Coins turns those stats into coins and adds a mission reward
 * when the level was completed in mode 1 or 5. It saves unlocks, high scores and the coin balance
 * to PlayerPrefs, unlocks achievements and animates the coin lines. The LoadText_ methods are the
 * onupdate targets that iTween calls by name to write each number into its Text.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager myScript;
    public Text Text_Score;
    public Text Text_TotalDist;
    public Text Text_CloseOvertakes;
    public Text Text_HighSpeed;
    public Text Text_OppDirection;
    public Text Text_MissionAcc;
    public Text Total_lc_Coins;

    public Text Text_TDCoins;
    public Text Text_OTCoins;
    public Text Text_HSCoins;
    public Text Text_ODCoins;
    public Text Text_MACoins;
    public Text Text_TotalCoins;

    /// <summary>
    /// Per-category coin amounts from the last Cal_Coins; Coins_OD and CoinsMA enter the total with
    /// whatever value they currently hold.
    /// </summary>
    [HideInInspector]
    public int Coins_TD, Coins_OT, Coins_HS, Coins_OD, Coins_Total,CoinsMA;
    public static int Score_Level;
    /// <summary>
    /// One entry per mission, indexed by Selected_Mission - 1: x is paid for clearing the newest
    /// mission and y for a replay. The 40 entries cover missions 1 to 40, so mission 1 pays 250
    /// first and 25 after.
    /// </summary>
    public Vector2[] MissionRewards = new Vector2[]
{ new Vector2( 250,25), new Vector2(500,50), new Vector2(750,75), new Vector2(1000,100),
    new Vector2( 1100,110), new Vector2(1200,120), new Vector2(1300,130), new Vector2(1400,140),
    new Vector2( 1500,150),  new Vector2(1600,160), new Vector2(1700,170), new Vector2(1800,180),
    new Vector2(1900,190), new Vector2(2000,200), new Vector2(2100,210), new Vector2(2200,220),
    new Vector2(2300,230),  new Vector2(2400, 240), new Vector2( 2500,250),new Vector2(2600,260),
    new Vector2(2700,270), new Vector2(2800,280), new Vector2(2900,290), new Vector2(3000,300),
    new Vector2(3100,310),  new Vector2(3200,320), new Vector2( 3300,330),  new Vector2(3400,340),
    new Vector2(3500,350), new Vector2( 3600,360),  new Vector2( 3700,370),  new Vector2(3800,380),
    new Vector2( 3900,390), new Vector2(4000,400), new Vector2(4100,410), new Vector2(4200,420),
        new Vector2(4300,430), new Vector2(4400,440),new Vector2(4500,450),  new Vector2(5000,500)
};
    /// <summary>
    /// Rewards for mode 5 missions, indexed by Selected_Mission - 1. The 30 entries repeat 500 to
    /// 5000 three times, so mission 11 pays 500 like mission 1.
    /// </summary>
    public int[] DM_MissionRewards = { 500,1000,1500,2000,2500,3000,3500,4000,4500,5000,
        500,1000,1500,2000,2500,3000,3500,4000,4500,5000,
         500,1000,1500,2000,2500,3000,3500,4000,4500,5000,};
    private void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        // The mission lines read "-" until Cal_Coins fills them for a completed mission.
        Text_MissionAcc.text = "-";
        Text_MACoins.text = "-";
    }
    public void Load_Values()
    {
        // The counters start 0, 0.25, 0.5 and 0.75 s apart and each runs one second, so the stats
        // fill in order.
        iTween.ValueTo(gameObject,iTween.Hash
            ("from", 0,"to", GameManager.myScript.GameScore,
            "time",1,"delay",0,
            "easetype",iTween.EaseType.linear,
            "onupdate","LoadText_Score",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));

        iTween.ValueTo(gameObject,iTween.Hash
            ("from",0,"to",GameManager.myScript.TravelledDistance,
            "time",1,"delay",0.25,
            "easetype",iTween.EaseType.linear,
            "onupdate","LoadText_TotalDist",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));

        iTween.ValueTo(gameObject,iTween.Hash
            ("from",0,"to",GameManager.myScript.Count_NearMiss,
            "time",1,"delay",0.5,
            "easetype",iTween.EaseType.linear,
            "onupdate","LoadText_CloseOT",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));

        iTween.ValueTo(gameObject,iTween.Hash
            ("from",0,"to",GameManager.myScript.HighSpeedTimeInSec,
            "time",1,"delay",0.75,
            "easetype",iTween.EaseType.linear,
            "onupdate","LoadText_HS",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));

        // Coins are worked out right away; their counters carry their own delays and start after
        // the stats.
        Cal_Coins();
    }
    public void Cal_Coins()
    {
        // Distance pays 75 per unit, each near miss 10, and high-speed time 5 per second,
        // truncated by the int casts. A distance of 2.4 gives 180 and 12.5 s gives 62.
        Coins_TD = (int)(GameManager.myScript.TravelledDistance *75);
        Coins_OT = (GameManager.myScript.Count_NearMiss * 10);
        Coins_HS = (int)(GameManager.myScript.HighSpeedTimeInSec *5);

        if (GameManager.myScript.CurrentGameState==
            GameManager.GameState.LevelComplete)
        {
            // Selected_Mission is used below as a 1-based index, so 0 skips the mission reward.
            if (LevelManager.myScript!=null && LevelManager.myScript.Selected_Mission != 0)
            {
                // Mode 1 missions pay from MissionRewards and advance Unlkd_Missions; mode 5
                // missions pay from DM_MissionRewards.
                if (GameManager.myScript.Selected_GameMode ==1)
                {
                    // Unlkd_Missions holds the next mission to clear, so a mission below it is a
                    // replay of a cleared one and earns only the y reward; the newest one gets x.
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) - 1 >= LevelManager.myScript.Selected_Mission)
                    {
                        Text_MissionAcc.text = "OK";
                        CoinsMA = (int)MissionRewards[LevelManager.myScript.Selected_Mission-1].y;
                    }
                    else
                    {
                        Text_MissionAcc.text = "YES";
                        CoinsMA = (int)MissionRewards[LevelManager.myScript.Selected_Mission-1].x;
                    }
                    // Starts at 3 s, alongside the total-coins counter.
                    iTween.ValueTo( gameObject,  iTween.Hash
                        ("from", 0,"to", CoinsMA,
                        "time",1, "delay",3,
                        "easetype",iTween.EaseType.linear,
                        "onupdate","LoadText_MACoins",
                        "oncomplete","OnTextFadeComplete",
                        "oncompletetarget",gameObject));
                    // Clearing the newest mission unlocks the next one: with Unlkd_Missions at 5
                    // and mission 5 cleared, it becomes 6. Replays leave it as it is.
                    if (LevelManager.myScript.Selected_Mission >= PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions))
                    {
                        PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, LevelManager.myScript.Selected_Mission + 1);
                    }
                    // The per-mission best score is kept under that mission's MissionHS key and is
                    // only ever raised.
                    if (PlayerPrefs.GetInt(MyGamePrefs.MissionHS[(LevelManager.myScript.Selected_Mission)-1]) < GameManager.myScript.GameScore)
                    {
                        print("High Score Here");
                        PlayerPrefs.SetInt(MyGamePrefs.MissionHS[(LevelManager.myScript.Selected_Mission) - 1], GameManager.myScript.GameScore);
                    }
                    // These checks read the unlock count as saved above, so each achievement index
                    // fires when the count equals its threshold, and counts between thresholds
                    // unlock nothing. A replay leaves the count unchanged, so the same unlock call
                    // can repeat.
                    if(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions)==1 && AdsManager.Instance!=null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[0]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 2 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[1]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 11 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[2]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 12 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[3]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 15 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[4]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 21 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[5]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 31 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[6]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 34 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[7]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 38 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[8]);
                    }
                    if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == 39 && AdsManager.Instance != null)
                    {
                        PlayGameServicesHandler.Instance.UnlockAchievement(AdsManager.Instance.achievementIDs[9]);
                    }
                }
               
                else if(GameManager.myScript.Selected_GameMode==5)
                {
                    // Mode 5 always shows YES and pays the full DM_MissionRewards amount, with no
                    // replay rate.
                    Text_MissionAcc.text = "YES";
                    CoinsMA = DM_MissionRewards[LevelManager.myScript.Selected_Mission - 1];
                    iTween.ValueTo(gameObject, iTween.Hash
                        ("from", 0, "to", CoinsMA,
                        "time", 1, "delay", 3,
                        "easetype", iTween.EaseType.linear,
                        "onupdate", "LoadText_MACoins",
                        "oncomplete", "OnTextFadeComplete",
                        "oncompletetarget", gameObject));
                    print("Unlckd Level NO : " + PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions));
                    // Adds one to Unlkd_DailyMissions when the played mission is at or below the
                    // stored count. A stored count of 3 with mission 3 makes 4, and so does
                    // mission 2.
                    if (LevelManager.myScript.Selected_Mission <= PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions))
                    {
                        PlayerPrefs.SetInt(MyGamePrefs.Unlkd_DailyMissions, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions) + 1);
                    }
                    print("Unlckd Level NO : " + PlayerPrefs.GetInt(MyGamePrefs.Unlkd_DailyMissions));
                    // PlayerEnergy is set to 1 after every completed mode 5 mission.
                    PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, 1);
                }
            }
        }

        // Example: distance 2.4, three near misses, 12.5 s at high speed and a first clear of
        // mission 1 give 180 + 30 + 62 + Coins_OD + 250.
        Coins_Total = Coins_TD + Coins_OT + Coins_HS + Coins_OD+CoinsMA;
        // Adds to the saved balance on each call, so running Cal_Coins twice for one result pays
        // twice.
        PlayerPrefs.SetInt(MyGamePrefs.Total_Coins,
            PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) + Coins_Total);

        Total_lc_Coins.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();

        // The leaderboard receives the saved coin balance, not the level score, and only when an
        // AdsManager instance exists.
        if(AdsManager.Instance!=null)
        {
            PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(
           PlayerPrefs.GetInt(MyGamePrefs.Total_Coins), null);

        }
       


        // The coin counters start at 1, 1.5, 2, 2.5 and 3 s, after the stat counters.
        iTween.ValueTo(gameObject,iTween.Hash
            ("from", 0,"to", Coins_TD,
            "time", 1,    "delay", 1,
            "easetype",iTween.EaseType.linear,
            "onupdate", "LoadText_TDCoins",
            "oncomplete", "OnTextFadeComplete",
            "oncompletetarget", gameObject));

        iTween.ValueTo(gameObject, iTween.Hash
            ("from", 0,"to", Coins_OT,
            "time",1,"delay",1.5,
            "easetype",iTween.EaseType.linear,
            "onupdate","LoadText_OTCoins",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));

        iTween.ValueTo(gameObject,iTween.Hash
            ("from",0,"to", Coins_HS,
            "time",1,"delay",2,
            "easetype",iTween.EaseType.linear,
            "onupdate","LoadText_HSDCoins",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));

        iTween.ValueTo(gameObject,iTween.Hash
            ("from", 0,"to",Coins_OD,
            "time",1,"delay",2.5,
            "easetype",iTween.EaseType.linear,
            "onupdate","LoadText_ODDCoins",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));

        iTween.ValueTo(gameObject,iTween.Hash
            ("from",0,"to",Coins_Total,
            "time",1, "delay",3,
            "easetype",iTween.EaseType.linear,
            "onupdate","LoadText_TotCoins",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));
    }

    /// <summary>
    /// Replays only the total-coins counter, from 0 to value_Double with no delay; it changes no
    /// saved balance.
    /// </summary>
    public void DoubleReward_TxtUpdate(int value_Double)
    {
        iTween.ValueTo(gameObject,iTween.Hash
            ("from",0,"to",value_Double,"time",1,
            "delay",0,"easetype",iTween.EaseType.linear,
            "onupdate","LoadText_TotCoins",
            "oncomplete","OnTextFadeComplete",
            "oncompletetarget",gameObject));
    }
    /// <summary>
    /// iTween calls these by the names given as onupdate, so renaming one breaks its counter
    /// without a compile error.
    /// </summary>
    public void LoadText_TDCoins(int Value)
    {
        Text_TDCoins.text = string.Empty + Value;
    }
    public void LoadText_OTCoins(int Value)
    {
        Text_OTCoins.text = string.Empty + Value;
    }
    public void LoadText_HSDCoins(int Value)
    {
        Text_HSCoins.text = string.Empty + Value;
    }
    public void LoadText_ODDCoins(int Value)
    {
        Text_ODCoins.text = string.Empty + Value;
    }
    public void LoadText_TotCoins(int Value)
    {
        Text_TotalCoins.text = string.Empty + Value;
    }
    public void LoadText_MACoins(int Value)
    {
        Text_MACoins.text = string.Empty + Value;
    }
    public void LoadText_Score(int Value)
    {
        Text_Score.text = string.Empty + Value;
    }
    /// <summary>
    /// Rounds to two places and appends km, so 3.456 shows as 3.46km.
    /// </summary>
    public void LoadText_TotalDist(float Value)
    {
        Text_TotalDist.text = string.Empty + Math.Round(Value, 2) +"km";
    }
    public void LoadText_CloseOT(int Value)
    {
        Text_CloseOvertakes.text = string.Empty + Value;
    }
    /// <summary>
    /// Rounds to one place, so 12.46 shows as 12.5 Sec.
    /// </summary>
    public void LoadText_HS(float Value)
    {
        Text_HighSpeed.text = string.Empty + Math.Round(Value, 1) +" Sec";
    }
    /// <summary>
    /// Uses the same one-place format as LoadText_HS, for the Text_OppDirection line.
    /// </summary>
    public void LoadText_OD(float Value)
    {
        Text_OppDirection.text = string.Empty + Math.Round(Value, 1) +" Sec";
    }
}
