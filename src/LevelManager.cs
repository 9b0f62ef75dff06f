/*
 * Shows only the level object that matches the selected mission number and asks Level_Info to set
 * up that level's rules. The number comes from PlayerPrefs unless Is_Test keeps the inspector
 * value.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager myScript;
    public bool Is_Test;
    public int Selected_Mission;
    public GameObject[] LevelObjs;

	void Awake ()
    {
        myScript = this;
	}
	void Start ()
    {
        // Seeds the selection with mission 1 on first run, so later reads get a real mission.
        if(!PlayerPrefs.HasKey(MyGamePrefs.Selected_MissionNo))
        {
            PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, 1);
        }
    }
	public void Check_Mission()
    {   
        if(!Is_Test)
        {
            Selected_Mission= PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo);
        }
        for (int i = 0; i < LevelObjs.Length; i++)
        {
            // Mission 3 maps to LevelObjs[2]; a number outside the array deactivates every level
            // and skips Check_LevelType.
            if(i==Selected_Mission-1)
            {
                LevelObjs[i].gameObject.SetActive(true);
                Level_Info.myScript.Check_LevelType();
            }
            else
            {
                LevelObjs[i].gameObject.SetActive(false);
            }
        }
    }
}
