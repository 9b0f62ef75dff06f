/*
 * Keeps an energy count that refills one unit per fixed interval, both while running and for time
 * spent closed. Awake reads the saved count and timestamp from PlayerPrefs, credits the whole
 * intervals elapsed since then, clamps and saves. Update then times the current interval, shows a
 * countdown, and on each refill animates the bar, saves the new count and restamps the time. The
 * static myScript points at the last instance awakened.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class EnergyBarManager : MonoBehaviour
{
    public static EnergyBarManager myScript;
    public int TotalEnergy;
    public Image EnergyBar;
    public float TumeForEnergyFill;
    public Text Text_EnergyShow;
    public Text Text_MoreIn;

    private DateTime oldDate;
    private DateTime currentDate;
    private TimeSpan Total_Diff_Time;

    private long SavedEnergyTime;
    private int Minutes;
    private double Totalmins;
    private double Seconds;
    public int HealthBar_Count;

    public int MaxLives;
    public int TimePerLives;

    public bool SetPref = false;

    private double PrevSeconds;
    private double LastRefillSeconds;

    private bool Is_Start = false;
    public int TempTime;
    private int ShowTime;

    public bool Is_OnlyOnce = false;
    // Use this for initialization
    void Awake()
    {
        myScript = this;
        // On first launch the timestamp starts at now, so no offline time is credited.
        if (!PlayerPrefs.HasKey(MyGamePrefs.EnergyTime))
        {
            PlayerPrefs.SetString(MyGamePrefs.EnergyTime, System.DateTime.Now.ToBinary().ToString());
        }

        if(!PlayerPrefs.HasKey(MyGamePrefs.PlayerEnergy))
        {
            // A new player starts with one unit of energy.
            PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, 1);
        }

        HealthBar_Count = PlayerPrefs.GetInt(MyGamePrefs.PlayerEnergy);

        currentDate = DateTime.Now;
        // The time is stored as DateTime.ToBinary text and parsed back to a long before
        // FromBinary.
        SavedEnergyTime = Convert.ToInt64(PlayerPrefs.GetString(MyGamePrefs.EnergyTime));

        // Convert the old time from binary to a DataTime variable
        oldDate = DateTime.FromBinary(SavedEnergyTime);

        // Use the Subtract method and store the result as a timespan variable
        Total_Diff_Time = currentDate.Subtract(oldDate);
        
        PrevSeconds = Total_Diff_Time.TotalSeconds;
        if(HealthBar_Count < TotalEnergy)
        {
            if(PrevSeconds < TumeForEnergyFill)
            {
                Is_Start = true;
            }
            else
            {
                // Each whole interval passed adds one unit, and the remainder stays in
                // PrevSeconds. With a 300-second interval, 700 seconds and count 1, this leaves
                // 400 then 100 seconds and count 3, and the 100 seconds count toward the next
                // refill in Update.
                while(PrevSeconds > TumeForEnergyFill)
                {
                    PrevSeconds = PrevSeconds - TumeForEnergyFill;
                    HealthBar_Count = HealthBar_Count + 1;
                    if(PrevSeconds < TumeForEnergyFill)
                    {
                        Is_Start = true;
                    }
                }
            }
        }
        else
        {
            Is_Start = true;
        }
        // Clamps to TotalEnergy because the offline loop can overshoot the cap, then saves the count.
        if(HealthBar_Count >= TotalEnergy)
        {
            HealthBar_Count = TotalEnergy;
        }
        PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, HealthBar_Count);

        SetBarValue(HealthBar_Count);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Countdown and refill stay idle until Awake has set Is_Start.
        if(!Is_Start)
        {
            return;
        }
        // Remaining time is TempTime minus the seconds into the interval; with TempTime 300 and
        // Seconds 120.4 it shows 00:03:00.
        ShowTime = TempTime - (int)Seconds;
        TimeSpan timeNow = TimeSpan.FromSeconds(ShowTime);
        
        if(HealthBar_Count < TotalEnergy)
        {
            Text_MoreIn.text = timeNow.Hours.ToString("00") + ":" + 
                                   timeNow.Minutes.ToString("00") + ":" +           
                                   timeNow.Seconds.ToString("00");
        }
        
        else
        {
            // Is_OnlyOnce limits the clearing and the daily mission check to the first full frame.
            if(Is_OnlyOnce == false)
            {
                Text_MoreIn.text = string.Empty;
                DailyMissions.myScript.Check_DailyMission();
                Is_OnlyOnce = true;
            }
        }

        if(HealthBar_Count < TotalEnergy)
        {
            currentDate = DateTime.Now;

            // Use the Subtract method and store the result as a timespan variable
            Total_Diff_Time = currentDate.Subtract(oldDate);
            // Seconds is checked before it is recomputed, so a refill happens on the frame after
            // the interval is reached.
            if(Seconds < TumeForEnergyFill)
            {
                // Adds the offline remainder to realtime since the last refill; a refill resets
                // both, so the remainder counts only toward the first interval.
                Seconds = PrevSeconds + Time.realtimeSinceStartup - LastRefillSeconds;
            }
            else
            {
                LastRefillSeconds = Time.realtimeSinceStartup;
                Seconds = 0;
                PrevSeconds = 0;
                // Animates the bar from the old count to the new one over one second through
                // SetBarValue, while the count itself rises at once.
                iTween.ValueTo(gameObject, iTween.Hash(

                    "from", HealthBar_Count,
                    "to", HealthBar_Count + 1,
                    "time", 1f,
                    "delay", 0,
                    "easetype", iTween.EaseType.linear,
                    "onupdate", "SetBarValue",
                    "oncomplete", "OnTextFadeComplete",
                    "oncompletetarget", gameObject));

                HealthBar_Count ++;
                PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, HealthBar_Count);
                // Restamping at each refill lets the next launch credit only the time since this
                // refill.
                PlayerPrefs.SetString(MyGamePrefs.EnergyTime, System.DateTime.Now.ToBinary().ToString());
            }
        }
    }

    void OnApplicationQuit()
    {
        // The time is saved at each refill and on quit, so a relaunch after the app was killed
        // measures from the last refill.
        PlayerPrefs.SetString(MyGamePrefs.EnergyTime, System.DateTime.Now.ToBinary().ToString());
    }

    void SetBarValue(int value)
    {
        // Fill is the count as a fraction of the cap; 3 of 5 gives 0.6 and the label 3/5.
        EnergyBar.fillAmount = (float)value / TotalEnergy;
        Text_EnergyShow.text = value + "/" + TotalEnergy;
    }
}
