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
        myScript = this;
        // Kept across scene loads; a copy in each loaded scene also survives and takes over
        // myScript.
        DontDestroyOnLoad(gameObject);
    }
    public void StopAllSounds()
    {
        // Each object named here and in Sounds_Hurt needs an AudioSource or this throws.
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
