// Stand-in for the motorbike asset's bike controller as the game uses it: it does not drive the
// bike (the game's own scripts move its transform); it measures speed in km/h from how far its
// transform moved in the last frame (1 unit = 1 m), and shift is true while left shift is held.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public float speed;
	public bool shift;

	Vector3 lastPosition;

	void Start()
	{
		lastPosition = transform.position;
	}

	void Update()
	{
		shift = Input.GetKey(KeyCode.LeftShift);
	}

	// After every Update has moved the bike; a paused frame keeps the last reading.
	void LateUpdate()
	{
		if (Time.deltaTime <= 0f)
			return;
		speed = Vector3.Distance(transform.position, lastPosition) / Time.deltaTime * 3.6f;
		lastPosition = transform.position;
	}
}
