// Stand-in for the highway-traffic asset's game-play handler: the one scene instance (reached as
// both _instance and Instance) holds whether play runs, which lets the traffic cars drive, and the
// way mode, 0 one way and 1 two way.
using UnityEngine;

public class HR_GamePlayHandler : MonoBehaviour
{
	static HR_GamePlayHandler current;
	public static HR_GamePlayHandler _instance { get { return current; } }
	public static HR_GamePlayHandler Instance { get { return current; } }

	// Off until the race countdown ends; the traffic cars drive only while it is on.
	public bool gameStarted;
	public int wayMode;

	void Awake()
	{
		current = this;
	}

	public void Check_WayMode(int mode)
	{
		wayMode = mode;
	}
}
