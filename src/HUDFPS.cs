using UnityEngine;

// Attach this to a GUIText to make a frames/second indicator.
//
// It calculates frames/second over each updateInterval,
// so the display does not keep changing wildly.
//
// It is also fairly accurate at very low FPS counts (<10).
// We do this not by simply counting frames per interval, but
// by accumulating FPS for each frame. This way we end up with
// correct overall FPS even if the interval renders something like
// 5.5 frames.

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5F;

	private float accum   = 0; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

	void Start()
	{
		if( !GetComponent<GUIText>() )
		{
			enabled = false;
			return;
		}
		
		timeleft = updateInterval;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Scaled by timeScale, so while paused (scale 0) each frame adds 0 and the shown FPS drops
		// to 0.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float   fps  = accum/frames;
			string str   = System.String.Format("{0:F2} FPS",fps);
			GetComponent<GUIText>().text = str;
			
			// Colour bands: at least 30 green, 10 to under 30 yellow, under 10 red.
			if (fps < 30 && fps >= 10) 
			{
				GetComponent<GUIText>().material.color = Color.yellow;
			}
			else 
			{
				if (fps < 10) 
				{
					GetComponent<GUIText>().material.color = Color.red;
				}
				else 
				{
					GetComponent<GUIText>().material.color = Color.green;
				}
			}
			timeleft = updateInterval;
			accum    = 0.0F;
			frames   = 0;
		}
	}
}
