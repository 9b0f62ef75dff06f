/*
 * Drives one mission button on the selection menu. At Start it compares the button's MissionNo
 * with the unlocked count saved in PlayerPrefs, then locks or unlocks the button and shows its
 * high score. After that, once a second, it re-reads the selected mission number so it can
 * highlight this button's title and stretch its score text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetails : MonoBehaviour
{
    public static LevelDetails myScript;
    public int MissionNo;
    public GameObject Lock;
    public GameObject Alpha;
    public Text Text_MissionTtl;
    public Text Text_HighScore;

    private void Awake()
    {
        myScript = this;
        // The children are found by position (0 overlay, 2 title, 3 high score, 4 lock), so
        // reordering the prefab's children breaks these lookups.
        Alpha = gameObject.transform.GetChild(0).gameObject;
        Text_MissionTtl = gameObject.transform.GetChild(2).GetComponent<Text>();
        Text_HighScore = gameObject.transform.GetChild(3).GetComponent<Text>();
        Lock = gameObject.transform.GetChild(4).gameObject;

    }
    void Start()
    {
        Check_LevelDetails();
        InvokeRepeating("Check_SelMission", 1, 1);
    }
    public void Check_LevelDetails()
    {
        int Unlkd_Missions = PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions);
        if (MissionNo <= Unlkd_Missions)
        {
            Lock.gameObject.SetActive(false);
            Alpha.gameObject.SetActive(false);
            gameObject.GetComponent<Button>().enabled = true;
            // High score keys are zero-based while mission numbers start at 1, so mission 3 reads
            // MissionHS[2].
            Text_HighScore.text ="High Score\n"+ PlayerPrefs.GetInt(MyGamePrefs.MissionHS[MissionNo - 1]);
        }
        else
        {
            Lock.gameObject.SetActive(true);
            Alpha.gameObject.SetActive(true);
            gameObject.GetComponent<Button>().enabled = false;
        }
    }
    public void Check_SelMission()
    {
        int Selected_MissionNo = PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo);
        if(Selected_MissionNo == MissionNo)
        {
            Text_MissionTtl.color = MenuManager.myScript.Color_Yellow;
            iTween.ScaleTo(Text_HighScore.gameObject, iTween.Hash("x", 1, "y", 1.1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        }
        else
        {
            Text_MissionTtl.color = Color.white;
            iTween.ScaleTo(Text_HighScore.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        }
    }
}
