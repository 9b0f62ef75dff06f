/*
 * Holds the game's sound objects as a single instance that survives scene loads, and stops groups
 * of them on request.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public static SoundsManager myScript;
    public GameObject Sound_Menu, Sound_PlayBg, Sound_LC,Sound_LF, Sound_Button, Sound_Coin,Sound_Horn;
    public GameObject[] Sounds_Hurt;
    public AudioSource CountSource;
    public AudioClip[] CountSounds;
    private void Awake()
    {
        // Kept across scene loads; the copy in a scene visited again goes, so one set of sounds plays.
        if (myScript != null)
        {
            Destroy(gameObject);
            return;
        }
        myScript = this;
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// Stops the menu, level-complete, level-fail, background and every hurt source; the button,
    /// coin and horn sounds and CountSource keep playing.
    /// </summary>
    public void StopAllSounds()
    {
        Sound_Menu.GetComponent<AudioSource>().Stop();
        Sound_LC.GetComponent<AudioSource>().Stop();
        Sound_LF.GetComponent<AudioSource>().Stop();
        Sound_PlayBg.GetComponent<AudioSource>().Stop();
        for(int i=0;i<Sounds_Hurt.Length;i++)
        {
            Sounds_Hurt[i].GetComponent<AudioSource>().Stop();
        }
    }
    public void StopMenuBG()
    {
        Sound_Menu.GetComponent<AudioSource>().Stop();
    }
}
