/*
 * Turns player input into bike controls and HUD state. Awake fills in default control-scheme keys
 * in PlayerPrefs. Start reads them through CheckControls and AssignControls to show the matching
 * on-screen control objects. UI buttons call the Call_* methods to set flags and steering targets.
 * Each frame Update acts on those flags and writes TurnValue and LookValue on
 * BikeManager.myScript. It also drives the nitro and wheelie meters, whose fill methods are called
 * from outside with an increment.
 */
using UnityEngine;
using UnityEngine.UI;
public class BikeControls : MonoBehaviour
{

    /// <summary>
    /// Awake sets this to the instance that awoke, so other scripts read the input flags and meters
    /// through it.
    /// </summary>
    public static BikeControls myScript;
    /// <summary>
    /// Set by Call_Acceleration, and forced false while BikeManager.myScript reports
    /// Is_HittingSides.
    /// </summary>
    [HideInInspector] public bool Is_Accel;
    [HideInInspector] public bool Is_Brake;
    [HideInInspector] public bool Is_Horn;
    [HideInInspector] public bool Is_Wheelie;
    [HideInInspector] public bool Is_TrunByButton;
    [HideInInspector] public bool Is_DetachBrakes;
    [HideInInspector] public bool Is_NitroP;
    [HideInInspector] public bool Is_TurnByHandle;
    [HideInInspector] public bool Is_LookRight;
    [HideInInspector] public bool Is_LookLeft;

    
    /// <summary>
    /// Nitro raises this by 0.5 every frame it burns. It is reset to BikeManager.myScript.Speed_Max
    /// whenever nitro stops.
    /// </summary>
    [HideInInspector] public float AccelInputValue;

    public Text Text_Speed;
    public Text Text_TravelledDistance;
    public Text Text_Timer;
    public Text Text_HighSpeedTime;
    public Text Text_OppDistance;
    public Text Text_Score;

    public GameObject[] AccelObjects;
    public GameObject[] SteerObjects;
    public GameObject[] BrakeObjects;


    /// <summary>
    /// Read from PlayerPrefs. The code branches on acceleration 0 or 1, steering 0, 1 or 2, and
    /// brakes 0 or any other value, which detaches the brakes.
    /// </summary>
    [HideInInspector] public int AccelarationType;
    [HideInInspector] public int SteeringType;
    [HideInInspector] public int BrakesType;
    [HideInInspector] public float TempValue;

    /// <summary>
    /// TempTurn is the smoothed steering value, moved 0.05 per step. TempTurnValue is the target:
    /// -1 or 1 from the buttons, the slider value from the handle, or 0 after release.
    /// </summary>
    [HideInInspector] public float TempTurn;
    [HideInInspector] public float TempTurnValue;


    /// <summary>
    /// Runs from 0 toward 1 and mirrors NitroFillBar.fillAmount.
    /// </summary>
    [HideInInspector] public float NitroValue;
    public Image NitroFillBar;

    public bool Is_NitroUsing;


    [HideInInspector] public float WheelieValue;
    public Image WheelieFillBar;

    /// <summary>
    /// Activated means the wheelie meter is full and a wheelie can start. Using means a wheelie is
    /// in progress and the meter is draining.
    /// </summary>
    public bool Is_WheelieActivated;
    public bool Is_WheelieUsing;


    void Awake()
    {
        // Controls Assign

        myScript = this;

        // Writes 0 only when the key is absent, so a scheme already chosen is kept.
        if (!PlayerPrefs.HasKey(MyGamePrefs.AccelarationType))
        {
            PlayerPrefs.SetInt(MyGamePrefs.AccelarationType, 0);
        }

        if (!PlayerPrefs.HasKey(MyGamePrefs.SteeringType))
        {
            PlayerPrefs.SetInt(MyGamePrefs.SteeringType, 0);
        }

        if (!PlayerPrefs.HasKey(MyGamePrefs.BrakesType))
        {
            PlayerPrefs.SetInt(MyGamePrefs.BrakesType, 0);
        }
    }
    // Use this for initialization
    void Start()
    {

        // Start runs after every Awake, so the keys read here have already been filled in.
        CheckControls();
        

    }

