/*
 * Runs the in-game heads-up display. While Is_ProgressBarNeed is set, Update moves a slider that
 * follows the player's local z toward the selected mission's destination z. The first of these
 * updates also counts the mission's time intervals and lays out one more checkpoint marker than
 * that count along the bar. The other methods use iTween to slide or scale HUD panels between
 * their on-screen local positions and 1500 or -1500 off screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayAreaManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; other scripts reach the HUD through it.
    /// </summary>
    public static PlayAreaManager myScript;

    public GameObject Panel_ProgressBar;

    /// <summary>
    /// Must be set before Check_ProgressBar first runs, together with CheckPoint_Objs.
    /// </summary>
    [HideInInspector]
    public GameObject Slider_ProgressBar;

    [HideInInspector]
    public GameObject[] CheckPoint_Objs;

    [HideInInspector]
    public int CheckPointsCount;

    [HideInInspector]
    public bool Is_ProgressBarNeed;

    public GameObject Panel_Task, Btn_Pause, Panel_Wheelie, Panel_Nitro, Panel_Horn, Panel_SideArrows, Panel_Time, Panel_Score,
                      Panel_HighSpeed, Panel_OppSide, Panel_Speed, Panel_Km, Panel_FuelBar, Panel_OverTakes;

    public Text Text_Score, Text_OppDist, Text_HighSpeed, Text_CurrentSpeed, Text_TravelledDist, Text_Time, Text_OvertakeCount;

    /// <summary>
    /// Limits the checkpoint layout to the first progress update; later frames only move the
    /// slider.
    /// </summary>
    [HideInInspector]
    public bool Is_OnlyOnce;

    [HideInInspector]
    public float CheckPointSpacing;

    private void Awake()
    {
        myScript = this;

        // The opposite-side panel starts hidden; GameManager.Check_WayMode shows it in two way, where
        // OppSide_In and OppSide_Out move it in and out.
        Panel_OppSide.gameObject.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Is_ProgressBarNeed)
        {
            Check_ProgressBar();
        }
    }

    /// <summary>
    /// Does nothing until BikeManager.myScript exists. maxValue is the destination z of
    /// LevelObjs[Selected_Mission - 1], so Selected_Mission is one-based, and value is the player's
    /// z, so the bar fills as the player nears the destination.
    /// </summary>
    public void Check_ProgressBar()
    {
        if (BikeManager.myScript != null)
        {
            Panel_ProgressBar.gameObject.SetActive(true);

            Slider_ProgressBar.GetComponent<Slider>().maxValue =
            LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Destination_Obj.transform.localPosition.z;
            Slider_ProgressBar.GetComponent<Slider>().value =
            BikeManager.myScript.MyPlayer.transform.localPosition.z;

            if (!Is_OnlyOnce)
            {
                Is_OnlyOnce = true;

                CheckPointsCount = LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().m_TimeBasedInfo.mi_Timeintervels.Length;

                Set_CheckPointPositions();
            }
        }
    }

    /// <summary>
    /// Markers run leftward from local x 150, with a gap of 300 / (intervals + 1) worked out in
    /// integers: 3 intervals give 75 and markers at 150, 75, 0 and -75, while 7 intervals give 37
    /// rather than 37.5.
    /// </summary>
    public void Set_CheckPointPositions()
    {
        // With no intervals the gap keeps its old value, but only marker 0 is shown and it sits at
        // x 150 either way.
        if (CheckPointsCount != 0)
        {
            CheckPointSpacing = 300 / (LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().m_TimeBasedInfo.mi_Timeintervels.Length + 1);
        }

        for (int i = 0; i < CheckPoint_Objs.Length; i++)
        {
            if (i <= CheckPointsCount)
            {
                CheckPoint_Objs[i].gameObject.SetActive(true);

                CheckPoint_Objs[i].gameObject.transform.localPosition = new Vector3(150 - (i * CheckPointSpacing),
                                                                                    CheckPoint_Objs[i].gameObject.transform.localPosition.y,
                                                                                    CheckPoint_Objs[i].gameObject.transform.localPosition.z);
            }
            else
            {
                CheckPoint_Objs[i].gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Each tween sets only x or only y, in local space over 1 second, so the panel's other axes
    /// stay where they are.
    /// </summary>
    public void PlayArea_In()
    {
        iTween.MoveTo(Btn_Pause.gameObject, iTween.Hash("x", 480, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Score.gameObject, iTween.Hash("x", -419.5, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_ProgressBar.gameObject, iTween.Hash("y", 250, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Speed.gameObject, iTween.Hash("x", 427, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Km.gameObject, iTween.Hash("x", 427, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_FuelBar.gameObject, iTween.Hash("x", 474.2, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Time.gameObject, iTween.Hash("x", 355, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_OverTakes.gameObject, iTween.Hash("y", 250, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

        // The bike controls and the timer release come with the HUD's arrival.
        GameManager.myScript._BikeControlsUI.SetActive(true);

        GameManager.myScript.HoldTimer = false;

    }

    /// <summary>
    /// The high-speed and opposite-side panels share Panel_Score's on-screen x of -419.5; the In
    /// methods ease out and the Out methods ease in to -1500.
    /// </summary>
    public void HighSpeed_In()
    {
        iTween.MoveTo(Panel_HighSpeed.gameObject, iTween.Hash("x", -419.5, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
    }

    public void HighSpeed_Out()
    {
        iTween.MoveTo(Panel_HighSpeed.gameObject, iTween.Hash("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
    }

    public void OppSide_In()
    {
        iTween.MoveTo(Panel_OppSide.gameObject, iTween.Hash("x", -419.5, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
    }

    public void OppSide_Out()
    {
        iTween.MoveTo(Panel_OppSide.gameObject, iTween.Hash("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
    }

    /// <summary>
    /// The second tween waits 3 seconds, so the panel grows in 0.25 seconds, stays readable, then
    /// shrinks to zero in 0.5 seconds.
    /// </summary>
    public void Task_In()
    {
        iTween.ScaleTo(Panel_Task.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeInCubic));

        iTween.ScaleTo(Panel_Task.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 3, "easetype", iTween.EaseType.easeInBounce));
    }

    /// <summary>
    /// The task panel shrinks to zero after the same 3-second delay as in Task_In, instead of
    /// sliding away like the other panels.
    /// </summary>
    public void PlayArea_Out()
    {
        iTween.MoveTo(Btn_Pause.gameObject, iTween.Hash("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Score.gameObject, iTween.Hash("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_ProgressBar.gameObject, iTween.Hash("y", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_SideArrows.gameObject, iTween.Hash("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Horn.gameObject, iTween.Hash("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Nitro.gameObject, iTween.Hash("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Wheelie.gameObject, iTween.Hash("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_HighSpeed.gameObject, iTween.Hash("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
        iTween.MoveTo(Panel_OppSide.gameObject, iTween.Hash("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInExpo));
        iTween.ScaleTo(Panel_Task.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 3, "easetype", iTween.EaseType.easeInBounce));
        iTween.MoveTo(Panel_Speed.gameObject, iTween.Hash("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Km.gameObject, iTween.Hash("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_FuelBar.gameObject, iTween.Hash("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_Time.gameObject, iTween.Hash("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.MoveTo(Panel_OverTakes.gameObject, iTween.Hash("y", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
    }
}
