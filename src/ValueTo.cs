/*
 * Drives an Image fill amount or an AudioSource volume through iTween.ValueTo. It adds a ValueTo
 * component to the target, which receives iTween's update and completion messages and removes
 * itself when the tween ends.
 */
using UnityEngine;
using UnityEngine.UI;
public class ValueTo : MonoBehaviour {

	public static ValueTo myScript;

	// Use this for initialization
	void Awake () {

		myScript = this;
	}


	//---Slider,_image------------------
	public static void FillAmountTo (GameObject TargetObj,float Value,float FillTime,float DelayTime,iTween.EaseType EaseType)
	{
		// The added component gives the target receivers for the named onupdate and oncomplete
		// methods. The fill always starts at 0, not at the current fillAmount.
		TargetObj.AddComponent<ValueTo> ();
		iTween.ValueTo (TargetObj, iTween.Hash ("from", 0, "to", Value, "time", FillTime, "delay", DelayTime, "easetype", EaseType, "onupdate", "ImageFillAmount", "oncomplete", "TargetReached", "oncompletetarget", TargetObj));
	}

	public void ImageFillAmount (float Value)
	{
		gameObject.GetComponent<Image> ().fillAmount = Value;
	}

	public void TargetReached()
	{
		// GetComponent returns a single ValueTo, so one component is removed per completion.
		if (gameObject.GetComponent <ValueTo>()!=null)
			Destroy (gameObject.GetComponent<ValueTo> ());
	}


	public static void VolumeTo (GameObject TargetObj,float Value,float FillTime,float DelayTime,iTween.EaseType EaseType)
	{
		TargetObj.AddComponent<ValueTo> ();
		// The tween starts from the AudioSource's current volume, so the target must already have
		// an AudioSource.
		iTween.ValueTo (TargetObj, iTween.Hash ("from", TargetObj.gameObject.GetComponent<AudioSource> ().volume, "to", Value, "time", FillTime, "delay", DelayTime, "easetype", EaseType, "onupdate", "VolumeIsTo", "oncomplete", "VolumeReached", "oncompletetarget", TargetObj));
	}

	public void VolumeIsTo (float Value)
	{
		gameObject.GetComponent<AudioSource> ().volume = Value;
	}

	/// <summary>
	/// Stops playback only when the fade ended at zero volume or below, and removes the added
	/// component as TargetReached does.
	/// </summary>
	public void VolumeReached()
	{
		if (gameObject.GetComponent<AudioSource> () != null && gameObject.GetComponent <AudioSource>().volume <= 0){
			gameObject.GetComponent<AudioSource> ().Stop ();
		}
		TargetReached ();

	}

	/// <summary>
	/// Sets the volume at once with no tween, the same effect as a single VolumeIsTo update.
	/// </summary>
	public void ApplyTargetVolume(float Value)
	{
		gameObject.GetComponent<AudioSource> ().volume = Value;
	}

}
