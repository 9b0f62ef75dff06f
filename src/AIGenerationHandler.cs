/*
 * Spawns traffic by placing pooled vehicles at random points inside lane spawn areas, with waits
 * scaled by the bike's current speed. GenerateAI chooses a spawner from m_WayMode, and each
 * spawner ends by scheduling GenerateAI again, so spawning runs as an endless loop once started. A
 * separate self-rescheduling timer raises SetRandomState_AI, which the one-way spawner consumes to
 * give one vehicle a random lane change. Start reads BikeManager.myScript and the spawners use
 * AIPooling.myScript, so both must be set first.
 */
using UnityEngine;
using System.Collections;

public class AIGenerationHandler : MonoBehaviour
{
    public static AIGenerationHandler myScript;

    public enum e_WayMode { One_Way, Two_Way }
    public e_WayMode m_WayMode;

    public GameObject[] Lane_SpawnArea;
    /// <summary>
    /// World-space renderer bounds of each spawn area, filled in Start and re-read before most
    /// placements so they follow areas that move.
    /// </summary>
    private Bounds[] Lanebounds;

    private GameObject PooledAI;
    
    public int Random_Index;
    private float Scaledval;
    public float SpawnDelay = 2;
    public float MinSpawnDelay;
    public float MaxSpawnDelay;

    public bool AI_No_Overlap = true;

    public float Min_State_Set_Delay, Max_State_Set_Delay;
    private float State_Set_Delay;
    public bool SetRandomState_AI;

    private Vector3 LanePos;

    void Awake()
    {
        myScript = this;
    }
	void Start ()
    {
        Lanebounds = new Bounds[Lane_SpawnArea.Length];
        for (int i = 0; i < Lane_SpawnArea.Length; i++)
        {
            Lanebounds[i] = Lane_SpawnArea[i].GetComponent<Renderer>().bounds;
        }

        // Spawning only begins if the bike manager asks for AI; the state timer starts either way.
        if (BikeManager.myScript.Is_NeedAI)
        {
            Invoke("GenerateAI", 1f);
        }

        Invoke("AI_State_Setter", Min_State_Set_Delay);  
	}

    /// <summary>
    /// The flag is first raised after Min_State_Set_Delay, then again after each new random wait
    /// between the two bounds, and stays raised until a spawn consumes it.
    /// </summary>
    private void AI_State_Setter()
    {
        SetRandomState_AI = true;
        State_Set_Delay = Random.Range(Min_State_Set_Delay, Max_State_Set_Delay);

        Invoke("AI_State_Setter", State_Set_Delay);
    }

    /// <summary>
    /// Maps bike speed linearly onto the delay range: 4 × Speed_Minimum gives MinSpawnDelay and 4 ×
    /// (Speed_Minimum + Speed_Max) + 1 gives MaxSpawnDelay. With minimum 10, maximum 30 and delays
    /// 1 to 3, a raw 40 gives 1 and a raw 120 gives 80 × 2 / 121 + 1 ≈ 2.32, so faster riding
    /// spaces spawns further apart; there is no lower clamp.
    /// </summary>
    public float ReScaleSpawnDelay(float Rawval)
    {
        Scaledval = (Rawval - BikeManager.myScript.Speed_Minimum * 4) * (MaxSpawnDelay - MinSpawnDelay)
            / ((BikeManager.myScript.Speed_Minimum + BikeManager.myScript.Speed_Max) * 4 + 1 - BikeManager.myScript.Speed_Minimum * 4) + MinSpawnDelay;

        // Above the top speed (nitro) the result would pass MaxSpawnDelay, so it is kept at it.
        if (Scaledval > MaxSpawnDelay)
        {
            return MaxSpawnDelay;
        }

        return Scaledval;
    }

    /// <summary>
    /// Both modes reschedule this method, so the chosen mode repeats for as long as the game runs.
    /// </summary>
    private void GenerateAI()
    {
        if (m_WayMode == e_WayMode.One_Way)
        {
            AI_4_Lane_RandomSpawnPos();
        }
        else
        { 
            AI_2_Lane_SerialUp();
        } 
    }

    public void AI_2_Lane_RandomSpawn()
    {
        StartCoroutine("Wait_for_2LaneRandomSpawn", 1);
    }

    IEnumerator Wait_for_2LaneRandomSpawn()
    {
        // One vehicle per spawn area per pass, each in a randomly picked lane, so a lane can get
        // several vehicles or none in one pass.
        for (int i = 0; i < Lane_SpawnArea.Length; i++)
        {
            SpawnDelay = ReScaleSpawnDelay(BikeManager.myScript.BikeCurrentSpeed);
            yield return new WaitForSeconds(SpawnDelay);
            Random_Index = Random.Range(0, Lane_SpawnArea.Length);

            PooledAI = AIPooling.myScript.GetPooled_AIVehicle();
            Lanebounds[Random_Index] = Lane_SpawnArea[Random_Index].GetComponent<Renderer>().bounds;
            PooledAI.transform.position = new Vector3(Random.Range(Lanebounds[Random_Index].min.x, Lanebounds[Random_Index].max.x),
                0.25f,
                Random.Range(Lanebounds[Random_Index].min.z, Lanebounds[Random_Index].max.z));

            
            // Lanes 0 and 1 are oncoming lanes, so the order of Lane_SpawnArea decides which
            // vehicles turn 180 degrees.
            if(Random_Index < 2)
            {
                PooledAI.transform.rotation = Quaternion.Euler(0, 180, 0);
                PooledAI.GetComponent<AIHandler>().m_AIVehicleType = AIHandler.e_AIVehicleType.Opposite_dir;
                PooledAI.transform.GetComponent<AIHandler>().m_IndicatorState = AIHandler.e_IndicatorState.None;
            }
            else
            {
                PooledAI.transform.rotation = Quaternion.Euler(0, 0, 0);
                PooledAI.GetComponent<AIHandler>().m_AIVehicleType = AIHandler.e_AIVehicleType.Forward_dir;
            }
                        
            PooledAI.SetActive(true);
            PooledAI.transform.GetComponent<AIHandler>().mi_CurrentLaneIndex = Random_Index;
            PooledAI.transform.GetComponent<AIHandler>().mi_TempIndex = Random_Index;            
            
        }
        // The pass's own waits pace spawning, so the next pass starts almost at once.
        Invoke("GenerateAI", 0.01f);
    }

