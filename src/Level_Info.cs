/*
 * Holds one level's goal settings and turns them into gameplay. Check_LevelType starts a timer, a
 * mission timer, the police chase objects or the fuel gauge, according to m_LevelType. Each frame,
 * Update drains fuel by speed on fuel levels or checks distance for distance missions. The
 * Check_MissionStatus methods take counts and scores reported by other game code. Every win or
 * loss path first returns if GameManager is already in LevelFail or LevelComplete, so the result
 * is set only once. MissionTextDisplay builds the goal sentence shown in the label tagged
 * MissionTarget.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level_Info : MonoBehaviour
{
    public static Level_Info myScript;
    public e_WayMode m_WayMode;
    public enum e_WayMode { OneWay, TwoWay }

    public e_LevelType m_LevelType;
    public enum e_LevelType { None, TimeBased, MissionBased, PoliceChase, FuelBased }
    [Header("Time_Based Properties :")]
    public TimeBasedProperties m_TimeBasedInfo;
    [System.Serializable]
    public class TimeBasedProperties
    {
        public int[] mi_Timeintervels;
    }
    GameManager _gameManager;


    [Header("Mission_Based Properties :")]
    public MissionProperties m_missionInfo;
    [System.Serializable]
    public class MissionProperties
    {
        public e_MissionType m_MissionType;
        public enum e_MissionType { None, OverTake, Earn, Combos,DestinationReachinKM }
        public int mi_MissionTime;
        public int mi_Target;
    }


    [Header("PoliceChase Properties :")]
    public PoliceChaseProperties m_PoliceChaseInfo;
    [System.Serializable]
    public class PoliceChaseProperties
    {
        public GameObject mg_PoliceChaseManager;
        public GameObject mg_policeVehicle;
        public float mf_ChaseTargetTime;
    }



    [Header("Fuel_Based Properties :")]
    public FuelProperties m_FuelInfo;
    [System.Serializable]
    public class FuelProperties
    {
        public e_FuelType m_FuelType;
        public enum e_FuelType { None, ReachCheckPointWithinFuelLimit, ReachKmsWithinFuelLimit } 
        public float mi_TargetKMs;
        public float mf_FuelVal;
        public GameObject mg_FuelObj;
        public Image im_FuelIndicator;
    }

    public int mi_EarnedScore;
    public string ms_MissionTextstring;
    [HideInInspector]
    public int mi_ComboVal;
    Text mtext_misionTarget;

    public GameObject Destination_Obj;
    void Awake()
    {
        myScript = this;
        // This caches whatever GameManager.myScript holds at this moment, so GameManager must have
        // assigned it before this Awake runs, or every later use of _gameManager fails.
        _gameManager = GameManager.myScript;
        // One-way levels also set the static MyGamePrefs way values; two-way levels only inform
        // the gameplay handler.
        if (m_WayMode == e_WayMode.OneWay)
        {
            HR_GamePlayHandler._instance.Check_WayMode(0);
            MyGamePrefs.Sel_WayType = 2;
            MyGamePrefs.IsSingleWay = true;
        }
        else
        {
            HR_GamePlayHandler._instance.Check_WayMode(1);            
        }
    }   

    void Start()
    {
        // The label is optional; without a tagged object the mission text is never built here.
        if (GameObject.FindGameObjectWithTag("MissionTarget") != null)
        {
            mtext_misionTarget = GameObject.FindGameObjectWithTag("MissionTarget").gameObject.GetComponent<Text>();
            MissionTextDisplay();
        }
    } 

    /// <summary>
    /// Lets Assign_Mission load the mission timer on its first call only, even though
    /// Check_MissionStatus calls it again after each target decrement.
    /// </summary>
    bool mb_AssignedTime;
    void OnEnable()
    {
        if (_gameManager.GameMode== GameManager.GameModes.CareerMode)
        {
            
        }
    } 
    public void Check_LevelType()
    {
        if (m_LevelType == e_LevelType.TimeBased)
        {
            print("----Reach the Dest Within Time");
            Assign_Timer();
            // Only time-based levels turn on the progress bar here.
            PlayAreaManager.myScript.Is_ProgressBarNeed = true;
        }
        else if (m_LevelType == e_LevelType.MissionBased)
        {
            Assign_Mission();
        }
        else if (m_LevelType == e_LevelType.PoliceChase)
        {
            Assign_PoliceChse();
        }
        else if (m_LevelType == e_LevelType.FuelBased)
        {
            m_FuelInfo.mg_FuelObj.gameObject.SetActive(true);
            // This string reaches the label only through MissionTextDisplay, which rebuilds it
            // with its own wording.
            ms_MissionTextstring = "Reach " + m_FuelInfo.mi_TargetKMs + " Km Before Fuel Limit";
            Assign_Fuel();
        }
    }
    void Assign_Timer()
    {
        _gameManager.LoadTimer();
        // The timer index is reset to 0 after loading.
        _gameManager.TimerNo = 0;
    }
    void Assign_Mission()
    {
        if (mb_AssignedTime == false)
        {
            mb_AssignedTime = true;
            _gameManager.LoadTimer();
        }
    }
    void Assign_PoliceChse()
    {
        // Both the chase manager and the police vehicle are plain scene objects switched on;
        // nothing here turns them off again.
        m_PoliceChaseInfo.mg_PoliceChaseManager.SetActive(true);
        m_PoliceChaseInfo.mg_policeVehicle.SetActive(true);
    }
    public void Assign_Fuel()
    {
        // The fuel value is used directly as the image fill, so 1 shows a full gauge and 0 an
        // empty one.
        m_FuelInfo.im_FuelIndicator.fillAmount = m_FuelInfo.mf_FuelVal;
        if(m_FuelInfo.m_FuelType== FuelProperties.e_FuelType.ReachKmsWithinFuelLimit)
        {
            // Distance is read from BikeManager here, while distance missions in Update read
            // GameManager's value. The distance check runs before the empty-fuel check, so
            // reaching the target on the same frame the fuel runs out completes the level and
            // makes the fail path return.
            if (BikeManager.myScript.TravelledDistance >= m_FuelInfo.mi_TargetKMs)
            {
                if (GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail || GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete)
                    return;

                GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
                print("LC From Fuel_Based KMs");
                GameManager.myScript.LevelComplete_In();

            }           
        }


        // Clamping at zero keeps the gauge from going negative while Update keeps subtracting.
        if (m_FuelInfo.mf_FuelVal <= 0)
        {
            m_FuelInfo.mf_FuelVal = 0;
            if (GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail || GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete)
                return;

            GameManager.myScript.CurrentGameState = GameManager.GameState.LevelFail;
            print("LF From Fuel_Based");
            GameManager.myScript.LevelFail_In();
        }
    }
    private void Update()
    {
        if (m_LevelType == e_LevelType.FuelBased)
        {
            // The drain is per second: up to speed 50 a full tank (1.0) lasts 125 s, from 50 to
            // 100 about 67 s, and above 100 only 50 s.
            if (_gameManager._BikeCamera.bikeScript.speed <= 50)
            {
                m_FuelInfo.mf_FuelVal -= (0.008f * Time.deltaTime);
            }
            else if (_gameManager._BikeCamera.bikeScript.speed > 50 && _gameManager._BikeCamera.bikeScript.speed <= 100)
            {
                m_FuelInfo.mf_FuelVal -= (0.015f * Time.deltaTime);
            }
            else
            {
                m_FuelInfo.mf_FuelVal -= (0.02f * Time.deltaTime);
            }
            // Called every frame so the gauge, the distance win and the empty-tank loss are all
            // checked continuously.
            Assign_Fuel();
        }
        else if (m_missionInfo.m_MissionType == MissionProperties.e_MissionType.DestinationReachinKM)
        {
            // This check runs for any level that isn't fuel-based and whose mission type is
            // DestinationReachinKM, whatever m_LevelType says. It compares GameManager's travelled
            // distance with mi_Target.
            if (_gameManager.TravelledDistance >= m_missionInfo.mi_Target)
            {
                if (_gameManager.CurrentGameState == GameManager.GameState.LevelFail || _gameManager.CurrentGameState == GameManager.GameState.LevelComplete)
                    return;

                _gameManager.CurrentGameState = GameManager.GameState.LevelComplete;
                _gameManager.LevelComplete_In();
            }

        }
    }
    public void Check_MissionStatus()
    {
        if (m_LevelType == e_LevelType.MissionBased)
        {
            if (m_missionInfo.m_MissionType == MissionProperties.e_MissionType.OverTake || m_missionInfo.m_MissionType == MissionProperties.e_MissionType.Combos)
            {
                // Each call uses up one unit of mi_Target. With a target of 3, calls 1 to 3 bring
                // it to 0 and the fourth call completes the level. Because mi_Target itself
                // changes, later texts and comparisons see the reduced value.
                if (m_missionInfo.mi_Target > 0)
                {
                    m_missionInfo.mi_Target--;
                    Assign_Mission();
                }
                else
                {
                    // This path only sets the state; unlike the other win paths, it doesn't call
                    // LevelComplete_In.
                    if (GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail || GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete)
                        return;

                    GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
                    print("LC From Mission_Based == OverTake");
                }
            }
            else if (m_missionInfo.m_MissionType == MissionProperties.e_MissionType.Earn)
            {
                if (mi_EarnedScore < m_missionInfo.mi_Target)
                {
                    // Each call adds 100 points per combo, for example mi_ComboVal 3
                    // adds 300. Reaching the target is only noticed on the next call.
                    mi_EarnedScore += (mi_ComboVal * 100);
                }
                else
                {
                    if (GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail || GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete)
                        return;

                    GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
                    print("LC From Mission_Based == Earn");
                }
            }
        }       
    }   
    public void Check_MissionStatus_OverTake(int OverTakeCount)
    {
        if(m_missionInfo.m_MissionType == MissionProperties.e_MissionType.OverTake)
        {
            // Completes as soon as the reported count reaches the target, for example 10 of 10.
            if (OverTakeCount >= m_missionInfo.mi_Target)
            {
                if (_gameManager.CurrentGameState == GameManager.GameState.LevelFail || _gameManager.CurrentGameState == GameManager.GameState.LevelComplete)
                    return;

                _gameManager.CurrentGameState = GameManager.GameState.LevelComplete;
                print("LC By Overtake Target");
                _gameManager.LevelComplete_In();
            }
            // The counter reads like "4/10". It is refreshed only when the guard above doesn't
            // return.
            PlayAreaManager.myScript.Text_OvertakeCount.text = "" + OverTakeCount + "/" + m_missionInfo.mi_Target;
        }
   }
    public void Check_MissionStatus_Combo(int ComboCount)
    {
        if (m_missionInfo.m_MissionType == MissionProperties.e_MissionType.Combos)
        {
            if (ComboCount >= m_missionInfo.mi_Target)
            {
                if (_gameManager.CurrentGameState == GameManager.GameState.LevelFail || _gameManager.CurrentGameState == GameManager.GameState.LevelComplete)
                    return;

                _gameManager.CurrentGameState = GameManager.GameState.LevelComplete;
                print("LC By Combo Target");
                _gameManager.LevelComplete_In();
            }
        }
    }
    public void Check_MissionStatus_Score(int Score)
    {
        if (m_missionInfo.m_MissionType == MissionProperties.e_MissionType.Earn)
        {
            // This compares the score passed in, not mi_EarnedScore, which only
            // Check_MissionStatus accumulates.
            if (Score>= m_missionInfo.mi_Target)
            {
                if (_gameManager.CurrentGameState == GameManager.GameState.LevelFail || _gameManager.CurrentGameState == GameManager.GameState.LevelComplete)
                    return;

                _gameManager.CurrentGameState = GameManager.GameState.LevelComplete;
                print("LC From Mission_Based == Earn");
                _gameManager.LevelComplete_In();
            }
        }
    }
    public void MissionTextDisplay()
    {
        if (m_LevelType == e_LevelType.MissionBased)
        {
            if (m_missionInfo.m_MissionType == MissionProperties.e_MissionType.OverTake)
            {

                // The enum name becomes the first word, for example "OverTake 10 Vehicles in 60
                // Sec", and the counter starts at "0/10".
                ms_MissionTextstring = m_missionInfo.m_MissionType + " " + m_missionInfo.mi_Target + " Vehicles in " + m_missionInfo.mi_MissionTime + " Sec";
                PlayAreaManager.myScript.Panel_OverTakes.gameObject.SetActive(true);
                PlayAreaManager.myScript.Text_OvertakeCount.text = "" +0+ "/" + m_missionInfo.mi_Target;
            }
            else if (m_missionInfo.m_MissionType == MissionProperties.e_MissionType.Earn)
            {
                ms_MissionTextstring = m_missionInfo.m_MissionType + " " + m_missionInfo.mi_Target + " Score in " + m_missionInfo.mi_MissionTime + " Sec";
            }
            else if (m_missionInfo.m_MissionType == MissionProperties.e_MissionType.DestinationReachinKM)
            {
                ms_MissionTextstring = "Reach " + m_missionInfo.mi_Target + " KM in " + m_missionInfo.mi_MissionTime + " Sec";
            }
            else
            {
                // Any other mission type, including None, gets the combo text, and the shown count
                // is one more than mi_Target: a target of 4 reads "Collect 5 Combos".
                ms_MissionTextstring = "Collect " + (m_missionInfo.mi_Target+1) + " Combos in " + m_missionInfo.mi_MissionTime + " Sec";
            }
        }
        else if (m_LevelType == e_LevelType.FuelBased)
        {
            ms_MissionTextstring = "Ride for " + m_FuelInfo.mi_TargetKMs + " Km before fuel is exhausted";
        }
        else if (m_LevelType == e_LevelType.PoliceChase)
        {
            // The chase wording depends on PoliceChaseHandler, which must exist whenever a police
            // chase level shows its text.
            if(PoliceChaseHandler.myScript.m_chaseType== PoliceChaseHandler.e_ChaseType.DriveFast)
            {
                ms_MissionTextstring = "Escape the police by riding fast and increasing distance";
            }
            else if (PoliceChaseHandler.myScript.m_chaseType == PoliceChaseHandler.e_ChaseType.EscapeWithInTime)
            {
                ms_MissionTextstring = "Dont get busted until the given time";
            }
            else
            {
                // The distance goal for this chase type is taken from the fuel settings'
                // mi_TargetKMs.
                ms_MissionTextstring = "Dont get busted until you reach " + m_FuelInfo.mi_TargetKMs + " Km";
            }            
        }
        else if (m_LevelType == e_LevelType.TimeBased)
        {
            ms_MissionTextstring = "Reach the Checkpoints before the time ends";
        }
        // This writes to the label found in Start, so it needs that tagged object to exist.
        mtext_misionTarget.text = ms_MissionTextstring;
    }
}
