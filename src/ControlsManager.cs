using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the control scheme BikeControls reads (acceleration, steering and brake types) and the
/// tilt sensitivity in PlayerPrefs, and shows the saved choices on the options' Controls panel.
/// </summary>
public class ControlsManager : MonoBehaviour
{
	public static ControlsManager myScript;

	/// <summary>
	/// Added to the 2.25 base factor of tilt steering in BikeControls.Call_Turn; 0 when never set.
	/// </summary>
	[HideInInspector] public float SensivityValue;

	/// <summary>
	/// One marker per choice, indexed by the saved type (0, 1, ...); only the saved one is shown.
	/// </summary>
	public GameObject[] AccelMarks, SteerMarks, BrakeMarks;
	public Slider SensivitySlider;

	void Awake ()
	{
		myScript = this;
		SensivityValue = PlayerPrefs.GetFloat (MyGamePrefs.TiltSensivity);
	}

	/// <summary>
	/// A missing key reads as 0, the type BikeControls seeds.
	/// </summary>
	public void Check_Controls ()
	{
		Show_Mark (AccelMarks, PlayerPrefs.GetInt (MyGamePrefs.AccelarationType));
		Show_Mark (SteerMarks, PlayerPrefs.GetInt (MyGamePrefs.SteeringType));
		Show_Mark (BrakeMarks, PlayerPrefs.GetInt (MyGamePrefs.BrakesType));
		SensivitySlider.value = SensivityValue;
	}

	// Called by the Controls panel's buttons and slider.
	public void Set_AccelarationType (int Type)
	{
		PlayerPrefs.SetInt (MyGamePrefs.AccelarationType, Type);
		Check_Controls ();
	}

	public void Set_SteeringType (int Type)
	{
		PlayerPrefs.SetInt (MyGamePrefs.SteeringType, Type);
		Check_Controls ();
	}

	public void Set_BrakesType (int Type)
	{
		PlayerPrefs.SetInt (MyGamePrefs.BrakesType, Type);
		Check_Controls ();
	}

	public void Set_Sensivity (float Value)
	{
		SensivityValue = Value;
		PlayerPrefs.SetFloat (MyGamePrefs.TiltSensivity, SensivityValue);
	}

	void Show_Mark (GameObject[] Marks, int Type)
	{
		for (int i = 0; i < Marks.Length; i++)
		{
			Marks[i].SetActive (i == Type);
		}
	}
}
