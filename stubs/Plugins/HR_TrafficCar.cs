// Stand-in for the highway-traffic asset's traffic car: while the game has started it drives at
// maximumSpeed (km/h, 1 unit = 1 m; 0 stops it) along its own forward or, in two way (the handler's
// way mode 1), toward the player (along -z) when it came into play left of the centre line (x 0).
// It keeps its rotation either way, so AIHandler's lane changes, made in the car's own frame and
// ended by world x, end one lane over for cars of both directions. ChangeLines moves it one lane
// aside, staying on its side of the road: an inner lane moves out, an outer lane moves in.
using UnityEngine;

public class HR_TrafficCar : MonoBehaviour
{
	public float maximumSpeed = 40f;
	public float laneWidth = 2.5f;
	public bool mb_overtakeDone;

	internal float startSpeed;
	float targetX;
	bool changingLane, oncoming;

	void Start()
	{
		startSpeed = maximumSpeed;
	}

	void OnEnable()
	{
		HR_GamePlayHandler handler = HR_GamePlayHandler.Instance;
		oncoming = handler != null && handler.wayMode == 1 && transform.position.x < 0f;
	}

	void Update()
	{
		HR_GamePlayHandler handler = HR_GamePlayHandler.Instance;
		if (handler != null && !handler.gameStarted)
			return;
		transform.Translate((oncoming ? Vector3.back : transform.forward) * maximumSpeed / 3.6f * Time.deltaTime, Space.World);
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

	// Back into play after the pool realigns it: moving again, its direction by its lane, and not yet
	// overtaken.
	internal void ResetForLane()
	{
		OnEnable();
		maximumSpeed = startSpeed;
		mb_overtakeDone = false;
		changingLane = false;
	}
}