    /// <summary>
    /// Re-reads all three schemes and re-applies them. Calling it again after the prefs change
    /// updates the visible controls.
    /// </summary>
    public void CheckControls()
    {
        // Assign Acceleration
        AccelarationType = PlayerPrefs.GetInt(MyGamePrefs.AccelarationType);

        // Assign Steering
        SteeringType = PlayerPrefs.GetInt(MyGamePrefs.SteeringType);

        // Brake Assign
        BrakesType = PlayerPrefs.GetInt(MyGamePrefs.BrakesType);
        AssignControls();

    }

    public void AssignControls()
    {

        if (BrakesType == 0)
        {
            Is_DetachBrakes = false;
        }
        else
        {
            Is_DetachBrakes = true;
        }

        // AssignBrake runs after the detach flag is set because its last check hides every brake
        // object when brakes are detached.
        AssignSteering(SteeringType);
        AssignBrake();
        AssignAccel();


    }

    /// <summary>
    /// The index to show comes from the parameter, but the special case reads the SteeringType
    /// field. For example, detached brakes with steering 1 and acceleration 1 show only
    /// SteerObjects[3]. Otherwise SteerType 2 shows only SteerObjects[2], and a SteerType outside
    /// the array hides them all.
    /// </summary>
    public void AssignSteering(int SteerType)
    {
        for (int i = 0; i < SteerObjects.Length; i++)
        {
            if (Is_DetachBrakes && SteeringType == 1 && AccelarationType == 1)
            {
                if (i == 3)
                {
                    SteerObjects[i].gameObject.SetActive(true);
                }
                else
                {
                    SteerObjects[i].gameObject.SetActive(false);
                }
            }
            else
            {

                if (i == SteerType)
                {
                    SteerObjects[i].gameObject.SetActive(true);
                }
                else
                {
                    SteerObjects[i].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Acceleration 0 with steering 0 shows brake 0, and with steering 1 or 2 shows brake 2.
    /// Acceleration 1 with steering 0 shows brakes 0 and 1, and with steering 1 or 2 shows brake 1.
    /// Other values leave the objects as they were.
    /// </summary>
    public void AssignBrake()
    {
        if (AccelarationType == 0)
        {
            if (SteeringType == 0)
            {
                BrakeObjects[1].gameObject.SetActive(false);
                BrakeObjects[0].gameObject.SetActive(true);
                BrakeObjects[2].gameObject.SetActive(false);
            }
            else if (SteeringType == 1 || SteeringType == 2)
            {
                BrakeObjects[0].gameObject.SetActive(false);
                BrakeObjects[1].gameObject.SetActive(false);
                BrakeObjects[2].gameObject.SetActive(true);
            }
        }
        else if (AccelarationType == 1)
        {
            if (SteeringType == 0)
            {
                BrakeObjects[1].gameObject.SetActive(true);
                BrakeObjects[0].gameObject.SetActive(true);
                BrakeObjects[2].gameObject.SetActive(false);
            }
            else if (SteeringType == 1 || SteeringType == 2)
            {
                BrakeObjects[0].gameObject.SetActive(false);
                BrakeObjects[1].gameObject.SetActive(true);
                BrakeObjects[2].gameObject.SetActive(false);
            }
        }

        if (Is_DetachBrakes)
        {
            BrakeObjects[0].gameObject.SetActive(false);
            BrakeObjects[1].gameObject.SetActive(false);
            BrakeObjects[2].gameObject.SetActive(false);
        }
    }

    public void AssignAccel()
    {
        if (AccelarationType == 0)
        {
            if (SteeringType == 0)
            {
                AccelObjects[0].gameObject.SetActive(true);
                AccelObjects[1].gameObject.SetActive(false);
            }
            else if (SteeringType == 1 || SteeringType == 2)
            {
                AccelObjects[0].gameObject.SetActive(false);
                AccelObjects[1].gameObject.SetActive(true);
            }
        }
        else if (AccelarationType == 1)
        {
            // Acceleration type 1 has no throttle objects because FixedUpdate holds the throttle
            // itself.
            AccelObjects[0].gameObject.SetActive(false);
            AccelObjects[1].gameObject.SetActive(false);
        }

    }
    // Update is called once per frame
    void Update()
    {
       
        // Every later step dereferences BikeManager.myScript, so nothing runs until a bike exists.
        if (BikeManager.myScript == null)
        {
            return;
        }


        // For Editor
        if (Application.platform != RuntimePlatform.Android)
        {
            //Acceleration
           
                if (Input.GetKey(KeyCode.DownArrow))
                {
                    // GetKey is true on every frame the key is held, and GetKeyUp only on the
                    // release frame, so the flag clears once when the key comes up.
                    Call_Break(true);
                }

                if (Input.GetKeyUp(KeyCode.DownArrow))
                {
                    Call_Break(false);
                }


                if (Input.GetKey(KeyCode.UpArrow))
                {
                    Call_Acceleration(true);
                }
                if (Input.GetKeyUp(KeyCode.UpArrow))
                {
                    Call_Acceleration(false);
                }

          

                // Steering By keyboard
                if (SteeringType == 0)
                {
                    if (BikeManager.myScript != null)
                    {
                        // Keyboard steering writes the axis straight through, without the 0.05
                        // ramp the button and handle schemes use.
                        BikeManager.myScript.TurnValue = Input.GetAxis("Horizontal");

                    }
                }

            
            
        }

        //For Tilt using Mobile.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (BikeManager.myScript != null)
            {
                if (ControlsManager.myScript != null)
                {
                    if (SteeringType == 0)
                    {
                        Call_Turn();
                    }
                }
            }
        }



        // Steering By Button
        if (SteeringType == 1)
        {
            // While a button is held, the ramp moves TempTurn. After release, TempTurn decays by
            // 0.05 per frame and snaps to 0 inside ±0.05. For example, 0.12 becomes 0.07, then
            // 0.02, then 0.
            AssignBtnTurnValue();

            if (!Is_TrunByButton)
            {
                // A zero target keeps AssignBtnTurnValue from ramping further. It still writes
                // TempTurn to TurnValue before this frame's decay.
                TempTurnValue = 0;


                if (TempTurn < -0.05)
                {

                    TempTurn += 0.05f;
                }
                else if (TempTurn > 0.05)
                {

                    TempTurn -= 0.05f;

                }
                else
                {
                    TempTurn = 0;
                }
            }

        }
        else if (SteeringType == 2)
        {

            // Handle steering uses the same decay after release. The slider and TurnValue are
            // updated here so they follow it back to centre.
            if (!Is_TurnByHandle)
            {
                TempTurnValue = 0;


                if (TempTurn < -0.05)
                {

                    TempTurn += 0.05f;
                }
                else if (TempTurn > 0.05)
                {

                    TempTurn -= 0.05f;

                }
                

                else
                {
                    TempTurn = 0;
                }

                SteerObjects[2].GetComponentInChildren<Slider>().value = TempTurn;
                BikeManager.myScript.TurnValue = TempTurn ;
            }

            // Tilts the handle graphic by -25 degrees per unit of TempTurn, so a full right turn
            // of 1 gives a z angle of -25.
            SteerObjects[2].transform.localEulerAngles = new Vector3(SteerObjects[2].transform.localEulerAngles.x, SteerObjects[2].transform.localEulerAngles.y,TempTurn * -25f);
        }

        if (Is_NitroP)
        {
            ApplyNitro();
        }
        else
        {
            // Is_NitroUsing gates the reset, so Speed_Max is restored once on release and not on
            // every idle frame.
            if (Is_NitroUsing)
            {
                Is_NitroUsing = false;
               myScript.AccelInputValue = BikeManager.myScript.Speed_Max;

            }
        }
        
        if (Is_Wheelie)
        {
            // Wheelie_In does nothing until the meter has filled and set Is_WheelieActivated.
            Wheelie_In();
        }

        if (Is_Horn)
        {
            BikeManager.myScript.Horn_Ray();
        }




        if (BikeManager.myScript != null)
        {
            // With neither look button held, LookValue returns toward 0 by 1 per frame and snaps
            // to 0 within ±1. For example, 3.5 becomes 2.5, then 1.5, then 0.5, then 0. With a
            // button held it moves 1 per frame up to ±25, and left wins if both are held.
            if (!Is_LookLeft && !Is_LookRight)
            {
                if (BikeManager.myScript.LookValue > 1f)
                {
                    BikeManager.myScript.LookValue -= 1f;
                }
                else if (BikeManager.myScript.LookValue < -1f)
                {
                    BikeManager.myScript.LookValue += 1f;
                }
                else
                {
                    BikeManager.myScript.LookValue = 0;
                }
            }
            else
            {
                if (Is_LookLeft)
                {
                    if (BikeManager.myScript.LookValue > -25f)
                    {
                        BikeManager.myScript.LookValue -= 1f;
                    }
                }
                else if (Is_LookRight)
                {
                    if (BikeManager.myScript.LookValue < 25f)
                    {
                        BikeManager.myScript.LookValue += 1f;
                    }
                }
            }
        }
                     

}

    void FixedUpdate()
    {
        // Type 1 acceleration holds the throttle every physics step, which also re-checks
        // Is_HittingSides each step; as in Update, only while a bike exists.
        if (AccelarationType == 1 && BikeManager.myScript != null)
        {
            Call_Acceleration(true);
           
        }
    }
    
    // Calling Functions
    public void Call_Acceleration(bool StatusA)
    {

        // Hitting the sides overrides StatusA. With acceleration type 1, FixedUpdate re-runs this
        // every physics step, so the throttle returns once the contact ends.
        if (!BikeManager.myScript.Is_HittingSides)
        {
            Is_Accel = StatusA;
        }
        else
        {
            Is_Accel = false;

        }
    }


    public void Call_Break(bool StatusB)
    {
        Is_Brake = StatusB;
    }

    public void Call_Horn(bool StatusH)
    {

        Is_Horn = StatusH;

        if (SoundsManager.myScript)
        {
            if (Is_Horn)
            {
                // Play restarts the clip on each press. On release it is stopped only if it is
                // still playing.
                SoundsManager.myScript.Sound_Horn.GetComponent<AudioSource>().Play();
            }
            else
            {
                if (SoundsManager.myScript.Sound_Horn.GetComponent<AudioSource>().isPlaying)
                {
                    SoundsManager.myScript.Sound_Horn.GetComponent<AudioSource>().Stop();
                }
            }
        }

        
    }

    public void Call_Wheelie(bool StatusW)
    {
        Is_Wheelie = StatusW;

        // Releasing the wheelie control ends a running wheelie early instead of waiting for the
        // meter to drain.
        if (!Is_Wheelie)
        {
            if (Is_WheelieUsing)
            {
                Wheelie_Out();
            }

        }
    }
    public void Call_LookRight(bool StausLR)
    {
        Is_LookRight = StausLR;
    }


    public void Call_LookLeft(bool StausLL)
    {
        Is_LookLeft = StausLL;

    }


    public void Call_Nitro(bool StatusN)
    {
        Is_NitroP = StatusN;
    }


    public void Call_Turn()
    {
        if (BikeManager.myScript != null)
        {
            if (ControlsManager.myScript)
            {
                // Tilt steering scales the sideways tilt by 2.25 plus the sensitivity setting. For
                // example, a tilt of 0.2 with sensitivity 0.75 gives a TurnValue of 0.6.
                BikeManager.myScript.TurnValue = Input.acceleration.x * (2.25f + ControlsManager.myScript.SensivityValue);

            }

           
        }    
    }


    public void Call_BtnTurnRight(bool StatusTR)
    {
        // The ramp step runs before the new target is set, so it uses the previous direction. On
        // release the target is still set, but Update clears it because the flag is false.
        AssignBtnTurnValue();

        TempTurnValue = 1;
            
        Is_TrunByButton = StatusTR;
    }

    public void Call_BtnTurnLeft(bool StatusTL)
    {
        AssignBtnTurnValue();

        TempTurnValue = -1;
        

        Is_TrunByButton = StatusTL;
    }

    public void Call_TurnFromHandle(bool StatusTH)
    {
        // The handle copies the slider value directly into both target and current turn, with no
        // ramp. Smoothing applies only to the return after release.
        TempTurnValue = SteerObjects[2].GetComponentInChildren<Slider>().value;
        TempTurn = SteerObjects[2].GetComponentInChildren<Slider>().value;
        BikeManager.myScript.TurnValue = TempTurn ;

        

        Is_TurnByHandle = StatusTH;
    }

    /// <summary>
    /// Each call moves TempTurn 0.05 toward the target sign, stopping near ±1. Going from 0 to
    /// about 1 takes roughly 20 calls. A target of 0 moves nothing but still writes TurnValue.
    /// </summary>
    public void AssignBtnTurnValue()
    {
        if (TempTurnValue > 0f)
        {
            if (TempTurn < 1f)
            {

                TempTurn += 0.05f;
            }
        }
        else if (TempTurnValue < 0f)
        {
            if (TempTurn > -1f)

                TempTurn -= 0.05f;
        }

        BikeManager.myScript.TurnValue = TempTurn;
    }

    

    /// <summary>
    /// The fill is ignored while nitro burns or once the value reaches 1, and it can overshoot. For
    /// example, 0.95 plus 0.1 gives 1.05.
    /// </summary>
    public void NitroFill(float IncValue)
    {
        if (NitroValue < 1f)
        {
            if (!Is_NitroUsing)
            {
                NitroValue += IncValue;
                NitroFillBar.fillAmount = NitroValue;
            }
        }
    }
        
    public void ApplyNitro()
    {

        if (Is_NitroP)
        {
            // Each burning frame drains 0.01, so a full tank lasts about 100 frames. It also
            // nudges the bike's local z forward by 0.005 per frame until z reaches 0.15.
            if (NitroValue > 0)
            {
                Is_NitroUsing = true;
                NitroValue -= 0.01f;
                NitroFillBar.fillAmount = NitroValue;
                myScript.AccelInputValue += .5f;
                if (BikeManager.myScript.MyBike.transform.localPosition.z < 0.15f)
                {
                    BikeManager.myScript.MyBike.transform.localPosition = new Vector3(BikeManager.myScript.MyBike.transform.localPosition.x, BikeManager.myScript.MyBike.transform.localPosition.y, BikeManager.myScript.MyBike.transform.localPosition.z + 0.005f);
                }                
        
            }
     
            else
            {

                // An empty tank clears Is_NitroP, so holding the button does nothing until it is
                // pressed again.
                Is_NitroUsing = false;
                myScript.AccelInputValue = BikeManager.myScript.Speed_Max;
                Is_NitroP = false;

            }
        }
        else
        {
            Is_NitroUsing = false;
            myScript.AccelInputValue = BikeManager.myScript.Speed_Max;
            Is_NitroP = false;
        }
    }

    /// <summary>
    /// The same increment either fills the meter or drains it. While filling, reaching 1 arms the
    /// wheelie; with 0.25 per call that takes four calls. While a wheelie runs, the meter drains
    /// instead and reaching 0 ends it. A full meter that is not in use is left unchanged.
    /// </summary>
    public void WhileeFill(float IncValue)
    {
        if (WheelieValue < 1f && !Is_WheelieUsing)
        {
            WheelieValue += IncValue;
            WheelieFillBar.fillAmount = WheelieValue;

            if (WheelieValue >= 1f)
            {
                Is_WheelieActivated = true;
            }
        }
        else
        {
            if (Is_WheelieUsing)
            {
                if (WheelieValue > 0f)
                {
                    WheelieValue -= IncValue;
                    WheelieFillBar.fillAmount = WheelieValue;

                    if (WheelieValue <= 0f)
                    {
                        Wheelie_Out();

                    }
                }
            }
        }
    }
    
    public void Wheelie_In()
    {
        if (Is_WheelieActivated)
        {
            // Tweens the pivot to -20 degrees local x over one second. Clearing the activated flag
            // keeps the per-frame Wheelie_In calls from restarting the tween.
            iTween.RotateTo(BikeManager.myScript.WheeliePivot.gameObject, iTween.Hash("x", -20, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutExpo));
            Is_WheelieActivated = false;
            Is_WheelieUsing = true;

            BikeManager.myScript.SetCameraForWheelie();



        }
    }

    public void Wheelie_Out()
    {

        // Clearing Is_Wheelie stops Update from calling Wheelie_In. Zeroing the meter means the
        // next wheelie needs a full refill.
        Is_WheelieActivated = false;
        Is_Wheelie = false;
        Is_WheelieUsing = false;
        BikeManager.myScript.SetCameraToNormal();
        iTween.RotateTo(BikeManager.myScript.WheeliePivot.gameObject, iTween.Hash("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutExpo));


        WheelieValue = 0f;
        WheelieFillBar.fillAmount = WheelieValue;
    }
   
}
