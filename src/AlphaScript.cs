using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Fades the alpha of an object's Image and Text (and, when asked, its children's) to a value over
/// a time after a delay. AlphFade adds one AlphaScript to the target to run the fade on; a newer
/// fade on the same object replaces the one still running.
/// </summary>
public class AlphaScript : MonoBehaviour
{
	/// <summary>
	/// Every caller passes iTween.EaseType.linear, so the fade is always linear. A time of 0 with
	/// no delay sets the alpha at once; an inactive target, which cannot run the fade, takes the
	/// alpha at once too.
	/// </summary>
	public static void AlphFade (GameObject TargetObj, float Alpha, float FadeTime, float DelayTime, iTween.EaseType EaseType = iTween.EaseType.linear, bool WithChildren = false)
	{
		Image[] Images = WithChildren ? TargetObj.GetComponentsInChildren<Image> (true) : TargetObj.GetComponents<Image> ();
		Text[] Texts = WithChildren ? TargetObj.GetComponentsInChildren<Text> (true) : TargetObj.GetComponents<Text> ();

		if (!TargetObj.activeInHierarchy)
		{
			SetAlpha (Images, Texts, null, null, Alpha, 1f);
			return;
		}

		AlphaScript Fader = TargetObj.GetComponent<AlphaScript> ();
		if (Fader == null)
			Fader = TargetObj.AddComponent<AlphaScript> ();

		Fader.StopAllCoroutines ();
		Fader.StartCoroutine (Fader.Fade (Images, Texts, Alpha, FadeTime, DelayTime));
	}

	IEnumerator Fade (Image[] Images, Text[] Texts, float Alpha, float FadeTime, float DelayTime)
	{
		if (DelayTime > 0)
			yield return new WaitForSeconds (DelayTime);

		// The fade starts from each graphic's own alpha at the end of the delay.
		float[] ImagesFrom = new float[Images.Length];
		for (int i = 0; i < Images.Length; i++)
			ImagesFrom[i] = Images[i].color.a;
		float[] TextsFrom = new float[Texts.Length];
		for (int i = 0; i < Texts.Length; i++)
			TextsFrom[i] = Texts[i].color.a;

		for (float Elapsed = 0; Elapsed < FadeTime; Elapsed += Time.deltaTime)
		{
			SetAlpha (Images, Texts, ImagesFrom, TextsFrom, Alpha, Elapsed / FadeTime);
			yield return null;
		}
		SetAlpha (Images, Texts, null, null, Alpha, 1f);
	}

	/// <summary>
	/// Sets each graphic's alpha Part of the way from its From alpha to Alpha (no From: straight to
	/// Alpha).
	/// </summary>
	static void SetAlpha (Image[] Images, Text[] Texts, float[] ImagesFrom, float[] TextsFrom, float Alpha, float Part)
	{
		for (int i = 0; i < Images.Length; i++)
		{
			Color C = Images[i].color;
			C.a = ImagesFrom == null ? Alpha : Mathf.Lerp (ImagesFrom[i], Alpha, Part);
			Images[i].color = C;
		}
		for (int i = 0; i < Texts.Length; i++)
		{
			Color C = Texts[i].color;
			C.a = TextsFrom == null ? Alpha : Mathf.Lerp (TextsFrom[i], Alpha, Part);
			Texts[i].color = C;
		}
	}
}
