using UnityEngine;

/// <summary>
/// Sits on a lane spawn area; while inside an "OutSide" trigger it casts forward for vehicles on
/// Ai_Layer and throttles the bike's Speed_Up.
/// </summary>
public class DetectAI : MonoBehaviour 
{
    public LayerMask Ai_Layer;
    [Space]
    public float AI_Difference = 1.5f;
    private float BaseSpeedUp = 0f;
    private bool CanCaste;
    public float AI_fwd_Speed;
    public float AI_back_Speed;

    /// <summary>
    /// False while an AI_Vehicle is inside the trigger and true when the zone is clear.
    /// </summary>
    private bool mb_zoneClear = true;
      
    
	void Start()
	{
        // Baseline captured once at start; every later adjustment is relative to it, so changes to
        // Speed_Up made elsewhere after Start are overwritten here.
        BaseSpeedUp = BikeManager.myScript.Speed_Up;
        
    }
    void Update()
    {
        if(CanCaste)
        {
            Detect_AI();
            AiPresentCheck();
        }     
    }
    private void Detect_AI()
    {
        RaycastHit AI_hit;
        if (Physics.Raycast(transform.position, transform.forward, out AI_hit, 50, Ai_Layer))
        {

            Debug.DrawRay(transform.position, transform.forward);
            // Distance bands: 8 to 10 drops Speed_Up by 10, 8 or less by 20, beyond 10 (or no hit
            // within the 50 ray length) restores the baseline. With a baseline of 60 that gives 50,
            // 40 and 60.
            if ((AI_hit.distance < 10) && (AI_hit.distance > 8))
            {
                BikeManager.myScript.Speed_Up = BaseSpeedUp - 10f;
                AI_fwd_Speed = (BaseSpeedUp * BikeManager.myScript.BikeCurrentSpeed);
            }
                
            else if(AI_hit.distance <=8)
                BikeManager.myScript.Speed_Up = BaseSpeedUp - 20f;
            else
            {
                BikeManager.myScript.Speed_Up = BaseSpeedUp;
            }

        }
        else
        {
            BikeManager.myScript.Speed_Up = BaseSpeedUp;
        }
    }
    /// <summary>
    /// Returns true when nothing on Ai_Layer lies within 25 units ahead; the spawner uses this to
    /// decide whether to show a new vehicle.
    /// It also returns false while an AI_Vehicle is inside this object's trigger.
    /// </summary>
    public bool AiPresentCheck()
    {
        RaycastHit AI_Check;
        if (Physics.Raycast(transform.position, transform.forward, out AI_Check, 25, Ai_Layer))
        {
            return false;
        }
        else
            return mb_zoneClear;
    }
    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("OutSide"))
        {
            CanCaste = true;
        }        
        if (other.transform.tag == "AI_Vehicle") {
            mb_zoneClear = false;
        }
    }    
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("OutSide"))
        {
            Debug.Log("Exit");
            // Leaving the trigger restores the baseline so a slowdown does not persist after
            // casting stops.
            BikeManager.myScript.Speed_Up = BaseSpeedUp;
            CanCaste = false;
        }
        if (other.transform.tag == "AI_Vehicle") {
            mb_zoneClear = true;
        }
    }
}
