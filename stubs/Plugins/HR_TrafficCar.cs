// Stand-in for the highway-traffic asset's traffic car: while the game has started it drives along
// its own forward at maximumSpeed (km/h, 1 unit = 1 m; 0 stops it), and ChangeLines moves it one
// lane aside, staying on its side of the road (x 0 is the centre line): an inner lane moves out,
// an outer lane moves in.
using UnityEngine;

public class HR_TrafficCar : MonoBehaviour
{
	public float maximumSpeed = 40f;
	public float laneWidth = 2.5f;
	public bool mb_overtakeDone;

	internal float startSpeed;
	float targetX;
	bool changingLane;

	void Start()
	{
		startSpeed = maximumSpeed;
	}

	void Update()
	{
		HR_GamePlayHandler handler = HR_GamePlayHandler.Instance;
		if (handler != null && !handler.gameStarted)
			return;
		transform.Translate(Vector3.forward * maximumSpeed / 3.6f * Time.deltaTime);
		if (changingLane)
		{
			// A lane change takes one second.
			Vector3 p = transform.position;
			p.x = Mathf.MoveTowards(p.x, targetX, laneWidth * Time.deltaTime);
			transform.position = p;
			changingLane = p.x != targetX;
		}
	}

	public void ChangeLines()
	{
		if (changingLane)
			return;
		float x = transform.position.x;
		float side = x < 0f ? -1f : 1f;
		targetX = x + (Mathf.Abs(x) < laneWidth ? side : -side) * laneWidth;
		changingLane = true;
	}

	// Back into play after the pool realigns it: moving again and not yet overtaken.
	internal void ResetForLane()
	{
		maximumSpeed = startSpeed;
		mb_overtakeDone = false;
		changingLane = false;
	}
}
