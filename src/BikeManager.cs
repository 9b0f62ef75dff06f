/*
 * Drives the player's bike each frame. It reads the throttle and brake flags and the shared
 * AccelInputValue from BikeControls, moves MyPlayer forward and sideways, and derives the shown
 * speed, distance, high-speed time and opposite-lane time from that value. Raycasts from the bike
 * find track tiles to realign, traffic cars to crash into or score near misses against, and road
 * edges. A crash detaches CrashCamera as a physics body, then either respawns the rider after two
 * seconds or fails the level, depending on GameManager's mode. A countdown loaded by LoadTimer and
 * ticked from Update ends the level when it runs out. Movement runs only while CurrentBikeState is
 * BikeMoving, which StartBike and ResetPlayer set.
 */
using System.Collections;
using UnityEngine;

public class BikeManager : MonoBehaviour// Main Script
{
    /// <summary>
    /// Static handle that other scripts use to reach the bike; Awake assigns it, so if several
    /// instances exist, the last one to wake is the one kept.
    /// </summary>
    public static BikeManager myScript;
    /// <summary>
    /// MyPlayer is the object translated along the road, while MyBike is only offset and leaned in
    /// local space beneath it. CrashCamera is detached and thrown when the bike crashes.
    /// </summary>
    public GameObject MyPlayer, MyCamera, MyBike, CrashCamera, WheeliePivot;
    public enum Bikestate // States
    {
        None, BikeMoving, BikeCrashed, BikeStopped
    }
    public GameObject BikeHandle;
    public float SteerValue_X; // Rotation to set on handle
    [HideInInspector]
    public int Speed_Minimum; // Speed for starting
    public int Speed_Max; // Max speed to achieve
    public float Speed_Up; // Lowered by DetectAI while traffic is close ahead; nothing here reads it
    public float SteerRotationLimit;// At which limit to allow steering of the handle, CAmera
    public float MaxMoveInX; // Player position moving in horizontal 
    public float SteerSensivity;  // sensitivity
    /// <summary>
    /// Steering input in the range this script scales by. Its sign picks the direction of the
    /// sideways move, the handle yaw, the camera roll and the bike lean.
    /// </summary>
    public float TurnValue; // to save steer values

    public float LookValue; // to look a different direction
    public float BrakeSensivity;
    public float MaxTiltRotCamera;
    //
    #region Calculation
    [HideInInspector]
    public float BikeCurrentSpeed;
    [HideInInspector]
    public float BikeBrakeEfectDist;

    [HideInInspector]
    public float TravelledDistance;
    [HideInInspector]
    public bool Is_AtHighSpeed;
    [HideInInspector]
    public bool Is_AtOppDirection;
    [HideInInspector]
    public int TimerNo;
    Vector3 CubePos, Diff;
    float Offset;
    #endregion
    //
    public float SpawnOffset; // For Spawn Player in sindle coridore way

    //
    public bool Is_NeedAI;

