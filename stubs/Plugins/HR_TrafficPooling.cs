// Stand-in for the highway-traffic asset's traffic pool: ReAlignTraffic puts every traffic car in
// play back on the road ahead of the player, each keeping its lane (its x), one after another
// from distanceAhead at spacing apart, unturned; in two way, cars left of the centre line (x < 0)
// come toward the player, the others drive away from it (HR_TrafficCar). The player is the player
// field, or else the object tagged "Player".
using UnityEngine;

public class HR_TrafficPooling : MonoBehaviour
{
	public static HR_TrafficPooling instance;

	public Transform player;
	public float distanceAhead = 40f;
	public float spacing = 15f;

	void Awake()
	{
		instance = this;
	}

	public void ReAlignTraffic()
	{
		Transform target = player;
		if (target == null)
		{
			GameObject tagged = GameObject.FindGameObjectWithTag("Player");
			if (tagged == null)
				return;
			target = tagged.transform;
		}
		HR_TrafficCar[] cars = FindObjectsOfType<HR_TrafficCar>();
		for (int i = 0; i < cars.Length; i++)
		{
			Transform car = cars[i].transform;
			car.position = new Vector3(car.position.x, car.position.y, target.position.z + distanceAhead + i * spacing);
			car.rotation = Quaternion.identity;
			cars[i].ResetForLane();
		}
	}
}
