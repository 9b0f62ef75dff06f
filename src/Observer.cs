using UnityEngine;

/// <summary>
/// Base of everything that follows the game's language. While enabled it is registered with
/// LanguageHandler, which hands it its string for the current language on enabling and on every
/// change.
/// </summary>
public abstract class Observer : MonoBehaviour
{
	/// <summary>
	/// One string per language, in LanguageHandler.currentLanguageIndex order. An observer that
	/// shows no text (SpriteeObserver) leaves it empty and is handed null.
	/// </summary>
	public string[] languageStrings = new string[0];

	public abstract void OnLanguageChanged (string value);

	void OnEnable ()
	{
		LanguageHandler.AddObserver (this);
	}

	void OnDisable ()
	{
		LanguageHandler.RemoveObserver (this);
	}
}
