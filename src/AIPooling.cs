using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pool of traffic vehicles for AIGenerationHandler: hands back an inactive vehicle again, or
/// makes a new one from a random prefab.
/// </summary>
public class AIPooling : MonoBehaviour
{
    public static AIPooling myScript;

    public GameObject[] AI_Vehicles;
    private List<GameObject> PooledAI_Vehicles = new List<GameObject>();

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// The vehicle comes back inactive; the caller places it and shows it.
    /// </summary>
    public GameObject GetPooled_AIVehicle()
    {
        for (int i = 0; i < PooledAI_Vehicles.Count; i++)
        {
            if (!PooledAI_Vehicles[i].activeSelf)
            {
                return PooledAI_Vehicles[i];
            }
        }

        GameObject AI_Vehicle = Instantiate(AI_Vehicles[Random.Range(0, AI_Vehicles.Length)], transform.position, Quaternion.identity);
        AI_Vehicle.SetActive(false);
        PooledAI_Vehicles.Add(AI_Vehicle);
        return AI_Vehicle;
    }
}