    //
    public GameObject SpeedMeterStick;
    //Camera Position
    public GameObject Cam_NormalPosition, Cam_PosWheelieLeft, Cam_PosWheelieRight;
    //
    public GameObject RayObj;
    /// <summary>
    /// Starts at None, so Update moves nothing until StartBike (or ResetPlayer) sets BikeMoving.
    /// </summary>
    public Bikestate CurrentBikeState = Bikestate.None;
    //
    public float mf_pickupValue = 2.1F;
    /// <summary>
    /// Pick-up multiplier applied to the forward step. Accelerating frames recompute it, and other
    /// frames ease it back toward 1.
    /// </summary>
    private float _tempPickUp;
    public GameObject PlayerHands;
    public float BikeRay_Dist, BikeRay_X;
    [HideInInspector]
    public GameObject TempObjForNearMissL, TempObjForNearMissR;
    [HideInInspector]
    public bool Is_HittingSides,
    Is_NearL, Is_NearR;
    [HideInInspector]
    public int AITempHitCount;
    //
    void Awake()
    {
        // Set in Awake rather than Start, so other scripts' Start methods can already use
        // myScript.
        myScript = this; // Making Current BIke script as reference
    }
    void Start()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Overrides the inspector value for iOS builds only.
            SteerSensivity = 15.0F;
        }
    }

    public void Assign_Gloves()
    {
        if (PlayerHands != null)
        {
            // Selected_GLove is 1-based, hence the minus one. Reading Renderer.materials gives
            // this renderer its own material instances, so the copy changes only these hands and
            // not the shared glove asset.
            PlayerHands.GetComponent<SkinnedMeshRenderer>().materials[0].CopyPropertiesFromMaterial(GlovesManager.myScript.PlayaerGloves[GlovesManager.myScript.Selected_GLove - 1].GetComponent<SkinnedMeshRenderer>().materials[0]);
            // Both hand slots take material 0 of the chosen glove, so the two slots always end up
            // with the same look.
            PlayerHands.GetComponent<SkinnedMeshRenderer>().materials[1].CopyPropertiesFromMaterial(GlovesManager.myScript.PlayaerGloves[GlovesManager.myScript.Selected_GLove - 1].GetComponent<SkinnedMeshRenderer>().materials[0]);
        }
    }
    //Updating Bike Possitions
    void Update()
    {
        // The enum has four values, so excluding three of them leaves only BikeMoving. GameTime
        // must also equal 1, so any other value freezes movement and steering.
        if (CurrentBikeState != Bikestate.None && CurrentBikeState != Bikestate.BikeCrashed && CurrentBikeState != Bikestate.BikeStopped && GameManager.myScript.GameTime == 1)
        {
            BikeMovement(); // Controlling Bike Movement
            BikeTurning();
        }
        // Career and DailyMissions tick the timer only when a Level_Info exists, because LoadTimer
        // reads its intervals. TimeTrail ticks it unconditionally. Timer itself still returns
        // early unless Is_TimerNeed is set.
        if (GameManager.myScript.GameMode == GameManager.GameModes.CareerMode || GameManager.myScript.GameMode == GameManager.GameModes.DailyMissions)
        {
            if (Level_Info.myScript != null)
            {
                Timer(); // Updating timer
            }
        }
        else if (GameManager.myScript.GameMode == GameManager.GameModes.TimeTrail)
        {
            Timer(); // Updating timer
        }
    }
    //
    public void StartBike()
    {
        CurrentBikeState = Bikestate.BikeMoving;
    }
    // Going Forward
    public void BikeMovement()
    {
        // Three cases are handled: throttle without brake accelerates, brake decelerates, and
        // neither lets the bike coast. When both are held, the brake wins.
        if (BikeControls.myScript.Is_Accel && !BikeControls.myScript.Is_Brake)
        {
            // The increments are per frame, not scaled by time, so build-up follows the frame
            // rate. The value can slightly pass Speed_Max: with Speed_Max 10, a value of 9.98
            // becomes 10.03 and then stops rising.
            if (BikeControls.myScript.AccelInputValue < Speed_Max) // Checking Speed limit of current level
            {
                // Speed_Max / 2 is integer division, so Speed_Max 15 switches to the slower step
                // above 7.
                if (BikeControls.myScript.AccelInputValue <= Speed_Max / 2)
                {
                    BikeControls.myScript.AccelInputValue += 0.1F;
                }
                else
                {
                    BikeControls.myScript.AccelInputValue += 0.05F;
                }
            }
            // Player Movement
            _tempPickUp = mf_pickupValue;
            // mf_pickupValue 2.1 and deltaTime 0.02 give t = 0.042, so the multiplier is 1 + 1.1 ×
            // 0.042 ≈ 1.046. The boost grows with frame time.
            _tempPickUp = Mathf.Lerp(1f, _tempPickUp, Time.deltaTime * mf_pickupValue);
            MyPlayer.transform.Translate(Vector3.forward * Time.deltaTime * (Speed_Minimum + BikeControls.myScript.AccelInputValue) * _tempPickUp);// Moving forward
            // These two branches draw the bike's local z back toward 0. A forward (positive)
            // offset is left alone while nitro is in use.
            if (MyBike.transform.localPosition.z < 0)
            {
                SetMyBikePos();
            }
            else if (MyBike.transform.localPosition.z > 0 && !BikeControls.myScript.Is_NitroUsing)
            {
                SetMyBikePos();
            }
        }
        else
        {
            if (BikeControls.myScript.Is_Brake)
            {
                if (BikeControls.myScript.AccelInputValue > 0)
                {
                    // The brake step is 0.2 × deltaTime × 35 × mf_pickupValue. At deltaTime 0.02
                    // and 2.1, that is about 0.294 per frame. Mathf.Max keeps AccelInputValue from
                    // going below zero.
                    float _Brake = 0;
                    if (_Brake < BrakeSensivity)
                        _Brake += 0.2f * Time.deltaTime * 35 * mf_pickupValue;
                    BikeControls.myScript.AccelInputValue = Mathf.Max(0, BikeControls.myScript.AccelInputValue - _Brake);

                    // While braking, the bike model slides back 0.005 per frame until its local z
                    // reaches -BikeBrakeEfectDist.
                    if (MyBike.transform.localPosition.z > -BikeBrakeEfectDist)
                    {
                        MyBike.transform.localPosition = new Vector3(MyBike.transform.localPosition.x, MyBike.transform.localPosition.y, MyBike.transform.localPosition.z - 0.005F);
                    }
                }
                else
                {
                    // Once stopped under the brake, the rearward offset is eased back to 0.
                    if (MyBike.transform.localPosition.z < 0)
                    {
                        SetMyBikePos();
                    }
                }
            }
            else
            {
                if (BikeControls.myScript.AccelInputValue > 0)
                {
                    // Coasting loses a fixed 0.01 per frame.
                    BikeControls.myScript.AccelInputValue -= 0.01F;
                }
                if (MyBike.transform.localPosition.z < 0)
                {
                    SetMyBikePos();
                }
                else if (MyBike.transform.localPosition.z > 0 && !BikeControls.myScript.Is_NitroUsing)
                {
                    SetMyBikePos();
                }
            }
            // This starts from the multiplier left by the last accelerating frame and decays it
            // toward 1, so releasing the throttle doesn't drop the step size at once.
            _tempPickUp = Mathf.Lerp(_tempPickUp, 1f, Time.deltaTime * mf_pickupValue);
            MyPlayer.transform.Translate(Vector3.forward * Time.deltaTime * (Speed_Minimum + BikeControls.myScript.AccelInputValue) * _tempPickUp);// Moving forward
        }
        //
        #region Calculation
        BikeCurrentSpeed = ((Speed_Minimum + BikeControls.myScript.AccelInputValue) * 4F) + 1F;
        // Distance is measured straight from the parent's origin to MyPlayer, and 200 local units
        // count as one shown kilometre.
        TravelledDistance = Vector3.Distance(Vector3.zero, MyPlayer.transform.localPosition) / 200F;
        Check_TravelledDist_LC();
        // The needle turns 2 degrees per speed unit and is kept one degree under MeterMaxAngle, so
        // the SetSpeedMeterStick guard (y < MeterMaxAngle) still lets later updates through.
        MeterStickAngle = BikeCurrentSpeed * 2;
        MeterStickAngle = Mathf.Clamp(MeterStickAngle, 0, MeterMaxAngle - 1);
        if (BikeCurrentSpeed >= 100)
        {
            // HighSpeed_In and HighSpeed_Out fire only on the frame the state flips, while the
            // high-speed time keeps accumulating every frame above the threshold.
            if (!Is_AtHighSpeed)
            {
                PlayAreaManager.myScript.HighSpeed_In();
            }
            Is_AtHighSpeed = true;
            Calculate_HighSpeedTime();

            // Nitro refills ten times faster at high speed: 0.001 versus 0.0001 per frame.
            BikeControls.myScript.NitroFill(.001F);
        }
        else
        {
            if (Is_AtHighSpeed)
            {
                PlayAreaManager.myScript.HighSpeed_Out();
            }
            Is_AtHighSpeed = false;
            BikeControls.myScript.NitroFill(.0001F);
        }
        if (BikeControls.myScript != null)
        {
            BikeControls.myScript.Text_Speed.text = string.Empty + (int)BikeCurrentSpeed + " " + "Kmph";
            BikeControls.myScript.Text_TravelledDistance.text = string.Empty + System.Math.Round(TravelledDistance, 2) + " " + "km";
            // A negative local x counts as the opposite lane, and the same edge detection as the
            // high-speed flag drives OppSide_In and OppSide_Out.
            if (MyPlayer.transform.localPosition.x < 0)
            {
                if (!Is_AtOppDirection)
                {
                    PlayAreaManager.myScript.OppSide_In();
                }
                Is_AtOppDirection = true;
                Calculate_OppSideDriveTime();
            }
            else
            {
                if (Is_AtOppDirection)
                {
                    PlayAreaManager.myScript.OppSide_Out();
                }
                Is_AtOppDirection = false;
            }

            // The wheelie meter fills 0.0004 per frame normally and 0.001 while a wheelie is in
            // use.
            if (!BikeControls.myScript.Is_WheelieUsing)
            {
                BikeControls.myScript.WhileeFill(0.0004f);
            }
            else
            {
                BikeControls.myScript.WhileeFill(0.001f);
            }
        }
        SetSpeedMeterStick(); // Controlling Meter Stick
        #endregion
        // This check reads the state again because the calls above can change it during the same
        // frame.
        if (CurrentBikeState != Bikestate.BikeCrashed && CurrentBikeState != Bikestate.BikeStopped)
        {
            BikeRaycast();
        }
    }
    //
    public float MeterOffSet; // For Current Speed Meter
    /// <summary>
    /// MeterStickAngle is recomputed each moving frame. MeterMaxAngle is the needle's end stop in
    /// degrees.
    /// </summary>
    public float MeterStickAngle, MeterMaxAngle;
    public void Check_TravelledDist_LC()
    {
    }
    public void BikeRaycast()
    {
        RaycastHit hit;
        // A 3-unit ray from the bike along this object's forward axis finds the tile trigger
        // ahead.
        if (Physics.Raycast(MyBike.transform.position, transform.forward, out hit, 3.0F))  // changing the tile
        {
            if (hit.transform.tag == "TileTrigger")
            {
                GameManager.myScript.AlignTile(); // align the tile
                // The coroutine runs on this component, so deactivating the trigger on the next
                // line doesn't stop it. Deactivation keeps later rays from hitting the same
                // trigger, so AlignTile runs once per pass, and the trigger comes back after 2
                // seconds.
                StartCoroutine(MakeEnbaleTileTrigger(hit.transform.gameObject)); // allow it to use again
                hit.transform.gameObject.SetActive(false); // disabling tile trigger
            }
        }
        RaycastHit frontHit;
        // A short 0.8-unit ray straight ahead catches a car directly in front.
        if (Physics.Raycast(RayObj.transform.position, transform.forward, out frontHit, .8F))  // staring to crash
        {
            if (frontHit.collider.transform.tag == "AI_Vehicle")
            {
                Call_HitAi(frontHit.transform.gameObject);
            }
        }
        RaycastHit frontRightHit;
        // The two diagonal rays use world axes, tilted by ±BikeRay_X toward the side, and reach
        // BikeRay_Dist. They catch cars just off the bike's line.
        if (Physics.Raycast(RayObj.transform.position, new Vector3(BikeRay_X, 0, BikeRay_Dist), out frontRightHit, BikeRay_Dist))  // staring to crash
        {
            if (frontRightHit.collider.transform.tag == "AI_Vehicle")
            {
                Call_HitAi(frontRightHit.transform.gameObject);
            }
        }
        RaycastHit frontLeftHit;
        if (Physics.Raycast(RayObj.transform.position, new Vector3(-BikeRay_X, 0, BikeRay_Dist), out frontLeftHit, BikeRay_Dist))  // staring to crash
        {
            if (frontLeftHit.collider.transform.tag == "AI_Vehicle")
            {
                Call_HitAi(frontLeftHit.transform.gameObject);
            }
        }
        RaycastHit nearLeftHit;
        // The near-miss band is 0.5 wider than the side crash rays further down, so a car can pass
        // through it without a hit.
        if (Physics.Raycast(RayObj.transform.position, Vector3.left * (BikeRay_X + .5F), out nearLeftHit, BikeRay_X + .5F))
        {
            if (nearLeftHit.collider.transform.tag == "AI_Vehicle")
            {
                Is_NearL = true;
                TempObjForNearMissL = nearLeftHit.transform.gameObject;
            }
        }
        else
        {
            // A near miss scores when a car that was inside the band leaves it. A hit on something
            // not tagged AI_Vehicle changes neither the flag nor the stored car.
            if (Is_NearL)
            {
                // The mb_overtakeDone flag on the car stops the same car from being scored twice.
                if (!TempObjForNearMissL.transform.GetComponentInParent<HR_TrafficCar>().mb_overtakeDone)
                {
                    Check_NearMissL(TempObjForNearMissL);
                }
                else
                {
                    Is_NearL = false;
                    TempObjForNearMissL = null;
                }
            }
            else
            {
                Is_NearL = false;
                TempObjForNearMissL = null;
            }
        }
        //
        RaycastHit nearRightHit;
        if (Physics.Raycast(RayObj.transform.position, Vector3.right * (BikeRay_X + .5F), out nearRightHit, BikeRay_X + .5F))
        {
            if (nearRightHit.collider.transform.tag == "AI_Vehicle")
            {
                Is_NearR = true;
                TempObjForNearMissR = nearRightHit.transform.gameObject;
            }
        }
        else
        {
            if (Is_NearR)
            {
                if (!TempObjForNearMissR.transform.GetComponentInParent<HR_TrafficCar>().mb_overtakeDone)
                {
                    Check_NearMissR(TempObjForNearMissR);
                }
                else
                {
                    Is_NearR = false;
                    TempObjForNearMissR = null;
                }
            }
            else
            {
                Is_NearR = false;
                TempObjForNearMissR = null;
            }
        }
        //
        RaycastHit sideLeftHit, sideRightHit;

        // The right ray is cast only if the left ray hits nothing. Is_HittingSides clears only
        // when neither side ray hits anything.
        if (Physics.Raycast(RayObj.transform.position, Vector3.left * BikeRay_X, out sideLeftHit, BikeRay_X))
        {
            if (sideLeftHit.collider.transform.tag == "AI_Vehicle")
            {
                Call_HitAi(sideLeftHit.transform.gameObject);
            }
            if (sideLeftHit.collider.transform.tag == "RoadSide_L")
            {
                Call_SideHit();
            }
        }
        else if (Physics.Raycast(RayObj.transform.position, Vector3.right * BikeRay_X, out sideRightHit, BikeRay_X)) //staring to crash
        {
            if (sideRightHit.collider.transform.tag == "AI_Vehicle")
            {
                Call_HitAi(sideRightHit.transform.gameObject);
            }
            if (sideRightHit.collider.transform.tag == "RoadSide_R")
            {
                Call_SideHit();
            }
        }
        else
        {
            Is_HittingSides = false;
        }
    }
    /// <summary>
    /// Re-enables a deactivated tile trigger after 2 seconds; started from BikeRaycast.
    /// </summary>
    public IEnumerator MakeEnbaleTileTrigger(GameObject _Obj)
    {
        yield return new WaitForSeconds(2.0F);
        _Obj.gameObject.SetActive(true);
    }

    /// <summary>
    /// A road-edge contact crashes the bike above speed 70. At or below 70, it only raises
    /// Is_HittingSides.
    /// </summary>
    public void Call_SideHit()
    {
        if (BikeCurrentSpeed > 70)
        {
            CallCrashCamera();
        }
        else
        {
            Is_HittingSides = true;
        }
    }
    //
    public void Check_NearMissL(GameObject NearMissAI)
    {
        if (!Is_NearL)
        {
            Is_NearL = true;

        }
        else
        {
            Is_NearL = false;
            NearMissAI.GetComponentInParent<HR_TrafficCar>().mb_overtakeDone = true;
            GameManager.myScript.Add_NearMiss();
            // The popup shows the running near-miss count times 100; a count of 3 shows "+300".
            // The second argument is -100 here and 100 on the right side.
            Text_Up.myScript.TextUpClone("+" + GameManager.myScript.Count_NearMiss * 100, -100);
            if (SoundsManager.myScript != null)
            {
                SoundsManager.myScript.Sound_Coin.GetComponent<AudioSource>().Play();
            }
        }
    }
    /// <summary>
    /// This mirrors Check_NearMissL for the right-hand band.
    /// </summary>
    public void Check_NearMissR(GameObject NearMissAI)
    {
        if (!Is_NearR)
        {
            Is_NearR = true;

        }
        else
        {
            Is_NearR = false;
            NearMissAI.GetComponentInParent<HR_TrafficCar>().mb_overtakeDone = true;
            GameManager.myScript.Add_NearMiss();
            Text_Up.myScript.TextUpClone("+" + GameManager.myScript.Count_NearMiss * 100, 100);
            if (SoundsManager.myScript != null)
            {
                SoundsManager.myScript.Sound_Coin.GetComponent<AudioSource>().Play();
            }
        }
    }
    //
    [HideInInspector]
    public bool Is_CrashOnce;
    // Starting Crash sequence
    public void Call_HitAi(GameObject AiObj)
    {
        if (BikeCurrentSpeed > 65)
        {
            if (!Is_CrashOnce)
            {
                // The car is stopped only on the first crash, because Is_CrashOnce blocks later
                // calls until ResetPlayer clears it.
                AiObj.GetComponentInParent<HR_TrafficCar>().maximumSpeed = 0; // Ai Stoping
                if (AiObj.GetComponent<Collider>())
                {
                    // This keeps the thrown crash-camera body from colliding with the car it hit.
                    Physics.IgnoreCollision(AiObj.GetComponent<Collider>(), CrashCamera.GetComponent<Collider>()); // Setting A Collider, to camera
                }
                CallCrashCamera();
                if (SoundsManager.myScript != null)
                {
                    SoundsManager.myScript.Sounds_Hurt[Random.Range(0, SoundsManager.myScript.Sounds_Hurt.Length)].GetComponent<AudioSource>().Play();
                    // Fades the background music to zero over 0.2 seconds.
                    ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg, 0.0F, 0.2f, 0.0F, iTween.EaseType.linear);
                }
            }
        }
        else
        {
            if (AITempHitCount < 1)
            {
                BikeControls.myScript.AccelInputValue = 0.1f;
                AITempHitCount += 1;
            }
            else
            {
                AiObj.GetComponentInParent<HR_TrafficCar>().maximumSpeed = 0; // Ai Stoping
                // The rider snaps back to lane centre x = 0, keeping height and distance.
                MyPlayer.transform.localPosition = new Vector3(0, MyPlayer.transform.localPosition.y, MyPlayer.transform.localPosition.z);
                AITempHitCount = 0;
                StartCoroutine("BikeFlashing");

            }
        }
    }
    /// <summary>
    /// Toggles MyBike off and on three times at 0.25-second steps, so it lasts 1.5 seconds and
    /// always ends active.
    /// </summary>
    public IEnumerator BikeFlashing()
    {
        yield return new WaitForSeconds(0.25F);
        MyBike.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.25F);
        MyBike.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25F);
        MyBike.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.25F);
        MyBike.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25F);
        MyBike.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.25F);
        MyBike.gameObject.SetActive(true);
    }
    //
    public void SetMyBikePos()
    {
        // Eases only the local z toward 0. At deltaTime 0.02, each call closes 2.4% of the
        // remaining gap.
        MyBike.transform.localPosition = Vector3.Lerp(MyBike.transform.localPosition, new Vector3(MyBike.transform.localPosition.x, MyBike.transform.localPosition.y, 0.0F), Time.deltaTime * 1.2f);
    }
    // High Speed Time calculation
    [HideInInspector]
    public float HighSpeedTimeInSec;
    /// <summary>
    /// These fields are shared with Timer, which overwrites min and sec for its own display. Each
    /// user recomputes them before reading, so the sharing is harmless.
    /// </summary>
    int min, sec, MilliSec;
    // Opp Driving Time calculation
    [HideInInspector]
    public float OppTimeInSec;
    int Oppmin, OppSec, OppMilliSec;
    float _rollAngle;
    //Controlling Meter Stick
    public void SetSpeedMeterStick()
    {
        // Euler angles come back in 0–360, so the needle is updated only while its current yaw is
        // under MeterMaxAngle.
        if (SpeedMeterStick.transform.localEulerAngles.y < MeterMaxAngle)
        {
            SpeedMeterStick.transform.localEulerAngles = new Vector3(SpeedMeterStick.transform.localEulerAngles.x, MeterStickAngle, SpeedMeterStick.transform.localEulerAngles.z);
        }
    }

    public void Calculate_HighSpeedTime()
    {
        if (Is_AtHighSpeed)
        {
            HighSpeedTimeInSec += Time.deltaTime;
            // Whole seconds, then hundredths in two digits: 59.2 s shows as 59:20s.
            min = Mathf.FloorToInt(HighSpeedTimeInSec) / 60;
            sec = Mathf.FloorToInt(HighSpeedTimeInSec) % 60;
            MilliSec = Mathf.FloorToInt(HighSpeedTimeInSec * 100) % 100;
            if (min <= 0)
            {
                BikeControls.myScript.Text_HighSpeedTime.text = string.Empty + sec.ToString("00") + ":" + MilliSec.ToString("00") + "s";
            }
            else
            {
                BikeControls.myScript.Text_HighSpeedTime.text = string.Empty + min.ToString("00") + ":" + sec.ToString("00") + ":" + MilliSec.ToString("00") + "s";
            }
        }
    }
    public void Calculate_OppSideDriveTime()
    {
        if (Is_AtOppDirection)
        {
            // At 75.5 seconds: Oppmin = 1, OppSec = 15, OppMilliSec = 50, shown as "01:15:50s".
            // Under a minute, the minutes part is dropped.
            OppTimeInSec += Time.deltaTime;
            Oppmin = Mathf.FloorToInt(OppTimeInSec) / 60;
            OppSec = Mathf.FloorToInt(OppTimeInSec) % 60;
            OppMilliSec = Mathf.FloorToInt(OppTimeInSec * 100) % 100;
            if (Oppmin <= 0)
            {
                BikeControls.myScript.Text_OppDistance.text = string.Empty + OppSec.ToString("00") + ":" + OppMilliSec.ToString("00") + "s";
            }
            else
            {
                BikeControls.myScript.Text_OppDistance.text = string.Empty + Oppmin.ToString("00") + ":" + OppSec.ToString("00") + ":" + OppMilliSec.ToString("00") + "s";
            }
        }
    }
    // For Steering The Bike
    // Turning Player
    public void BikeTurning()
    {
        // The sideways step is scaled by the speed's share of TopSpeedValue times mf_pickupValue.
        // At speed 61 of 161, that is 0.38 × 2.1 ≈ 0.8, so steering sharpens with speed.
        MyPlayer.transform.Translate(Vector3.right * (Time.deltaTime * (TurnValue * SteerSensivity * (BikeCurrentSpeed / TopSpeedValue() * mf_pickupValue))));
        BikeHandle.transform.localRotation = Quaternion.Slerp(BikeHandle.transform.localRotation, Quaternion.Euler(SteerValue_X, TurnValue * SteerRotationLimit * 2f, 0), Time.deltaTime * 10F);
        // ClampAngle handles the 0–360 wrap, so a yaw of 340 (−20°) is kept, while 300 becomes
        // 335, which is −25°.
        BikeHandle.transform.localEulerAngles = new Vector3(BikeHandle.transform.localEulerAngles.x, ClampAngle(BikeHandle.transform.localEulerAngles.y, -25F, 25F), 0);
        // This keeps the rider within ±MaxMoveInX of the lane centre after the sideways step.
        MyPlayer.transform.localPosition = new Vector3(Mathf.Clamp(MyPlayer.transform.localPosition.x, -MaxMoveInX, MaxMoveInX), MyPlayer.transform.localPosition.y, MyPlayer.transform.localPosition.z);
        //  Camera Turning
        if (TurnValue >= 0)
        {
            MyCamera.transform.localRotation = Quaternion.Slerp(MyCamera.transform.localRotation, Quaternion.Euler(MyCamera.transform.localEulerAngles.x, MyCamera.transform.localEulerAngles.y, Mathf.Abs(TurnValue * 2F) * MaxTiltRotCamera * (BikeCurrentSpeed / TopSpeedValue())), Time.deltaTime * 10F);
        }
        else
        {
            MyCamera.transform.localRotation = Quaternion.Slerp(MyCamera.transform.localRotation, Quaternion.Euler(MyCamera.transform.localEulerAngles.x, MyCamera.transform.localEulerAngles.y, Mathf.Abs(TurnValue * 2F) * MaxTiltRotCamera * (BikeCurrentSpeed / TopSpeedValue()) * -1F), Time.deltaTime * 10F);
        }
        // Camera yaw is set straight to LookValue each frame and isn't eased.
        MyCamera.transform.localEulerAngles = new Vector3(MyCamera.transform.localEulerAngles.x, LookValue, ClampAngle(MyCamera.transform.localEulerAngles.z, -MaxTiltRotCamera, MaxTiltRotCamera));
        //
        if (!BikeControls.myScript.Is_WheelieUsing)
        {
            MyCamera.transform.localPosition = Vector3.Lerp(MyCamera.transform.localPosition, new Vector3(TurnValue / 5, MyCamera.transform.localPosition.y, MyCamera.transform.localPosition.z), Time.deltaTime * 10F);
            // The bike leans opposite to the steer, by half of TurnValue × SteerRotationLimit. The
            // ease rate is speed / 8, so a slow bike leans slowly.
            MyBike.transform.rotation = Quaternion.Slerp(MyBike.transform.rotation, Quaternion.Euler(MyBike.transform.localEulerAngles.x, MyBike.transform.localEulerAngles.y, TurnValue * SteerRotationLimit / 2f * -1), Time.deltaTime * (BikeCurrentSpeed / 8f));
        }
    }

    /// <summary>
    /// Remaining countdown seconds. LoadTimer and AddTimeToTimer add to it, so leftover time
    /// carries over.
    /// </summary>
    float TimerTimeInSec;
    int Min, Sec, MilliSecs;
    /// <summary>
    /// Set only on the fail path, so LevelFail_In is called once.
    /// </summary>
    bool Is_OnlyOnce;
    [HideInInspector]
    public bool Is_TimerNeed;
    //Time Countings
    public void Timer()
    {
        // Ticking stops once the level is complete or failed, so setting CurrentGameState before
        // LevelComplete_In keeps later frames from completing the level again.
        if (Is_TimerNeed && GameManager.myScript.CurrentGameState != GameManager.GameState.LevelComplete && GameManager.myScript.CurrentGameState != GameManager.GameState.LevelFail && CurrentBikeState == Bikestate.BikeMoving)
        {
            if (TimerTimeInSec > 0)
            {
                TimerTimeInSec -= Time.deltaTime;
                // Ceiling rounding shows 59.3 seconds as "01:00" and 0.2 seconds as "00:01". The
                // display reads "00:00" only after the time is used up.
                min = (Mathf.CeilToInt(TimerTimeInSec) / 60);
                sec = (Mathf.CeilToInt(TimerTimeInSec) % 60);
                BikeControls.myScript.Text_Timer.text = string.Empty + min.ToString("00") + ":"
                    + sec.ToString("00");
            }
            else
            {
                if (!Is_OnlyOnce)
                {
                    if (GameManager.myScript.GameMode == GameManager.GameModes.CareerMode || GameManager.myScript.GameMode == GameManager.GameModes.DailyMissions)
                    {
                        // If a chase handler exists with a chase type other than EscapeWithInTime,
                        // nothing happens, and this branch is checked again every frame.
                        if (PoliceChaseHandler.myScript != null)
                        {
                            if (PoliceChaseHandler.myScript.m_chaseType == PoliceChaseHandler.e_ChaseType.EscapeWithInTime)
                            {
                                GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
                                GameManager.myScript.LevelComplete_In();
                            }
                        }
                        else
                        {
                            Is_OnlyOnce = true;
                            CurrentBikeState = Bikestate.BikeStopped;
                            GameManager.myScript.LevelFail_In();
                        }
                    }
                    else if (GameManager.myScript.GameMode == GameManager.GameModes.TimeTrail)
                    {
                        GameManager.myScript.CurrentGameState = GameManager.GameState.LevelComplete;
                        GameManager.myScript.LevelComplete_In();
                    }


                }
            }
        }
    }
    // Cheater Functions
    public void AddTimeToTimer(float TimetoAdd)
    {
        TimerTimeInSec += TimetoAdd;
    }
    //
    public void LoadTimer()
    {
        Is_TimerNeed = true;
        PlayAreaManager.myScript.Panel_Time.SetActive(true);
        if (GameManager.myScript.GameMode == GameManager.GameModes.TimeTrail)
        {
            // TimeTrail adds 100 seconds on each call.
            TimerTimeInSec += 100;
        }
        else if (GameManager.myScript.GameMode == GameManager.GameModes.CareerMode || GameManager.myScript.GameMode == GameManager.GameModes.DailyMissions)
        {
            TimerNo += 1;
            // The first call reads interval index 0, the second index 1, and so on.
            TimerTimeInSec += Level_Info.myScript.m_TimeBasedInfo.mi_Timeintervels[TimerNo - 1];
        }
    }

    //
    public float TopSpeedValue()
    {
        // This is the shown speed reached when AccelInputValue equals Speed_Max. BikeTurning
        // divides by it to get the speed share.
        return ((Speed_Minimum + Speed_Max) * 4 + 1);
    }
    //
    //
    // Splitt Bike after crash
    public void CallCrashCamera()
    {
        if (!Is_CrashOnce)
        {
            // Is_CrashOnce guards against a second crash in the same run. ResetPlayer clears it.
            Is_CrashOnce = true;
            CrashCamera.transform.parent = null;
            CurrentBikeState = Bikestate.BikeCrashed;
            CrashCamera.GetComponent<BoxCollider>().enabled = true;
            if (CrashCamera.GetComponent<Rigidbody>() == null)
            {
                // Integer Random.Range excludes its upper bound, so the force is −10..9 sideways,
                // 75..149 up and 500..749 forward.
                CrashCamera.AddComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-10, 10), Random.Range(75, 150), Random.Range(500, 750)));
            }
            else
            {
                CrashCamera.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-10, 10), Random.Range(75, 150), Random.Range(500, 750)));
            }
            CrashCamera.GetComponentInChildren<Camera>().enabled = true;
            MyCamera.GetComponent<Camera>().enabled = false;
            // TimeTrail and FreeRide respawn the rider after 2 seconds. Other modes hide the play
            // area, show a cracked-glass overlay, and fail the level after 2 seconds.
            if (GameManager.myScript.GameMode == GameManager.GameModes.TimeTrail || GameManager.myScript.GameMode == GameManager.GameModes.FreeRide)
            {
                Invoke("ResetPlayer", 2);
            }
            else
            {
                PlayAreaManager.myScript.PlayArea_Out();
                Tween_LC.myScript.GlassCrack.gameObject.SetActive(true);
                float crackScale = Random.Range(0.8f, 2.0f);
                // An integer range, so the angle is a whole degree from 0 to 359.
                float crackAngle = Random.Range(0, 360);
                Tween_LC.myScript.GlassCrack.gameObject.transform.localScale = new Vector3(crackScale, crackScale, crackScale);
                Tween_LC.myScript.GlassCrack.gameObject.transform.localRotation = Quaternion.Euler(0, 0, crackAngle);
                // The crack's horizontal placement follows this object's local x, scaled by 30.
                Tween_LC.myScript.GlassCrack.gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x * 30, 0, 0);
                AlphaScript.AlphFade(Tween_LC.myScript.GlassCrack.gameObject, 1.0f, 0.0f, 0.0f, iTween.EaseType.linear, true);
                GameManager.myScript.Invoke("LevelFail_In", 2);
            }

        }
    }
    //
    public void ResetPlayer()
    {
        CurrentBikeState = Bikestate.BikeMoving;
        MyPlayer.transform.localPosition = new Vector3(0f, MyPlayer.transform.localPosition.y, MyPlayer.transform.localPosition.z);
        StartCoroutine("BikeFlashing");
        CrashCamera.GetComponentInChildren<Camera>().enabled = false;
        CrashCamera.GetComponent<BoxCollider>().enabled = false;
        // Removing the Rigidbody leaves CallCrashCamera to add a fresh one on the next crash.
        Destroy(CrashCamera.GetComponent<Rigidbody>());
        MyCamera.GetComponent<Camera>().enabled = true;
        CrashCamera.transform.parent = MyCamera.transform;
        CrashCamera.transform.localPosition = Vector3.zero;
        CrashCamera.transform.localRotation = Quaternion.identity;

        // Variables Updating
        Is_HittingSides = false;
        AITempHitCount = 0;
        Is_NearL = false; Is_NearR = false;
        Is_CrashOnce = false; // For Only One Engine Dead Sound
        BikeControls.myScript.AccelInputValue = 0f;
        myScript.TurnValue = 0f;
    }
    //
    public void SetCameraForWheelie()
    {
        GameObject SelectedCamera;
        if (Is_AtOppDirection)
        {
            SelectedCamera = Cam_PosWheelieLeft;
        }
        else
        {
            SelectedCamera = Cam_PosWheelieRight;
        }
        iTween.MoveTo(MyCamera.gameObject, iTween.Hash("x", SelectedCamera.transform.localPosition.x, "y", SelectedCamera.transform.localPosition.y, "z", SelectedCamera.transform.localPosition.z, "time", 1.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.RotateTo(MyCamera.gameObject, iTween.Hash("x", SelectedCamera.transform.localEulerAngles.x, "y", SelectedCamera.transform.localEulerAngles.y, "z", SelectedCamera.transform.localEulerAngles.z, "time", 1.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeInOutExpo));
    }

    /// <summary>
    /// Returns the camera to Cam_NormalPosition over the same 1.5 seconds with an ease-out curve.
    /// </summary>
    public void SetCameraToNormal()
    {
        iTween.MoveTo(MyCamera.gameObject, iTween.Hash("x", Cam_NormalPosition.transform.localPosition.x, "y", Cam_NormalPosition.transform.localPosition.y, "z", Cam_NormalPosition.transform.localPosition.z, "time", 1.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.RotateTo(MyCamera.gameObject, iTween.Hash("x", Cam_NormalPosition.transform.localEulerAngles.x, "y", Cam_NormalPosition.transform.localEulerAngles.y, "z", Cam_NormalPosition.transform.localEulerAngles.z, "time", 1.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
    }
    //
    public void Horn_Ray()
    {
        RaycastHit hit;
        // A 20-unit forward ray asks the first traffic car it hits to change lanes through a
        // "ChangeLines" message.
        if (Physics.Raycast(RayObj.transform.position, transform.forward, out hit, 20.0F))
        {
            if (hit.collider.transform.tag == "AI_Vehicle")
            {
                hit.transform.GetComponentInParent<HR_TrafficCar>().SendMessage("ChangeLines");
            }
        }
    }

    /// <summary>
    /// Clamps an angle into [min, max] across the 0–360 wrap and returns a value in 0–360. For
    /// example, 40 clamped to [−25, 25] fails the max test (40 &lt; 25 is false) and returns 25.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        angle = Mathf.Repeat(angle, 360);
        min = Mathf.Repeat(min, 360);
        max = Mathf.Repeat(max, 360);
        bool inverse = false;
        float tmin = min;
        float tangle = angle;
        // Values above 180 are folded back by 180, and the inverse flag tracks which side each
        // value fell on, so the comparison still works across the 360 wrap.
        if (min > 180)
        {
            inverse = !inverse;
            tmin -= 180;
        }
        if (angle > 180)
        {
            inverse = !inverse;
            tangle -= 180;
        }
        bool result = !inverse ? tangle > tmin : tangle < tmin;
        if (!result)
            angle = min;
        inverse = false;
        tangle = angle;
        float tmax = max;
        if (angle > 180)
        {
            inverse = !inverse;
            tangle -= 180;
        }
        if (max > 180)
        {
            inverse = !inverse;
            tmax -= 180;
        }
        result = !inverse ? tangle < tmax : tangle > tmax;
        if (!result)
            angle = max;
        return angle;
    }
    //
}
