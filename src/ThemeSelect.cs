/*
 * Passes a LoadTheme call on to MenuManager's Load_Theme through its static instance.
 */
using UnityEngine;

public class ThemeSelect : MonoBehaviour {

    public ThemeSelect myscript;
    private void Awake()
    {
        myscript = this;
    }
   public void LoadTheme()
    {
        MenuManager.myScript.Load_Theme();
    }
}
