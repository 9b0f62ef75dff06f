/*
 * Runs one gameplay scene of a bike game: at startup it reads the chosen bike and mode from
 * PlayerPrefs, spawns the player bike and points the camera at it, then sets up mode-specific
 * panels, mission objects and the timer. Each frame, Update awards speed-based score, refreshes
 * the speed and distance HUD, and in career, daily-mission and time-trail modes counts the timer
 * down until it ends the level as complete or failed. Other scripts reach it through the static
 * myScript and call AlignTile to recycle road tiles, Add_NearMiss to feed the combo system, and
 * the pause and navigation handlers. Scoring is throttled by Is_ScoreCanAdd: each award clears it,
 * and a delayed Invoke of CanAddScoreTrue sets it again.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

	/// <summary>
	/// Assigned in Awake, so other scripts can use it from their own Start; if two instances exist,
	/// the last one to wake wins.
	/// </summary>
	public static GameManager myScript;

	/// <summary>
	/// Check_GameMode sets these from the stored codes 1 to 5 in declaration order; it never sets
	/// None.
	/// </summary>
	public enum GameModes
	{
		None,
		CareerMode,
		EndLessMode,
		TimeTrail,
		FreeRide,
		DailyMissions
	}
	public enum GameState
	{
		None,
		GamePlay,
		Pause,
		PauseCtrls,
		LevelFail,
		LevelComplete
	}

	/// <summary>
	/// Timer stops counting once this is LevelComplete or LevelFail.
	/// </summary>
	public GameState CurrentGameState;

	/// <summary>
	/// Newest placed road tile. AlignTile places the next tile PositionDiff further along local z
	/// from it, so it must be assigned before the first AlignTile call.
	/// </summary>
	public GameObject CurrenTile;
	public GameObject[] DesignTiles;
	public GameObject[] SpecialDesignTiles;
	public GameObject[] SpecificDesignSetTiles;
	public PhysicMaterial PhysicsMat;

	/// <summary>
	/// AlignTile places normal tiles while TempCountForInit is below SpecialTileInterval and set
	/// tiles once it reaches SpecialSetTileInterval. Special tiles appear only for counts between
	/// the two, so SpecialSetTileInterval must exceed SpecialTileInterval for any to show.
	/// </summary>
	public int SpecialTileInterval;
	public int SpecialSetTileInterval;


	/// <summary>
	/// Tile that was current before the latest AlignTile call; the next call hides it.
	/// </summary>
	public GameObject OldTile;
	public float PositionDiff;

	[HideInInspector]
	public bool NeedResetBike=true;

	[HideInInspector]
	public int GameScore;
	[HideInInspector]
	public float TempScoreMulValue;

	[HideInInspector]
	public bool Is_GameStarted;
	[HideInInspector]
	public bool Is_Align;


	public GameObject Panel_Pause;
	public GameObject Panel_LF;
	public GameObject Canvas_LC;
	public GameObject BtnPanel_LC;
	public GameObject Btn_Panel_LF;
	public UnityEngine.UI.Text Text_MissionState;
	public WatchVideoToResumePanal WatchVideoToResumePanal;

	public GameObject _BikeControlsUI;


	[HideInInspector]

	public bool IsPauseActive;
	[HideInInspector]

	public int GameTime;
	public int Selected_GameMode;
	public BikeCamera _BikeCamera;
	public GameModes GameMode;
	public GameObject LevelObj_Missions;
	public GameObject LevelObj_DailyMissions;
	[HideInInspector]

	public int Count_NearMiss;
	[HideInInspector]

	public int Count_Combo;
	public GameObject PlayerRefObj;
	public GameObject[] NewPlayerBikes;
	public int Selected_Bike;
	[HideInInspector]

	public GameObject PlayerBike_Clone;
	public GameObject[] AI_Objects;

	[Header("Bike HUD Properties")]

	public UnityEngine.UI.Text SpeedText;
	public UnityEngine.UI.Text DistanceTraveledText;
	public UnityEngine.UI.Text ScoreText;
	public UnityEngine.UI.Text HighSpeedText;
	public UnityEngine.UI.Text Text_Timer;
	[HideInInspector]
	public float TravelledDistance;
	[HideInInspector]
	public int TimerNo;
	/// <summary>
	/// Seconds left on the countdown, filled by LoadTimer and AddTimeToTimer and drained in Timer.
	/// </summary>
	float TimerTimeInSec;
	/// <summary>
	/// Set only on the fail path of Timer, so the fail is raised once.
	/// </summary>
	bool Is_OnlyOnce;
	[HideInInspector]
	public bool Is_TimerNeed,Is_ScoreCanAdd,Is_AtHighSpeed,Is_AtOppDirection;
	[HideInInspector]
	public float HighSpeedTimeInSec;
	/// <summary>
	/// Shared scratch values; Timer and Calculate_HighSpeedTime each overwrite them before
	/// formatting.
	/// </summary>
	int min;
	int sec;
	int MilliSec;

	/// <summary>
	/// Round-robin indices into DesignTiles and SpecialDesignTiles; each wraps to 0 after its last
	/// element.
	/// </summary>
	public int TempTileCount, TempSpTileCount;
	[HideInInspector]
	public int TempCountForInit;
	[HideInInspector]
	public int TempCountForSetLoop;
	[HideInInspector]
	public int TempCount_LoopTimes;
	[HideInInspector]
	public GameObject AtPresentTile;
	[HideInInspector]
	bool Is_Set1st;
	[HideInInspector]
	bool Is_SetLast;

	[HideInInspector]
	public int Temp_NearMiss;
	public GameObject Combo_Panel;
	public GameObject Combo_Bar;
	public UnityEngine.UI.Text Text_Combo;
	[HideInInspector]
	public int Count_UnpaidNearMiss;
	[HideInInspector]
	public bool HoldTimer=true;
	/// <summary>
	/// Combo bar fill, from 1 down to 0 in DecreaseBar.
	/// </summary>
	float TempBarValue;
	/// <summary>
	/// Play count read in LevelComplete_In and passed to the ad, share and rate calls.
	/// </summary>
	int Levelnumber;

	// Awake is called when the script instance is being loaded
	void Awake()
	{
		
		myScript = this;

		GameTime = 1;
		_BikeControlsUI.SetActive(false);


		// CreatePlayer indexes NewPlayerBikes with Selected_Bike - 1. Defaulting to 1 keeps a
		// fresh install from reading 0 and indexing -1.
		if (!PlayerPrefs.HasKey(MyGamePrefs.Selected_Bike))
			PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, 1);
		
		// Default code 1 makes Check_GameMode pick career mode on first run.
		if (!PlayerPrefs.HasKey(MyGamePrefs.Selected_GameMode))
			PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, 1);
		
	}

	// Use this for initialization
	void Start()
	{
		


		Selected_Bike = PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike);
		// Must run before Update. CreatePlayer sets _BikeCamera.bikeScript, which Update and
		// CheckBikeScore read every frame.
		CreatePlayer();
		Assign_Player();

		Check_GameMode();
		
		if (SoundBtn.myScript)
			SoundBtn.myScript.CheckSound();

		// Scoring starts open, with a multiplier of 1.
		TempScoreMulValue = 1;
		Is_ScoreCanAdd = true;
		CurrentGameState = GameState.GamePlay;
		if (SoundsManager.myScript != null)
		{
			// Fades the menu music to silence over 2 seconds, then starts the play music and fades
			// it to full volume over the same time.
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_Menu, 0f, 2f, 0f, iTween.EaseType.linear);
			SoundsManager.myScript.Sound_PlayBg.GetComponent<AudioSource>().Play();
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg, 1f, 2f, 0f, iTween.EaseType.linear);
		}
		if (AdsManager.Instance != null)
		{
			AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
		}
		// Runs after SoundBtn.CheckSound, so the stored GameSounds setting has the final say on
		// the listener.
		CheckSOunds();

	} // Start()



	void CheckSOunds()
	{
		// Only the exact value "Off" mutes. Any other stored value, or none, leaves audio on.
		if (PlayerPrefs.GetString("GameSounds") == "Off")
		{
			AudioListener.pause = true;
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.pause = false;
			AudioListener.volume = 1f;

		}
	}
	// Update is called once per frame
	void Update()
	{

		CheckBikeScore();
		if (SpeedText)
			SpeedText.text = Mathf.Ceil(_BikeCamera.bikeScript.speed).ToString();

		
		if (PlayerBike_Clone)
		{
			// Straight-line distance from the origin to the bike's local position, divided by 200
			// and shown to two decimals; a bike at local (0, 0, 500) shows "2.5 km".
			TravelledDistance = Vector3.Distance(Vector3.zero, PlayerBike_Clone.transform.localPosition) / 200f;
			DistanceTraveledText.text = string.Empty + System.Math.Round(TravelledDistance, 2) + " km";

		}
		// Career and daily modes need a Level_Info before the timer ticks, time trail always
		// ticks, and the other modes have no timer.
		if (GameMode == GameModes.CareerMode || GameMode == GameModes.DailyMissions)
		{
			if (Level_Info.myScript != null)
			{
				Timer();
			}
		}
		else if (GameMode == GameModes.TimeTrail)
		{
			Timer();
		}

	} // Update()

	// for AI bikes
	public void Assign_Player()
	{
		// Starts the countdown tween and enables every AI object, with no per-mode choice.
		Tween_Counting.myScript.Tween_CountingIn();
		for (int i = 0; i < AI_Objects.Length; i++)
			AI_Objects[i].gameObject.SetActive(true);




	}

	public void CreatePlayer()
	{
		// Selected_Bike is 1-based. The clone is placed at PlayerRefObj's local position and
		// rotation and scaled to 0.65.
		PlayerBike_Clone = Instantiate(NewPlayerBikes[Selected_Bike - 1], PlayerRefObj.transform.localPosition, PlayerRefObj.transform.localRotation);
		PlayerBike_Clone.transform.localScale = Vector3.one * 0.65f;
		_BikeCamera.target = PlayerBike_Clone.transform;
		_BikeCamera.bikeScript = PlayerBike_Clone.GetComponent<BikeControl>();
		_BikeCamera.SetBikeDetails();
	}
	public void Start_Game()
	{
		// Calls BikeManager's StartBike by name with no delay.
		BikeManager.myScript.Invoke("StartBike", 0f);
		
	}


	#region GameMode Specific Functions
	// All Mission Modes
	public void Check_GameMode()
	{

		Selected_GameMode = PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode);
		Debug.LogError("Check Game Mode " + Selected_GameMode);
		if (SoundBtn.myScript)
			SoundBtn.myScript.CheckSound();
		// An unknown code leaves GameMode unchanged and runs no mode setup. Free ride (4) runs no
		// setup, so it gets no timer and no way-mode choice.
		switch (Selected_GameMode)
		{
			case 1:	//Career Mode
				GameMode = GameModes.CareerMode;
				Assign_MissionMode();
				break;
			case 2: 	//Endless Mode
				GameMode = GameModes.EndLessMode;
				Assign_EndlessMode();
				break;
			case 3:	//Time Trail
				GameMode = GameModes.TimeTrail;
				Assign_TimeTrail();
				break;
			case 4: 	//Free Ride
				GameMode = GameModes.FreeRide;
				break;
			case 5:	//DailyMissions
				GameMode = GameModes.DailyMissions;
				Assign_DailyMissions();
				break;
		}

	} // Check_GameMode()

	//CareerMode
	public void Assign_MissionMode()
	{
		PlayAreaManager.myScript.Panel_Task.gameObject.SetActive(true); 
		PlayAreaManager.myScript.Task_In();
		// Turns on the career mission object and off the daily one before asking its LevelManager
		// to check the mission, so the active object does the check.
		LevelObj_Missions.gameObject.SetActive(true);
		LevelObj_DailyMissions.gameObject.SetActive(false);
		LevelObj_Missions.GetComponent<LevelManager>().Check_Mission();
		Check_WayMode();
	}

	//EndLessMode
	public void Assign_EndlessMode()
	{
		Check_WayMode();
	}

	void Check_WayMode()
	{
		// Way type 1 selects handler mode 0. Way type 2 selects mode 1 and shows the opposite-side
		// panel. Any other value changes nothing.
		if (MyGamePrefs.Sel_WayType == 1)
		{
			HR_GamePlayHandler._instance.Check_WayMode(0);
		}
		else if (MyGamePrefs.Sel_WayType == 2)
		{
			HR_GamePlayHandler._instance.Check_WayMode(1);
			PlayAreaManager.myScript.Panel_OppSide.gameObject.SetActive(true);
		}
	}
	//TimeTrail
	public void Assign_TimeTrail()
	{
		// GameMode is already TimeTrail here, so LoadTimer adds the flat 100 seconds.
		LoadTimer();
		Check_WayMode();
	}

	//DailyMissions
	public void Assign_DailyMissions()
	{

		PlayAreaManager.myScript.Panel_Task.gameObject.SetActive(true); 
		PlayAreaManager.myScript.Task_In();
		LevelObj_DailyMissions.gameObject.SetActive(true);
		LevelObj_Missions.gameObject.SetActive(false);
		LevelObj_DailyMissions.GetComponent<LevelManager>().Check_Mission();
		Check_WayMode();
	}
	#endregion


	#region TimerResponsibility

	public void AddTimeToTimer(float TimetoAdd)
	{
		// Adds to the time left with no upper limit. A negative value shortens the countdown.
		TimerTimeInSec += TimetoAdd;
	}

	public void LoadTimer()
	{
		// Enables counting, though Timer still waits until HoldTimer is false.
		Is_TimerNeed = true;
		PlayAreaManager.myScript.Panel_Time.SetActive(true);

		if (GameMode == GameModes.TimeTrail)
		{
			// Added to any time left, so two calls in time trail give 200 seconds.
			TimerTimeInSec += 100;
		}
		else if (GameMode == GameModes.CareerMode || GameMode == GameModes.DailyMissions)
		{

			// TimerNo is raised before the lookup. The first call reads mi_Timeintervels[0], and
			// each later call adds the next interval on top of the time remaining.
			TimerNo++;
			TimerTimeInSec += Level_Info.myScript.m_TimeBasedInfo.mi_Timeintervels[TimerNo - 1];
		}

		Debug.LogError("Time Taken " + TimerTimeInSec + " Ass hole " + GameMode);

	}

	public void Timer()
	{


		// Counts only when not held, after a timer has been loaded, and before the level has
		// ended.
		if (!HoldTimer && Is_TimerNeed && CurrentGameState != GameState.LevelComplete && CurrentGameState != GameState.LevelFail)
		{
			if (TimerTimeInSec > 0)
			{
				TimerTimeInSec -= Time.deltaTime;
				// Rounding up makes 61.2 s show as 01:02, and any fraction above zero shows at
				// least 00:01.
				min = Mathf.CeilToInt(TimerTimeInSec) / 60;
				sec = Mathf.CeilToInt(TimerTimeInSec) % 60;

				Text_Timer.text = string.Empty + min.ToString("00") + ":" + sec.ToString("00");

			}
			else
			{
				// The complete branches need no flag: they set LevelComplete, which blocks the
				// outer check from the next frame on.
				if (!Is_OnlyOnce)
				{
					if (GameMode == GameModes.CareerMode || myScript.GameMode == GameModes.DailyMissions)
					{
						if (PoliceChaseHandler.myScript != null)
						{
							// With a chase handler present, running out of time is a win only for
							// the EscapeWithInTime chase type; other types do nothing here.
							// Without a handler, it is a fail.
							if (PoliceChaseHandler.myScript.m_chaseType == PoliceChaseHandler.e_ChaseType.EscapeWithInTime)
							{
								CurrentGameState = GameState.LevelComplete;
								LevelComplete_In();
							}
						}
						else
						{
							Is_OnlyOnce = true;
							LevelFail_In();
						}
					}
					else if (GameMode == GameModes.TimeTrail)
					{
						// In time trail, time running out is how the level ends, so it counts as
						// complete.
						Text_MissionState.text = "Time Up!!";
						CurrentGameState = GameState.LevelComplete;
						LevelComplete_In();
					}

				}
			} // else

		} // if

	} // Timer()
	#endregion

	#region ScoreBased
	public void Call_Score()
	{
		// Same speed bands as CheckBikeScore, but it reads BikeManager's speed and the wheelie
		// flag and writes to BikeControls' score text. Below 50 it awards 1 point (2 with a
		// wheelie), at 50 to under 100 it awards 2 (3), and at 100 or more it awards 3 (4).
		if (BikeManager.myScript != null && Is_ScoreCanAdd)
		{

			//SpeedLimit1-2km
			if (BikeManager.myScript.BikeCurrentSpeed < 50)
			{

				if (BikeControls.myScript.Is_WheelieUsing)
				{
					GameScore += 2;
				}
				else
				{
					GameScore += 1;
				}
				// Slow riding re-enables scoring after 0.25 s, faster bands almost at once, so
				// points pile up faster at speed.
				Invoke("CanAddScoreTrue", 0.25f);
			} //SpeedLimit2-3km
			else if (BikeManager.myScript.BikeCurrentSpeed >= 50 && BikeManager.myScript.BikeCurrentSpeed < 100)
			{

				if (BikeControls.myScript.Is_WheelieUsing)
				{
					GameScore += 3;
				}
				else
				{
					GameScore += 2;
				}
				Invoke("CanAddScoreTrue", 0.01f);
			} //SpeedLimit3km
			else if (BikeManager.myScript.BikeCurrentSpeed >= 100)
			{

				if (BikeControls.myScript.Is_WheelieUsing)
				{
					GameScore += 4;
				}
				else
				{
					GameScore += 3;
				}
				Invoke("CanAddScoreTrue", 0.001f);
			}
			Is_ScoreCanAdd = false;
			BikeControls.myScript.Text_Score.text = string.Empty + GameScore;
			// Modes 1 and 5 (career and daily) report the score to the selected mission's
			// Level_Info; Selected_Mission is 1-based.
			if (Selected_GameMode == 1 || Selected_GameMode == 5)
			{
				if (LevelManager.myScript != null)
				{
					LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Check_MissionStatus_Score(GameScore);
				}
			}
		}


	}

	public void CheckBikeScore()
	{
		// Nothing is awarded at speed 10 or below. Shift replaces the wheelie bonus: at speed 60
		// with shift, the bike gets 3 points, and scoring reopens 0.01 s later.
		if (_BikeCamera.bikeScript && Is_ScoreCanAdd && _BikeCamera.bikeScript.speed > 10)
		{

			//SpeedLimit1-2km
			if (_BikeCamera.bikeScript.speed < 50)
			{

				if (_BikeCamera.bikeScript.shift)
				{
					GameScore += 2;
				}
				else
				{
					GameScore += 1;
				}
				Invoke("CanAddScoreTrue", 0.25f);
			} //SpeedLimit2-3km
			else if (_BikeCamera.bikeScript.speed >= 50 && _BikeCamera.bikeScript.speed < 100)
			{

				if (_BikeCamera.bikeScript.shift)
				{
					GameScore += 3;
				}
				else
				{
					GameScore += 2;
				}
				Invoke("CanAddScoreTrue", 0.01f);
			} //SpeedLimit3km
			else if (_BikeCamera.bikeScript.speed >= 100)
			{

				if (_BikeCamera.bikeScript.shift)
				{
					GameScore += 4;
				}
				else
				{
					GameScore += 3;
				}
				Invoke("CanAddScoreTrue", 0.001f);
			}
			Is_ScoreCanAdd = false;
			ScoreText.text = string.Empty + GameScore;
			if (Selected_GameMode == 1 || Selected_GameMode == 5)
			{
				if (LevelManager.myScript != null)
				{
					LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Check_MissionStatus_Score(GameScore);
				}
			}
		}
		// The 100 threshold matches the top score band. HighSpeed_In and HighSpeed_Out fire only
		// on a change, while time keeps adding up every frame the bike stays at high speed.
		if (_BikeCamera.bikeScript.speed >= 100)
		{
			if (!Is_AtHighSpeed)
			{

				PlayAreaManager.myScript.HighSpeed_In();
			}
			Is_AtHighSpeed = true;
			Calculate_HighSpeedTime();
		}
		else
		{
			if (Is_AtHighSpeed)
			{
				PlayAreaManager.myScript.HighSpeed_Out();
			}
			Is_AtHighSpeed = false;
		}



	}

	public void Calculate_HighSpeedTime()
	{
		if (Is_AtHighSpeed)
		{
			// Nothing here resets this total, so it adds up over every high-speed spell: 75.5 s
			// shows as 01:15:50s.
			HighSpeedTimeInSec += Time.deltaTime;

			min = Mathf.FloorToInt(HighSpeedTimeInSec) / 60;
			sec = Mathf.FloorToInt(HighSpeedTimeInSec) % 60;
			// Hundredths of a second, two digits: 2.345 s shows as 02:34s.
			MilliSec = Mathf.FloorToInt(HighSpeedTimeInSec * 100) % 100;
			// Minutes are left out until a full minute has passed.
			if (min <= 0)
			{
				HighSpeedText.text = string.Empty + sec.ToString("00") + ":" + MilliSec.ToString("00") + "s";
			}
			else
			{
				HighSpeedText.text = string.Empty + min.ToString("00") + ":" + sec.ToString("00") + ":" + MilliSec.ToString("00") + "s";
			}
		}
	}

	void CanAddScoreTrue()
	{
		// Target of the delayed Invoke calls in the scoring methods.
		Is_ScoreCanAdd = true;
	}
	#endregion


	#region AlignmentForTileRoad
	public void AlignTile()
	{

		// Cycles normal tiles, then special tiles, then a special set. With SpecialTileInterval 3
		// and SpecialSetTileInterval 5, calls 1 to 3 place normal tiles, calls 4 and 5 place
		// special tiles, and set tiles follow until the closing one resets the count to 0.
		if (TempCountForInit < SpecialTileInterval)
		{
			AtPresentTile = DesignTiles[TempTileCount].gameObject;
			AtPresentTile.gameObject.SetActive(true);
			// x and y are copied from the current tile, so the road extends only along z.
			AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
			if (OldTile != null)
				Tile_MovingOutOfScreen(OldTile);
			OldTile = CurrenTile;
			CurrenTile = AtPresentTile;
			if (TempTileCount < DesignTiles.Length - 1)
				TempTileCount++;
			else
				TempTileCount = 0;
			TempCountForInit++;
			// Clearing the set index during the normal run lets the next set start from the
			// beginning.
			TempCountForSetLoop = 0;
			print("Am Here Normal Loop");
		}
		else if (TempCountForInit >= SpecialSetTileInterval)
		{
			// Every set opens with element 0, and the index then moves to 1.
			if (!Is_Set1st)
			{
				AtPresentTile = SpecificDesignSetTiles[0].gameObject;
				AtPresentTile.gameObject.SetActive(true);
				AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
				if (OldTile != null)
					Tile_MovingOutOfScreen(OldTile);
				OldTile = CurrenTile;
				CurrenTile = AtPresentTile;
				Is_Set1st = true;
				TempCountForSetLoop++;

			}
			else
			{
				if (Is_SetLast)
				{
					// The closing tile is always the last element. Placing it ends the set and
					// sends AlignTile back to normal tiles.
					AtPresentTile = SpecificDesignSetTiles[SpecificDesignSetTiles.Length - 1].gameObject;
					AtPresentTile.gameObject.SetActive(true);
					AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
					if (OldTile != null)
						Tile_MovingOutOfScreen(OldTile);
					OldTile = CurrenTile;
					CurrenTile = AtPresentTile;
					Is_SetLast = false;
					Is_Set1st = false;
					TempCountForInit = 0;
				}
				else
				{
					// Middle tiles walk from index 1 up to Length - 2, then wrap to 1. With 5 set
					// tiles and TempCount_LoopTimes 3, the order is 0, 1, 2, then closing tile 4.
					AtPresentTile = SpecificDesignSetTiles[TempCountForSetLoop].gameObject;
					AtPresentTile.gameObject.SetActive(true);
					AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
					if (OldTile != null)
						Tile_MovingOutOfScreen(OldTile);
					OldTile = CurrenTile;
					CurrenTile = AtPresentTile;
					Is_Set1st = true;
					if (TempCountForSetLoop < SpecificDesignSetTiles.Length - 2)
					{
						TempCountForSetLoop++;
						if (TempCountForSetLoop >= TempCount_LoopTimes)
							Is_SetLast = true;
					}
					else
					{
						if (TempCountForSetLoop >= TempCount_LoopTimes)
							Is_SetLast = true;
						TempCountForSetLoop = 1;
					}
				}
				print("Am in Specail Set");

			}
		}
		else if (SpecialDesignTiles.Length >= 1)
		{
			AtPresentTile = SpecialDesignTiles[TempSpTileCount].gameObject;
			AtPresentTile.gameObject.SetActive(true);
			AtPresentTile.transform.localPosition = new Vector3(CurrenTile.transform.localPosition.x, CurrenTile.transform.localPosition.y, CurrenTile.transform.localPosition.z + PositionDiff);
			if (OldTile != null)
				Tile_MovingOutOfScreen(OldTile);
			OldTile = CurrenTile;
			CurrenTile = AtPresentTile;

			if (TempSpTileCount < SpecialDesignTiles.Length - 1)
				TempSpTileCount++;
			else
				TempSpTileCount = 0;
			TempCountForInit++;
			print("Am Here Only Special Loop");
		}
		else
		{
			// Restarts the cycle within the same call. When SpecialTileInterval is above zero, the
			// recursive call places a normal tile.
			TempCountForInit = 0;
			AlignTile();
		}

	} // AlignTile()

	void Tile_MovingOutOfScreen(GameObject TileObj)
	{
		// Tiles are parked far off to the side and deactivated, not destroyed, so AlignTile can
		// reuse them from the arrays.
		TileObj.gameObject.transform.localPosition = new Vector3(1000, 0, 0);
		TileObj.gameObject.SetActive(false);
	} // Tile_MovingOutOfScreen()
	#endregion

	#region NearMissCounter
	// In case of Near Miss Mission
	public void Add_NearMiss()
	{

		// Count_NearMiss is the level total reported to missions. Temp_NearMiss counts the current
		// chain, which DecreaseBar clears.
		Count_NearMiss++;
		Temp_NearMiss++;
		if (Selected_GameMode == 1 || Selected_GameMode == 5)
		{
			LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Check_MissionStatus_OverTake(Count_NearMiss);
		}
		Check_Combo();
	}

	public void Check_Combo()
	{
		Count_UnpaidNearMiss++;

		// A first near miss pays 100. Each further one while the bar runs pays 100 times the chain
		// length: the second pays 200 and counts a combo, the third pays 300.
		if (Temp_NearMiss >= 2)
		{
			Activate_Combo();
			Count_Combo++;
			if (Selected_GameMode == 1 || Selected_GameMode == 5)
				LevelManager.myScript.LevelObjs[LevelManager.myScript.Selected_Mission - 1].GetComponent<Level_Info>().Check_MissionStatus_Combo(Count_Combo);
			GameScore = GameScore + (Temp_NearMiss * 100);
			Count_UnpaidNearMiss = 0;
		}
		else
		{
			// Otherwise the unpaid near misses are paid at 100 each and the count resets, as after a combo.
			GameScore = GameScore + (Count_UnpaidNearMiss * 100);
			Count_UnpaidNearMiss = 0;
		}
	}

	public void Activate_Combo()
	{
		Combo_Panel.gameObject.SetActive(true);
		Text_Combo.text = "COMBO X" + Temp_NearMiss;
		// Refills the bar. Cancelling the pending DecreaseBar keeps only one countdown running.
		TempBarValue = 1;
		CancelInvoke("DecreaseBar");
		DecreaseBar();

	}

	public void DecreaseBar()
	{
		Combo_Bar.GetComponent<UnityEngine.UI.Image>().fillAmount = TempBarValue;
		// Drops 0.001 per step, with steps 0.01 s apart, so a full bar lasts at least about 10
		// seconds. It empties at once, ending the chain, when the bike is not moving.
		if (TempBarValue > 0 && BikeManager.myScript.CurrentBikeState == BikeManager.Bikestate.BikeMoving)
		{
			TempBarValue -= 0.001f;
			Invoke("DecreaseBar", 0.01f);
		}
		else
		{
			TempBarValue = 0;
			Temp_NearMiss = 0;
			Combo_Panel.gameObject.SetActive(false);
		}

	}
	#endregion

	#region PauseRegion
	public void Call_PauseIn()
	{
		Debug.Log("Pause   ");
		// Mutes the listener and freezes scaled time. Pause_Out restores time and lets SoundBtn
		// reapply the sound setting.
		AudioListener.pause = true;
		AudioListener.volume = 0f;

		IsPauseActive = true;
		Panel_Pause.gameObject.SetActive(true);
		Time.timeScale = 0;
		
	}

	public void Pause_Out()
	{
		Time.timeScale = 1;
		IsPauseActive = false;
		if (SoundBtn.myScript)
			SoundBtn.myScript.CheckSound();


		
		Panel_Pause.gameObject.SetActive(false);
		
		
	}
	public void Call_PauseCtrlsIn()
	{
		// Changes only the state, with no panels or time scale.
		CurrentGameState = GameState.PauseCtrls;
	
	}

	public void Call_PauseCtrlsOut()
	{
		CurrentGameState = GameState.Pause;
		
	}

	public void Call_Retry()
	{
		// Time scale is restored first, so a retry from the pause menu does not start the reloaded
		// scene frozen.
		Time.timeScale = 1;

		// The loading scene is given the current scene's name, so the same level loads again.
		LoadingManager.SceneName = Application.loadedLevelName;
		Application.LoadLevel("Loading");
	}
	public void Call_Home()
	{
		Time.timeScale = 1;
		if (SoundBtn.myScript)
			SoundBtn.myScript.CheckSound();
		
		LoadingManager.SceneName = "Menu_MR";
		Application.LoadLevel("Loading");
	}

	public void DummyHome()
	{
		Time.timeScale = 1;

		LoadingManager.SceneName = "MissionSelect";
		Application.LoadLevel("Loading");
	}

	public void Call_Next()
	{
		// Sets the upgrade flag before going to the menu scene through the loading scene.
		MyGamePrefs.OpenUpgradeFromLevelComplete = true;
		LoadingManager.SceneName = "Menu_MR";
		UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
	}
	#endregion

	#region OnLevelComplete
	public void LevelComplete_In()
	{
		// Does nothing while the watch-video-to-resume panel is open.
		if (WatchVideoToResumePanal.Opened)
		{
			return;
		}
		if (_BikeCamera.target)
		{
			_BikeCamera.target.gameObject.SetActive(false);
		}
		// PlayedCount goes up on each level complete. The first completion stores 1 and unlocks
		// achievement 0.
		if (!PlayerPrefs.HasKey(MyGamePrefs.PlayedCount))
		{
			PlayerPrefs.SetInt(MyGamePrefs.PlayedCount, 1);
			
			if (PlayGameServicesHandler.Instance)
			{
				PlayGameServicesHandler.Instance.UnlockAchievement(0);
			}
		}
		else
		{
			PlayerPrefs.SetInt(MyGamePrefs.PlayedCount, PlayerPrefs.GetInt(MyGamePrefs.PlayedCount)+1);
		}

		Levelnumber = PlayerPrefs.GetInt(MyGamePrefs.PlayedCount);
		PlayAreaManager.myScript.PlayArea_Out();
		CurrentGameState = GameState.LevelComplete;
		Tween_LC.myScript.LC_In();
		Tween_LC.myScript.LCBtn_In();
		ScoreManager.myScript.Load_Values();
		BtnPanel_LC.gameObject.SetActive(true);

		if (SoundsManager.myScript != null)
		{
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg, 0f, 1f, 0f, iTween.EaseType.linear);
			SoundsManager.myScript.Sound_LC.GetComponent<AudioSource>().Play();
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_LC, 1f, 1f, 0f, iTween.EaseType.linear);
		}
		if (AdsManager.Instance != null)
		{
			// The ad waits 2.5 s longer than the configured level-complete delay. RateShare is
			// scheduled only when AdsManager exists, because it calls it directly.
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay + 2.5f, Levelnumber);
			Invoke("RateShare", 1f);
		}
	}

	public void RateShare()
	{
		AdsManager.Instance.ShowShareDialog(Levelnumber);
		AdsManager.Instance.ShowRateDialog(Levelnumber);
	}
	#endregion


	#region OnLF_EventsCheck
	public void LevelFail_In()
	{
		// Uses the same end-screen tween as completion but with the fail buttons, and does not
		// change PlayedCount.
		if (_BikeCamera.target)
		{
			_BikeCamera.target.gameObject.SetActive(false);
		}
		CurrentGameState = GameState.LevelFail;
		Tween_LC.myScript.LC_In();
		Tween_LC.myScript.LFBtn_In();
		ScoreManager.myScript.Load_Values();
		Btn_Panel_LF.gameObject.SetActive(true);
		if (SoundsManager.myScript != null)
		{
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_PlayBg, 0f, 1f, 0f, iTween.EaseType.linear);
			SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().Play();
			ValueTo.VolumeTo(SoundsManager.myScript.Sound_LF, 1f, 1f, 0f, iTween.EaseType.linear);
		}
		
		if (AdsManager.Instance != null)
		{
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);
		}
	}
	#endregion

} // GameManager
