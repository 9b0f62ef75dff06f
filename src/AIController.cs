/*
 * Moves a vehicle along its own forward axis on a fixed repeating timer and spins its wheel
 * children at the same rate. While mb_EnableRay is on, each tick casts rays along the world axes
 * and raises the matching blocked flags. Once the game clock reaches 4 s, the check is switched
 * off and the active indicator is hidden. The check is switched back on when mf_Distance is 10 or
 * less in the DirectIndicator state.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIController : MonoBehaviour
{
    public static AIController myScript;

    public enum e_IndicatorState { 
		None,
		Left,
		Right,
		DirectIndicator}
	public e_IndicatorState m_IndicatorState;

    public GameObject mg_LeftIndicator;
    public GameObject mg_RightIndicator;
    

    public float mf_Speed;
    public float mf_Distance;

    public List<Transform> Tyre_obj = new List<Transform>();
    public int mi_TyreRotationSpeed;

    //RayCasting ---
    public bool mb_EnableRay;

    //Final Decision --
    public bool mb_Leftblocked;
    public bool mb_Rightblocked;
    public bool mb_Frontblocked;

    void Awake()
    {
        myScript = this;
    }
	void Start ()
    {
        // Runs every 0.01 s after a 1 s delay, independent of frame rate.
        InvokeRepeating("AIMovement", 1f, 0.01f);              

        // Only direct children are visited, so wheels nested deeper are not collected for the
        // rotation in AIMovement.
        foreach (Transform child in this.gameObject.transform)
        {
            if (child.tag == "Wheel")
            {
                Tyre_obj.Add(child.transform);
            }
        }

	}
	
	void Update ()
    {	       
	}

    /// <summary>
    /// With mf_Speed 20 each tick moves 0.2 units, and a wheel speed of 360 turns 3.6 degrees,
    /// giving 20 units and one full turn per second.
    /// </summary>
    private void AIMovement()
    {
        // Each call is one 0.01 s repeat, however many run a frame.
        transform.Translate(Vector3.forward * mf_Speed * 0.01f);

        for (int i = 0; i < Tyre_obj.Count; i++)
        {
            Tyre_obj[i].transform.Rotate(new Vector3(mi_TyreRotationSpeed * 0.01f, 0, 0), Space.Self);
        }

        if (mb_EnableRay)
        {
            Enable_Ray();

            // Time.time counts from game start, so after 4 s a re-armed check runs Enable_Ray once
            // and is switched off on that same tick.
            if(Time.time >=4)
            {
                mb_EnableRay = false;
                if (m_IndicatorState == e_IndicatorState.Left)
                {
                    mg_LeftIndicator.SetActive(false);
                }
                else if (m_IndicatorState == e_IndicatorState.Right)
                {
                    mg_RightIndicator.SetActive(false);
                }
            }
        }

        if (mf_Distance <= 10f && m_IndicatorState == e_IndicatorState.DirectIndicator)
        {
            mb_EnableRay = true;
        } 
    }


    



    /// <summary>
    /// Sideways moves use a quarter of mf_Speed per second of frame time and show the matching
    /// indicator.
    /// </summary>
    private void LeftMovement()
    {
        transform.Translate(Vector3.left * mf_Speed / 4 * Time.deltaTime);
        mg_LeftIndicator.SetActive(true);
    }

    private void RightMovement()
    {
        transform.Translate(Vector3.right * mf_Speed / 4 * Time.deltaTime);
        mg_RightIndicator.SetActive(true);
    }



    //RayCasTing ---
    private void Enable_Ray()
    {
        Debug.DrawRay(transform.position + Vector3.up * 0.2f, Vector3.right, Color.green, 500);
        Debug.DrawRay(transform.position + Vector3.up * 0.2f, Vector3.left, Color.green, 500);
        Debug.DrawRay(transform.position + Vector3.up * 0.2f, Vector3.forward, Color.green, 500);
        Debug.DrawRay(transform.position + Vector3.up * 0.2f, Vector3.back, Color.green, 500);

        RaycastHit hit;
        // Casts reach 100 units from 0.2 above the pivot; a hit only sets its flag, and nothing in
        // this class clears it.
        if(Physics.Raycast(transform.position + Vector3.up * 0.2f, Vector3.right, out hit, 100))
        {
            mb_Rightblocked = true;
        }

        if(Physics.Raycast(transform.position + Vector3.up * 0.2f, Vector3.left, out hit, 100))
        {
            mb_Leftblocked = true;
        }

        if(Physics.Raycast(transform.position + Vector3.up * 0.2f, Vector3.forward, out hit, 100))
        {
            mb_Frontblocked = true;
        }

        Check_VehicleDirection();
    }

    private void Check_VehicleDirection()
    {
        Debug.Log("---- Checking Direction");
    }
}
