/*
 * Drives one AI vehicle each frame along its forward axis, with m_IndicatorState as a small state
 * machine. Left and Right slide sideways to a target x, Back slows down and Front speeds up for a
 * while, and None may make one random lane change. State handling only runs while mf_Distance is
 * 10 or less, which Start sets to 5. A self-restarting coroutine and PlayerHornApplied request ray
 * scans, and after each scan VehicleDriveDirection picks the next state from which sides are
 * blocked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AIHandler : MonoBehaviour
{

    public enum e_IndicatorState { None, Left, Right, Front, Back, Random }

    public e_IndicatorState m_IndicatorState;

    // Set by AIGenerationHandler when it places the vehicle.
    public enum e_AIVehicleType { Forward_dir, Opposite_dir }
    public e_AIVehicleType m_AIVehicleType;
    public int mi_CurrentLaneIndex;
    public int mi_TempIndex;


    public GameObject mg_LeftIndicator;
    public GameObject mg_RightIndicator;
    public List<Transform> Tyre_obj = new List<Transform>();

    /// <summary>
    /// Requests one ray scan on the next frame; VehicleDriveDirection clears it after the scan.
    /// </summary>
    private bool mb_rayCaste;

    public float mf_avgSpeed;
    public float mf_topSpeed;
    public float mf_Distance;
    public int mi_TyreRotationSpeed;
    public float mf_rayCasteLength;

    public bool mb_randomChangeLane;
    /// <summary>
    /// Sideways distance of one lane change, added to or taken from the current x.
    /// </summary>
    public float mf_movePathX;
    public float mf_pathOffsetX;

    //decision state
    private bool mb_frontBlocked;
    private bool mb_rightBlocked;
    private bool mb_leftBlocked;

    private float mf_Speed;
    /// <summary>
    /// Timer for the Front and Back states, growing by 10 per second and reset at each scan
    /// decision.
    /// </summary>
    private float mf_tempTime;
    public Vector3 mv_changeToPosi;


    void Awake()
    {         
    }
	void Start ()
    {
        mf_Speed = mf_avgSpeed;

        if(m_IndicatorState == e_IndicatorState.Random)
        {
            mb_randomChangeLane = true;
        }

        foreach (Transform child in this.gameObject.transform)
        {
            if (child.tag == "Wheel")
            {
                Tyre_obj.Add(child.transform);
            }
        }
        StartCoroutine(CheckForCollision(2));

        // 5 keeps the distance gate in AIMovement open; nothing in this class changes it
        // afterwards.
        mf_Distance = 5;

	}
	
	void Update ()
    {
        AIMovement();
    }
    private void AIMovement()
    {
        transform.Translate(Vector3.forward * mf_Speed * Time.deltaTime);

        if (mf_Distance <= 10f)
        {
            if (m_IndicatorState == e_IndicatorState.Left)
            {
                // Left movement achieved -> set back to none
                if (transform.position.x > mv_changeToPosi.x)
                {
                    Debug.Log("Call LeftMove");
                    LeftMovement();
                }
                else
                {
                    Debug.Log("Left To None");
                    NormalStateOfVehicle();
                }
            }
            else if (m_IndicatorState == e_IndicatorState.Right)
            {
                if (transform.position.x < mv_changeToPosi.x)
                {
                    Debug.Log("Call RightMove");
                    RightMovement();
                }
                else
                {
                    Debug.Log("Right To None");
                    NormalStateOfVehicle();
                }
            }
            else if (m_IndicatorState == e_IndicatorState.Back)
            {
                // Back runs at half mf_avgSpeed until the timer hits 30, which takes 3 s. It then
                // eases back and ends within 0.15 below the average, e.g. at 9.85 for an average
                // of 10.
                mf_tempTime += Time.deltaTime * 10;
                if (mf_tempTime >= 30)
                {
                    mf_Speed = Mathf.Lerp(mf_Speed, mf_avgSpeed, Time.deltaTime * 2);
                    if (mf_Speed >= mf_avgSpeed - 0.15f)
                    {
                        NormalStateOfVehicle();
                    }
                }
                else
                {
                    mf_Speed = mf_avgSpeed / 2;
                }

            }
            else if (m_IndicatorState == e_IndicatorState.Front)
            {
                // Front holds mf_topSpeed for 1.5 s, then eases down and ends within 0.15 above
                // mf_avgSpeed.
                mf_tempTime += Time.deltaTime * 10;
                if (mf_tempTime >= 15)
                {
                    mf_Speed = Mathf.Lerp(mf_Speed, mf_avgSpeed, Time.deltaTime * 2);
                    if (mf_Speed <= mf_avgSpeed + 0.15f)
                    {
                        NormalStateOfVehicle();
                    }

                }
                else
                {
                    mf_Speed = mf_topSpeed;
                }
            }
            else if (m_IndicatorState == e_IndicatorState.None)
            {
                // The flag is cleared on use, so one raise gives exactly one random lane change.
                if (mb_randomChangeLane)
                {
                    //generate Decision
                    if (Random.Range(0, 2) == 0)
                    {
                        m_IndicatorState = e_IndicatorState.Left;
                        mb_randomChangeLane = false;
                        mv_changeToPosi = transform.position;
                        mv_changeToPosi.x -= mf_movePathX;
                    }
                    else
                    {
                        m_IndicatorState = e_IndicatorState.Right;
                        mb_randomChangeLane = false;
                        mv_changeToPosi = transform.position;
                        mv_changeToPosi.x += mf_movePathX;
                    }
                }
            }
            else if (m_IndicatorState == e_IndicatorState.Random)
            {
                // Random asks for a scan every frame until VehicleDriveDirection replaces the
                // state.
                mb_rayCaste = true;
            }
        }

        // This check sits outside the distance gate, so horn and periodic scans run at any
        // distance.
        if(mb_rayCaste)
        {
            EnableRay();
        }
    }

    private void LeftMovement()
    {
        transform.Translate(Vector3.left * mf_Speed / 4 * Time.deltaTime);
    }

    private void RightMovement()
    {
        transform.Translate(Vector3.right * mf_Speed / 4 * Time.deltaTime);
    }


    private void EnableRay()
    {
        DrawLineForRaycast();
        RaycastHit hit;
        // Casts use the vehicle's own axes, mf_rayCasteLength and no layer filter; a hit only
        // raises a flag for VehicleDriveDirection to read.
        if(Physics.Raycast(transform.position, transform.right, out hit, mf_rayCasteLength))
        {
            mb_rightBlocked = true;
        }
        if(Physics.Raycast(transform.position, -transform.right, out hit, mf_rayCasteLength))
        {
            mb_leftBlocked = true;
        }
        if(Physics.Raycast(transform.position, transform.forward, out hit, mf_rayCasteLength))
        {
            mb_frontBlocked = true;
        }

        VehicleDriveDirection();
    }

    private void DrawLineForRaycast()
    {
        // Debug lines are unit length along world axes and last 500 s, so they match the casts'
        // directions only when the vehicle faces world forward.
        Debug.DrawRay(transform.position + Vector3.up * 0.2f, Vector3.right, Color.green, 500);
        Debug.DrawRay(transform.position + Vector3.up * 0.2f, Vector3.left, Color.green, 500);
        Debug.DrawRay(transform.position + Vector3.up * 0.2f, Vector3.forward, Color.green, 500);
        Debug.DrawRay(transform.position + Vector3.up * 0.2f, Vector3.back, Color.green, 500);
    }

    private void Disable_Ray()
    {

    }

    /// <summary>
    /// Requests a scan on the next frame, in any state.
    /// </summary>
    public void PlayerHornApplied()
    {
        mb_rayCaste = true;
    }

    private void VehicleDriveDirection()
    {
        mb_rayCaste = false;
        mf_tempTime = 0f;
        // All eight blocked combinations are covered. All three blocked backs off, a clear front
        // with both sides blocked speeds ahead, and a single blocked side sends the vehicle the
        // other way. Only the front blocked picks a side at random, and all clear gives None.
        if (mb_leftBlocked == true && mb_frontBlocked == true && mb_rightBlocked == true)
        {
            m_IndicatorState = e_IndicatorState.Back;
        }
        else if (mb_leftBlocked == false && mb_frontBlocked == true && mb_rightBlocked == true)
        {
            m_IndicatorState = e_IndicatorState.Left;
        }
        else if (mb_leftBlocked == true && mb_frontBlocked == true && mb_rightBlocked == false)
        {
            m_IndicatorState = e_IndicatorState.Right;
        }
        else if (mb_leftBlocked == true && mb_frontBlocked == false && mb_rightBlocked == true)
        {
            m_IndicatorState = e_IndicatorState.Front;
        }
        else if (mb_leftBlocked == false && mb_frontBlocked == false && mb_rightBlocked == true)
        {
            m_IndicatorState = e_IndicatorState.Left;
        }
        else if (mb_leftBlocked == false && mb_frontBlocked == true && mb_rightBlocked == false)
        {
            switch (Random.Range(0, 2))
            {
                case 0:
                    m_IndicatorState = e_IndicatorState.Left;
                    break;
                case 1:
                    m_IndicatorState = e_IndicatorState.Right;
                    break;
            }
        }
        else if (mb_leftBlocked == true && mb_frontBlocked == false && mb_rightBlocked == false)
        {
            m_IndicatorState = e_IndicatorState.Right;
        }
        else
        {
            m_IndicatorState = e_IndicatorState.None;
            Debug.Log("None Condition State");
        }

        // The target is one mf_movePathX step from the current x: at x 2 with a step of 3, Left
        // aims for -1 and Right for 5.
        if (m_IndicatorState == e_IndicatorState.Left)
        {
            mv_changeToPosi = transform.position;
            mv_changeToPosi.x -= mf_movePathX;
        }
        else if (m_IndicatorState == e_IndicatorState.Right)
        {
            mv_changeToPosi = transform.position;
            mv_changeToPosi.x += mf_movePathX;
        }
        // Cleared so the next scan starts from all clear.
        mb_frontBlocked = mb_rightBlocked = mb_leftBlocked = false;
    }

    /// <summary>
    /// Speed is left as it is; Front and Back have already eased it near mf_avgSpeed.
    /// </summary>
    private void NormalStateOfVehicle()
    {
        m_IndicatorState = e_IndicatorState.None;
        mv_changeToPosi = Vector3.zero;
    }

    /// <summary>
    /// Restarts itself with a 3 s delay, so scans are requested at 0, 2, 5, 8 s and so on, each
    /// only while the state is None.
    /// </summary>
    private IEnumerator CheckForCollision(float _delay)
    {
        if (m_IndicatorState == e_IndicatorState.None)
            mb_rayCaste = true;

        yield return new WaitForSeconds(_delay);
        mb_rayCaste = false;
        StartCoroutine(CheckForCollision(3));
    }

}
