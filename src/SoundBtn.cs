/*
 * Keeps a sound on/off setting under the PlayerPrefs key named in SoundString, stored as the text
 * On or Off. Awake reads it, applies it to the global AudioListener and sets the button sprite and
 * label. SoundBtnAct flips the setting and saves it. Any value other than Off counts as on.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundBtn : MonoBehaviour
{
    public static SoundBtn myScript;
    public GameObject Btn_Sound;
    [HideInInspector]
    public GameObject Btn_Switch;
    public UnityEngine.UI.Text Text_BtnString;
    public Sprite BtnTex_On, BtnTex_Off;
    [HideInInspector]
    public string Is_Sound;
    public string SoundString;

    private void Awake()
    {
        myScript = this;
        // The first run defaults to On, so a fresh install starts with sound.
        if (!PlayerPrefs.HasKey(SoundString))
        {
            PlayerPrefs.SetString(SoundString, "On");
        }
        Is_Sound = PlayerPrefs.GetString(SoundString);
        CheckSound();
        CheckSoundImage();
    }

    /// <summary>
    /// Saves the new value at once, so the choice persists across restarts.
    /// </summary>
    public void SoundBtnAct()
    {
        if (Is_Sound == "On")
        {
            Is_Sound = "Off";
            PlayerPrefs.SetString(SoundString, Is_Sound);
            CheckSound();
            Text_BtnString.text = "Sound Off";
        }
        else
        {
            Is_Sound = "On";
            PlayerPrefs.SetString(SoundString, Is_Sound);
            CheckSound();
            Text_BtnString.text = "Sound ON";
        }
    }

     public void CheckSound()
    {
        if (Is_Sound=="Off")
        {
            Btn_Sound.GetComponent<Image>().sprite = BtnTex_Off;
            // Mutes all audio through the global listener by pausing it and setting volume to
            // zero; the else branch restores full volume.
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }
        else
        {
            Btn_Sound.GetComponent<Image>().sprite = BtnTex_On;
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }
    }
    /// <summary>
    /// Sets only the sprite and label and is used at Awake; CheckSound is what applies the audio
    /// state.
    /// </summary>
    void CheckSoundImage()
    {
        if (Is_Sound == "Off")
        {
            Btn_Sound.GetComponent<Image>().sprite = BtnTex_Off;
            Text_BtnString.text = "Sound Off";
        }
        else
        {
            Btn_Sound.GetComponent<Image>().sprite = BtnTex_On;
            Text_BtnString.text = "Sound ON";
        }
    }
}
