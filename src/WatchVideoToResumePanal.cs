/*
 * Shows a rewarded-video offer on a canvas that starts hidden, so the player can resume. Open
 * pauses the timer, hides the bike controls and stops gameplay. WatchSuccess restores these and
 * closes the canvas.
 */
using UnityEngine;

public class WatchVideoToResumePanal : MonoBehaviour 
{

	private Canvas _canvas;
	bool OpenOneTime;
	[HideInInspector]
	public bool Opened;
	
	
	
	
	void Start()
	{
	
		_canvas = GetComponent<Canvas>();
		
		_canvas.enabled = false;
		
	}
	
	public void Open()
	{
		
		// OpenOneTime makes repeat calls do nothing until Close clears it.
		if(!OpenOneTime)
		{
		
		_canvas.enabled = true;
		
		OpenOneTime = true;
		
		Opened = true;
		
		GameManager.myScript._BikeControlsUI.SetActive(false);
		
		GameManager.myScript.HoldTimer = true;
		
		HR_GamePlayHandler.Instance.gameStarted = false; 
		
		if(HR_TrafficPooling.instance) HR_TrafficPooling.instance.ReAlignTraffic();
		}
		
		
	}
	
	public void Close()
	{
	
		OpenOneTime = false;
		
		Opened = false;
		
		_canvas.enabled = false;
		
	}

	public void Watch()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);
	}
	
	public void WatchSuccess()
	{
		GameManager.myScript.NeedResetBike = true;
		
		GameManager.myScript.HoldTimer = false;
		
		GameManager.myScript._BikeControlsUI.SetActive(true);
		
		// Integer Random.Range excludes its maximum, so gameStarted returns after 7, 8 or 9
		// seconds.
		Invoke("ActivateTraffic",Random.Range(7,10));
		
		Close();
		
	}
	
	void ActivateTraffic()
	{
		HR_GamePlayHandler.Instance.gameStarted = true; 
	}
	
}
