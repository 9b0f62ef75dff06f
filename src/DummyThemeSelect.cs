/*
 * Forwards a theme-load request to the menu manager's shared instance.
 */
using UnityEngine;

public class DummyThemeSelect : MonoBehaviour {
	public DummyThemeSelect myscript;
	
	void Awake()
	{
		myscript = this;
	}

	public void LoadTheme()
	{
		MenuManager.myScript.Load_Theme();
	}
}