    public void AI_4_Lane_RandomSpawnPos()
    {
        StartCoroutine("Wait_for_RandomSpawn", 1);        
    }
    
    IEnumerator Wait_for_RandomSpawn()
    {        
        for (int i = 0; i < Lane_SpawnArea.Length; i++)
        {
            SpawnDelay = ReScaleSpawnDelay(BikeManager.myScript.BikeCurrentSpeed);
            yield return new WaitForSeconds(SpawnDelay);
            Random_Index = Random.Range(0, Lane_SpawnArea.Length);

            PooledAI = AIPooling.myScript.GetPooled_AIVehicle();
            Lanebounds[Random_Index] = Lane_SpawnArea[Random_Index].GetComponent<Renderer>().bounds;
            LanePos = new Vector3(Random.Range(Lanebounds[Random_Index].min.x, Lanebounds[Random_Index].max.x),
                0.25f,
                Random.Range(Lanebounds[Random_Index].min.z, Lanebounds[Random_Index].max.z));
            
            PooledAI.transform.position = LanePos;
            PooledAI.transform.rotation = Quaternion.Euler(0, 0, 0);


            // A vehicle whose lane is occupied is still moved and configured, but stays inactive.
            if (Lane_SpawnArea[Random_Index].GetComponent<DetectAI>().AiPresentCheck())
            {
                PooledAI.SetActive(true);
            }                    
            
                PooledAI.GetComponent<AIHandler>().m_AIVehicleType = AIHandler.e_AIVehicleType.Forward_dir;
                PooledAI.transform.GetComponent<AIHandler>().mi_CurrentLaneIndex = Random_Index;
                PooledAI.transform.GetComponent<AIHandler>().mi_TempIndex = Random_Index;


            // Only one vehicle per raised flag becomes Random; mb_randomChangeLane is set
            // directly, so the lane change does not rely on AIHandler.Start seeing the Random
            // state.
            if(SetRandomState_AI)
            {
                PooledAI.transform.GetComponent<AIHandler>().m_IndicatorState = AIHandler.e_IndicatorState.Random;
                PooledAI.transform.GetComponent<AIHandler>().mb_randomChangeLane = true;
                SetRandomState_AI = false;
                Debug.Log("RANDOMEDDDD");
            }                      
        }
        Invoke("GenerateAI", 0.01f);        
    }

    public void AI_2_Lane_SerialUp()
    {
        // Always uses lanes 0 and 1, one oncoming vehicle each, so Lane_SpawnArea needs at least
        // two entries.
        for (int i = 0; i < 2; i++)
        {
            PooledAI = AIPooling.myScript.GetPooled_AIVehicle();
            Lanebounds[i] = Lane_SpawnArea[i].GetComponent<Renderer>().bounds;
            PooledAI.transform.position = new Vector3(
                Random.Range(Lanebounds[i].min.x, Lanebounds[i].max.x),
                0.25f,
                Random.Range(Lanebounds[i].min.z, Lanebounds[i].max.z));

            PooledAI.transform.rotation = Quaternion.Euler(0, 180, 0);
            PooledAI.SetActive(true);
            PooledAI.GetComponent<AIHandler>().m_AIVehicleType = AIHandler.e_AIVehicleType.Opposite_dir;
            PooledAI.transform.GetComponent<AIHandler>().m_IndicatorState = AIHandler.e_IndicatorState.None;
        }

        // The next pair comes after the speed-scaled delay, as the other spawners wait.
        SpawnDelay = ReScaleSpawnDelay(BikeManager.myScript.BikeCurrentSpeed);
        Invoke("GenerateAI", SpawnDelay);
    }

    public void AI_4_Lane_DelayUp()
    {
        StartCoroutine("Wait_for_Spawn", 1);
    }

    IEnumerator Wait_for_Spawn()
    {
        // Lanes are filled in order with the speed-scaled wait before each, using the bounds
        // cached in Start.
        for (int i = 0; i < Lane_SpawnArea.Length; i++)
        {
            SpawnDelay = ReScaleSpawnDelay(BikeManager.myScript.BikeCurrentSpeed);
            yield return new WaitForSeconds(SpawnDelay);
            PooledAI = AIPooling.myScript.GetPooled_AIVehicle();
            PooledAI.transform.position = new Vector3(Random.Range(Lanebounds[i].min.x, Lanebounds[i].max.x),
                0.25f,
                Random.Range(Lanebounds[i].min.z, Lanebounds[i].max.z));

            PooledAI.transform.rotation = Quaternion.Euler(0, 0, 0);
            PooledAI.SetActive(true);
            // Only the lane index is set, so vehicle type and indicator state keep the pooled
            // object's earlier values.
            PooledAI.transform.GetComponent<AIHandler>().mi_CurrentLaneIndex = i;
        }

        Invoke("GenerateAI", 0.01f);
    }
}
