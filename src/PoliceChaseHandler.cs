/*
 * Runs a police chase that starts when the player enters this trigger, tracked on a UI slider.
 * While the chase is on, Update calls StartPoliceChase every frame. Riding below mf_SpeedLimit
 * drains the slider; riding above it while speeding up or at top speed fills it. A slider down to
 * 0.1 brings the police car in beside the player, drives it across the bike's path and fails the
 * level about two seconds later. A full slider in DriveFast mode completes the level after
 * mf_SpeedMaintainTargetTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PoliceChaseHandler : MonoBehaviour
{
	public static PoliceChaseHandler myScript;
    /// <summary>
    /// The type only changes behaviour in Start and Check_ChaseType: DriveFast can complete the
    /// level, and EscapeWithInTime only loads the timer in career mode.
    /// </summary>
    public enum e_ChaseType { ReachDestination, EscapeWithInTime, DriveFast }
    public enum e_PoliceState { ChaseOn, ChaseOff }

    public e_ChaseType m_chaseType;
    e_PoliceState m_policeState;

    [Header("Police Chase Properties :")]
    public Slider mslider_PoliceChaseSlider;
    public GameObject mg_PoliceVehicle;
    public float mf_SpeedLimit;
    public float mf_SpeedMaintainTargetTime;
    /// <summary>
    /// Set once the slider drains, so the police car is called in only one time per chase.
    /// </summary>
    [HideInInspector] public bool mb_PoliceCought;

    float mf_LastSampledSpeed;
    /// <summary>
    /// The side the police car came in from; PoliceVehicleMovement reads it to pick its target
    /// point and turn direction.
    /// </summary>
    public bool mb_PCLeft;
    public bool mb_PCRight;
    /// <summary>
    /// Last lane UpdateLane found; it is kept when the offset falls outside every band.
    /// </summary>
    int mi_CurrentLaneIndex;
    private void Awake()
    {
        myScript = this;
    }
    void Start ()
    {
        mslider_PoliceChaseSlider.gameObject.SetActive(false);
        // The chase starts with the slider a quarter full, which gives the player a margin before
        // capture.
        mslider_PoliceChaseSlider.value = 0.25f;
        m_policeState = e_PoliceState.ChaseOff;

        if (GameManager.myScript.GameMode == GameManager.GameModes.CareerMode)
        {
            if (m_chaseType == e_ChaseType.EscapeWithInTime)
            {
                BikeManager.myScript.LoadTimer();
            }
        }
    }
    void Update ()
    {
        switch (m_policeState)
        {
            case e_PoliceState.ChaseOn:
                StartPoliceChase();
                break;
        }
	}
    private void OnTriggerEnter(Collider _obj)
    {
        if (_obj.gameObject.tag == "Player")
        {
            if (m_policeState == e_PoliceState.ChaseOff)
            {
                m_policeState = e_PoliceState.ChaseOn;
                // Starts the 0.15 s sampling loop that keeps mf_LastSampledSpeed one sample behind the
                // current speed, so "accelerating" can be detected.
                StartCoroutine(SpeedCheck(0.15f));
            }
            // Queued on every Player entry, even one that does not start a chase, and hides the
            // police vehicle after one second.
            Invoke("Disable_PoliceVehicle", 1);
        }
    }
    void Disable_PoliceVehicle()
    {
        mg_PoliceVehicle.SetActive(false);
    }
    public void StartPoliceChase()
    {
        if (!mslider_PoliceChaseSlider.gameObject.activeInHierarchy)
        {
            mslider_PoliceChaseSlider.gameObject.SetActive(true);
            // Slides the slider into view on the first frame it is shown; later frames skip this
            // because the slider is then active.
            iTween.MoveTo(mslider_PoliceChaseSlider.gameObject, iTween.Hash("y", 212, "time", 1, "islocal", true, "delay", 0,
                    "easetype", iTween.EaseType.easeOutExpo));
        }
        if (BikeManager.myScript.BikeCurrentSpeed < mf_SpeedLimit)
        {
            // Slow riding, at or below four times Speed_Minimum plus one, drains twice as fast.
            // From 0.25 at 0.1 per second the slider reaches 0.1 in 1.5 s, against 3 s at 0.05.
            if (BikeManager.myScript.BikeCurrentSpeed <= BikeManager.myScript.Speed_Minimum * 4 + 1)
            {
                mslider_PoliceChaseSlider.value -= Time.deltaTime * 0.1f;
            }
            else
            {
                mslider_PoliceChaseSlider.value -= Time.deltaTime * 0.05f;
            }
            if (mslider_PoliceChaseSlider.value <= 0.1f)
            {
                if (mb_PoliceCought == false)
                {
                    // No capture happens once the level is already complete.
                    if (GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete)
                    {
                        return;
                    }
                    else
                    {
                        mb_PoliceCought = true;
                        Call_PoliceVehicle();
                    }
                }
            }
        }
        else
        {
            if (mslider_PoliceChaseSlider.value < 1)
            {
                // Fills only while the speed beats the sample taken up to 0.15 s earlier or
                // reaches top speed. From 0.25, a steady fill of 0.05 per second takes 15 s to
                // reach 1.
                if (BikeManager.myScript.BikeCurrentSpeed > mf_LastSampledSpeed || BikeManager.myScript.BikeCurrentSpeed >= BikeManager.myScript.TopSpeedValue())
                {
                    mslider_PoliceChaseSlider.value += Time.deltaTime * 0.05f;
                }
            }
            else
            {
                // Runs every frame while the slider is full, so DriveFast can queue many
                // EscapePolice waits; LevelComplete's state check lets only the first to finish
                // act.
                Check_ChaseType();
            }
        }
    }
    void Check_ChaseType()
    {
        switch(m_chaseType)
        {
            case e_ChaseType.DriveFast:
                StartCoroutine(EscapePolice(mf_SpeedMaintainTargetTime));
                break;
            case e_ChaseType.EscapeWithInTime:
                
                break;
        }
    }
    public IEnumerator SpeedCheck(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        mf_LastSampledSpeed = BikeManager.myScript.BikeCurrentSpeed;

        if (m_policeState == e_PoliceState.ChaseOn)
        {
            StartCoroutine(SpeedCheck(0.15f));
        }
    }
    /// <summary>
    /// Completes the level only if the slider is still full after the wait, so dropping below 1 in
    /// the meantime cancels that attempt.
    /// </summary>
    public IEnumerator EscapePolice(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        if (mslider_PoliceChaseSlider.value >= 1)
        {
            LevelComplete();
        }
    }
    void Call_PoliceVehicle()
    {
        // Zeroes bike speed, minimum speed and throttle input so the player stays put for the
        // capture.
        BikeManager.myScript.BikeCurrentSpeed = 0;
        BikeManager.myScript.Speed_Minimum = 0;
        BikeControls.myScript.AccelInputValue = 0;

        mg_PoliceVehicle.SetActive(true);
        PoliceCarBehaviour.myScript.mb_RotateWheels = true;

        // Lane 0 is the leftmost band, so the car enters from the right; lane 3 makes it enter
        // from the left. Middle lanes pick a side at random, since integer Random.Range(0, 2)
        // returns 0 or 1. The car starts 3 units to the side and 2 behind.
        if (UpdateLane() == 0)
        {
            mb_PCRight = true;
            mg_PoliceVehicle.transform.position = new Vector3(BikeManager.myScript.MyPlayer.transform.position.x + 3, BikeManager.myScript.MyPlayer.transform.position.y, BikeManager.myScript.MyPlayer.transform.position.z - 2f);
        }
        else if (UpdateLane() == 3)
        {
            mb_PCLeft = true;
            mg_PoliceVehicle.transform.position = new Vector3(BikeManager.myScript.MyPlayer.transform.position.x - 3, BikeManager.myScript.MyPlayer.transform.position.y, BikeManager.myScript.MyPlayer.transform.position.z - 2f);
        }
        else if (Random.Range(0, 2) == 0)
        {
            mb_PCLeft = true;
            mg_PoliceVehicle.transform.position = new Vector3(BikeManager.myScript.MyPlayer.transform.position.x - 3, BikeManager.myScript.MyPlayer.transform.position.y, BikeManager.myScript.MyPlayer.transform.position.z - 2f);
        }
        else
        {
            mb_PCRight = true;
            mg_PoliceVehicle.transform.position = new Vector3(BikeManager.myScript.MyPlayer.transform.position.x + 3, BikeManager.myScript.MyPlayer.transform.position.y, BikeManager.myScript.MyPlayer.transform.position.z - 2f);
        }
        // Steps the car every 0.01 s after a 0.05 s delay.
        InvokeRepeating("PoliceVehicleMovement", 0.05f, 0.01f);
    }
    /// <summary>
    /// Maps the bike's x offset from this trigger into 2.6-unit lanes: (0, 2.6] is 2, (2.6, 5.2] is
    /// 3, [-2.6, 0) is 1 and [-5.2, -2.6) is 0. An offset of 3.0 gives lane 3; exactly 0 or beyond
    /// ±5.2 keeps the previous index.
    /// </summary>
    int UpdateLane()
    {
        Vector3 offset = BikeManager.myScript.MyBike.gameObject.transform.position - transform.position;
        float bikeOffsetX = offset.x;

        if (bikeOffsetX > 0 && bikeOffsetX <= 2.6f)
        {
            mi_CurrentLaneIndex = 2;
        }
        else if (bikeOffsetX > 2.6f && bikeOffsetX <= 5.2f)
        {
            mi_CurrentLaneIndex = 3;
        }
        else if(bikeOffsetX < 0 && bikeOffsetX >= -2.6f)
        {
            mi_CurrentLaneIndex = 1;
        }
        else if (bikeOffsetX < -2.6f && bikeOffsetX >= -5.2f)
        {
            mi_CurrentLaneIndex = 0;
        }
        return mi_CurrentLaneIndex;
    }
    void PoliceVehicleMovement()
    {
        if (mb_PCRight == true)
        {
            // Moves at 7 units per second toward 2 units beside and 5 ahead of the player, turning
            // to cut across its path; each step is one 0.01 s repeat, however many run a frame.
            mg_PoliceVehicle.transform.position = Vector3.MoveTowards(mg_PoliceVehicle.transform.position,
                new Vector3(BikeManager.myScript.MyPlayer.transform.position.x + 2, BikeManager.myScript.MyPlayer.transform.position.y, BikeManager.myScript.MyPlayer.transform.position.z + 5f), 7 * 0.01f);
            // Each step covers 3.5% of the remaining turn toward a yaw of -60.
            mg_PoliceVehicle.transform.localRotation = Quaternion.Slerp(mg_PoliceVehicle.transform.localRotation,
                Quaternion.Euler(mg_PoliceVehicle.transform.localEulerAngles.x, -60, mg_PoliceVehicle.transform.localEulerAngles.z), 0.01f * 3.5f);
        }
        else
        {
            mg_PoliceVehicle.transform.position = Vector3.MoveTowards(mg_PoliceVehicle.transform.position,
               new Vector3(BikeManager.myScript.MyPlayer.transform.position.x - 2, BikeManager.myScript.MyPlayer.transform.position.y, BikeManager.myScript.MyPlayer.transform.position.z + 5f), 7 * 0.01f);
            mg_PoliceVehicle.transform.localRotation = Quaternion.Slerp(mg_PoliceVehicle.transform.localRotation,
                Quaternion.Euler(mg_PoliceVehicle.transform.localEulerAngles.x, 50, mg_PoliceVehicle.transform.localEulerAngles.z), 0.01f * 3.5f);
        }
        // Invoke does not replace pending calls, so every step queues another LevelFail and
        // StopWhlRot. LevelFail's state check lets only the first one act, about 2 s after the car
        // starts moving.
        Invoke("LevelFail", 2);
        Invoke("StopWhlRot", 1.5f);
    }
    void StopWhlRot()
    {
        PoliceCarBehaviour.myScript.mb_RotateWheels = false;
    }
    public void LevelFail()
    {
        // Set before the state check, so wheel spin stops on every call, even after the level has
        // ended.
        PoliceCarBehaviour.myScript.mb_RotZ = true;
        if (GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail || GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete)
        {
            return;
        }
        else
        {
            // The state is set before LevelFail_In, so later queued calls return at the check
            // above.
            GameManager.myScript.CurrentGameState = GameManager.GameState.LevelFail;
            GameManager.myScript.LevelFail_In();
            Debug.Log("---- BUSTED");
        }
    }
    public void LevelComplete()
    {
        // Shares LevelFail's guard, so whichever outcome lands first wins and the other does
        // nothing.
        if (GameManager.myScript.CurrentGameState == GameManager.GameState.LevelFail || GameManager.myScript.CurrentGameState == GameManager.GameState.LevelComplete)
        {
            return;
        }
        else
        {
            GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
            GameManager.myScript.LevelComplete_In();
            Debug.Log("---- YOU ESCAPED");
        }
    }
}
