using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the chosen language and tells every enabled Observer when it changes. A language button
/// calls ChangeLanguage with its index.
/// </summary>
public class LanguageHandler : MonoBehaviour
{
	/// <summary>
	/// Static, so the language stays chosen across scene loads until the app restarts.
	/// </summary>
	public static int currentLanguageIndex;

	static List<Observer> observers = new List<Observer> ();

	public void ChangeLanguage (int index)
	{
		currentLanguageIndex = index;
		for (int i = 0; i < observers.Count; i++)
		{
			Notify (observers[i]);
		}
	}

	/// <summary>
	/// An observer enabled after a change (a new scene, a panel shown) catches up at once.
	/// </summary>
	public static void AddObserver (Observer observer)
	{
		observers.Add (observer);
		Notify (observer);
	}

	public static void RemoveObserver (Observer observer)
	{
		observers.Remove (observer);
	}

	static void Notify (Observer observer)
	{
		string[] strings = observer.languageStrings;
		observer.OnLanguageChanged (currentLanguageIndex < strings.Length ? strings[currentLanguageIndex] : null);
	}
}
