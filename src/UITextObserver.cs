/*
 * On a language change, writes the new text into a UI Text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextObserver : Observer 
{

	public Text textHolder;

	public override void OnLanguageChanged(string value)
	{
		
		textHolder.text=value;
		
	
	}
	
	
}
