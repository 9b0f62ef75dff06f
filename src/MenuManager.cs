/*
 * Runs the main menu and starts a game from it. On the first launch Awake writes default
 * PlayerPrefs, and Start resets the mode, theme and time selections to 1 and shows the stored coin
 * total. Button handlers swap panels through the Tween_* singletons, and the Check_Mode,
 * Check_Theme and Check_ThemeTime methods keep the one-based Count_* fields and their highlighted
 * icons in step. A game is launched either by Check_LevelDetails, which reads the three-character
 * Level_Details pref, or by Load_Theme, which reads the Count_* fields. Both store a scene name in
 * LoadingManager.SceneName and then load the "Loading" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake so other scripts can reach the live menu; it refers to whichever
    /// MenuManager woke last.
    /// </summary>
    public static MenuManager myScript;

    public GameObject[] Bikes;

    public Pages previousPage;

    public bool Is_LookAtBike;

    /// <summary>
    /// One-based selections, so 1 means index 0 of the matching icon arrays; Load_Theme combines
    /// Count_Theme and Count_ThemeTime to choose a scene.
    /// </summary>
    public int Count_GameMode = 1, Count_Theme, Count_ThemeTime;

    /// <summary>
    /// The tint given to the selected icon by the Check_Mode, Check_Theme and Check_ThemeTime
    /// methods; the icons that are not selected are set to white.
    /// </summary>
    [HideInInspector]
    public Color Color_Sel;

    public GameObject[] Icons_GameMode, Icons_GModeShow;

    public int TotalCoins;

    public Text[] Text_TotalCoins;

    public GameObject Btn_1WayMode, Btn_2WayMode;

    public Sprite[] WayModeSpties;

    public GameObject[] Icons_WayModeShow;

    public Image[] Icon_Themes;
    public GameObject[] Icon_ThemesShow;

    public Image[] Icon_ThemeTime;
    public GameObject[] Icon_ThemeTimeShow;

    public GameObject BikeIcon_Show;
    public Sprite[] BikeIcons;

    public Text Text_MissionNo, Text_Task1, Text_Task2;
    /// <summary>
    /// Indexed by mission number minus one in Assign_Level, so it needs an entry for every mission
    /// that can be selected.
    /// </summary>
    public string[] Task1Strings;

    /// <summary>
    /// Check_OptBtns reads BtnImages_Grey, BtnImages_Yellow, Btn_OptTtls and Btn_OptIcons with
    /// BtnImage's index, so each of them must be at least as long as BtnImage.
    /// </summary>
    public GameObject[] BtnImage;
    public Sprite[] BtnImages_Grey, BtnImages_Yellow;
    public Text[] Btn_OptTtls;
    public Image[] Btn_OptIcons;

    public Text txt_SignIn, txt_TotalCoins_menu;

    [HideInInspector]
    public Color Color_Yellow;

    public GameMenuState GameStateAt;

    /// <summary>
    /// Per-mission coin rewards indexed by mission number minus one; Assign_Level shows x for the
    /// mission equal to Unlkd_Missions and y for any other mission.
    /// </summary>
    public Vector2[] MissionRewards;

    /// <summary>
    /// Writes each pref only when its key is missing, so values saved in earlier runs are kept;
    /// Start then reads Total_Coins expecting this default to exist.
    /// </summary>
    private void Awake()
    {
        myScript = this;

        if (!PlayerPrefs.HasKey(MyGamePrefs.Total_Coins))
        {
            PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, 100);
        }
        if (!PlayerPrefs.HasKey(MyGamePrefs.Unlkd_Missions))
        {
            PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 1);
        }
        if (!PlayerPrefs.HasKey(MyGamePrefs.Level_Details))
        {
            // Check_LevelDetails reads these three digits as environment, time of day and way
            // type, in that order.
            PlayerPrefs.SetString(MyGamePrefs.Level_Details, "111");
        }

        #region Mission Highscores

        for (int i = 0; i < MyGamePrefs.MissionHS.Length; i++)
        {
            if (!PlayerPrefs.HasKey(MyGamePrefs.MissionHS[i]))
            {
                PlayerPrefs.SetInt(MyGamePrefs.MissionHS[i], 0);
            }
        }

        #endregion

        if (AdsManager.Instance != null)
            UpdatePlayGamesText(PlayGameServicesHandler.Instance.IsSignedIn());
    }

    private void OnEnable()
    {
        // Adding the handler on enable and removing it on disable stops the static event from
        // keeping and calling this instance after it is disabled or destroyed.
        PlayGameServicesHandler.PlayGamesSignInEvent += UpdatePlayGamesText;
    }

    private void OnDisable()
    {
        PlayGameServicesHandler.PlayGamesSignInEvent -= UpdatePlayGamesText;
    }

    // Use this for initialization
    void Start()
    {
        // The selections are reset on every menu load rather than restored from prefs; each
        // Check_* call redraws its icons to match.
        Count_GameMode = 1;

        Check_Mode(Count_GameMode);

        Count_Theme = 1;
        Check_Theme(Count_Theme);

        Count_ThemeTime = 1;
        Check_ThemeTime(Count_ThemeTime);

        PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, Count_GameMode);

        PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, 1);

        // Check_Coins reads the same pref again, so at startup its tween runs from this value to
        // itself and the labels just show the stored total.
        TotalCoins = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);

        Check_Coins();

        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
        }
    }

    /// <summary>
    /// When AdsManager.Instance is missing the label is left as it was.
    /// </summary>
    void UpdatePlayGamesText(bool isSignedIn)
    {
        if (AdsManager.Instance != null)
        {
            if (isSignedIn)
            {
                txt_SignIn.text = "Sign Out";
            }
            else
            {
                txt_SignIn.text = "Sign In";
            }
        }
    }

    /// <summary>
    /// Every label is first set to the final total, then iTween calls Load_Coins with the
    /// in-between values for 2 seconds, starting from the old TotalCoins; going from 100 to 250
    /// coins, the labels count up from 100 to 250.
    /// </summary>
    public void Check_Coins()
    {
        int BeforeCoins = TotalCoins;

        TotalCoins = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins);

        for (int i = 0; i < Text_TotalCoins.Length; i++)
        {
            Text_TotalCoins[i].text = string.Empty + TotalCoins;
        }

        iTween.ValueTo(gameObject, iTween.Hash("from", BeforeCoins, "to", TotalCoins, "time", 2, "delay", 0, "easetype", iTween.EaseType.linear, "onupdate", "Load_Coins", "oncomplete", "ImageFillAmountN", "oncompletetarget", gameObject));
    }

    public void Load_Coins(int TempCoins)
    {
        for (int i = 0; i < Text_TotalCoins.Length; i++)
        {
            Text_TotalCoins[i].text = string.Empty + TempCoins;
        }
    }

    public void BtnAct_Play()
    {
        Tween_Menu.myScript.Menu_Out();

        Tween_Upgrade.myScript.Upgrade_In();
        Is_LookAtBike = true;
    }

    /// <summary>
    /// Hides the upgrade panel, brings in the mode panel and then has UpgradeManager apply the bike
    /// details.
    /// </summary>
    public void BtnAct_NextUpgrade()
    {
        Tween_Upgrade.myScript.Upgrade_Out();
        Tween_Mode.myScript.GameMode_In();

        UpgradeManager.myScript.Set_BikeDetails();
    }

    /// <summary>
    /// TempCount is one-based: with 2, BtnImage[1] gets its yellow sprite and black title and icon,
    /// and every other button gets its grey sprite with white title and icon. A value outside 1 to
    /// BtnImage.Length leaves every button grey.
    /// </summary>
    public void Check_OptBtns(int TempCount)
    {
        for (int i = 0; i < BtnImage.Length; i++)
        {
            if (i == TempCount - 1)
            {
                BtnImage[TempCount - 1].GetComponent<Image>().sprite = BtnImages_Yellow[TempCount - 1];

                Btn_OptTtls[TempCount - 1].color = Color.black;
                Btn_OptIcons[TempCount - 1].color = Color.black;
            }
            else
            {
                BtnImage[i].GetComponent<Image>().sprite = BtnImages_Grey[i];

                Btn_OptTtls[i].color = Color.white;
                Btn_OptIcons[i].color = Color.white;
            }
        }
    }

    public void BtnAct_Opt()
    {
        Tween_Menu.myScript.Menu_Out();

        Tween_Opt.myScript.Options_In();
    }

    /// <summary>
    /// Mode 3 tints Icons_GameMode[2] with Color_Sel and shows its marker; every other icon turns
    /// white and its marker is hidden.
    /// </summary>
    public void Check_Mode(int Count)
    {
        Count_GameMode = Count;

        for (int i = 0; i < Icons_GameMode.Length; i++)
        {
            if (i == Count_GameMode - 1)
            {
                Icons_GameMode[i].GetComponent<Image>().color = Color_Sel;
                Icons_GModeShow[i].gameObject.SetActive(true);
            }
            else
            {
                Icons_GameMode[i].GetComponent<Image>().color = Color.white;
                Icons_GModeShow[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The loop runs to Icons_GameMode.Length, so Icon_Themes and Icon_ThemesShow need at least
    /// that many entries.
    /// </summary>
    public void Check_Theme(int Count)
    {
        Count_Theme = Count;

        for (int i = 0; i < Icons_GameMode.Length; i++)
        {
            if (i == Count_Theme - 1)
            {
                Icon_Themes[i].color = Color_Sel;
                Icon_ThemesShow[i].gameObject.SetActive(true);
            }
            else
            {
                Icon_Themes[i].color = Color.white;
                Icon_ThemesShow[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Mode 1 opens mission selection on the mission stored in Unlkd_Missions, and modes 2 to 4
    /// open the theme panel; any other value does nothing and leaves the mode panels on screen.
    /// </summary>
    public void Check_ModeNext()
    {
        switch (Count_GameMode)
        {
            case 1:
                Tween_Mode.myScript.ModePanles_Out();

                Tween_Mode.myScript.MissionSel_In();

                Assign_Level(PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
                break;

            case 2:
                Tween_Mode.myScript.ModePanles_Out();

                Tween_Themes.myScript.Themes_In();
                break;

            case 3:
                Tween_Mode.myScript.ModePanles_Out();

                Tween_Themes.myScript.Themes_In();
                break;

            case 4:
                Tween_Mode.myScript.ModePanles_Out();
                Tween_Themes.myScript.Themes_In();
                break;
        }
    }

    /// <summary>
    /// The string must hold at least three characters, because Check_LevelDetails indexes positions
    /// 0 to 2.
    /// </summary>
    public void Load_Mission(string _leveldetails)
    {
        PlayerPrefs.SetString(MyGamePrefs.Level_Details, _leveldetails);
    }

    /// <summary>
    /// With Unlkd_Missions at 4, mission 4 shows MissionRewards[3].x and any lower mission shows
    /// its own y value; the number is also saved as Selected_MissionNo.
    /// </summary>
    public void Assign_Level(int _levelnum)
    {
        PlayerPrefs.SetInt(MyGamePrefs.Selected_MissionNo, _levelnum);
        Text_MissionNo.text = "Mission " + _levelnum;
        Text_Task1.text = string.Empty + Task1Strings[_levelnum - 1];

        if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) == _levelnum)
        {
            Text_Task2.text = "Complete the Mission To Get " + MissionRewards[_levelnum - 1].x + " Coins";
        }
        else if (PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions) - 1 == _levelnum)
        {
            Text_Task2.text = "Complete the Mission To Get " + MissionRewards[_levelnum - 1].y + " Coins";
        }
        else
        {
            Text_Task2.text = "Complete the Mission To Get " + MissionRewards[_levelnum - 1].y + " Coins";
        }

        iTween.ShakePosition(Text_MissionNo.gameObject, iTween.Hash("x", 20, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.linear));

        // The bounce-in starts only when Panel_Task1 has no iTween component, so a quick
        // reselection does not stack a second scale animation.
        if (Tween_Mode.myScript.Panel_Task1.gameObject.GetComponent<iTween>() == null)
        {
            iTween.ScaleFrom(Tween_Mode.myScript.Panel_Task1.gameObject, iTween.Hash("x", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));

            iTween.ScaleFrom(Tween_Mode.myScript.Panel_Task2.gameObject, iTween.Hash("x", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
        }

        LevelDetails.myScript.Check_SelMission();
    }

    public void Load_GameForMissions()
    {
        Check_LevelDetails();
    }

    /// <summary>
    /// Position 2 sets the way type to '1' or '2' (any other digit keeps the current Sel_WayType),
    /// position 0 picks the environment (City, HighWay, SnowLand, Desert) and position 1 the time
    /// (Day, Evng, Night); "231" loads HighWay_Night with way type 1.
    /// </summary>
    void Check_LevelDetails()
    {
        char[] _leveldtils = PlayerPrefs.GetString(MyGamePrefs.Level_Details).ToCharArray();

        for (int i = 0; i < _leveldtils.Length; i++)
        {
           
            Debug.Log(_leveldtils[i]);
        }

        if (_leveldtils[2] == '1')
        {
            MyGamePrefs.Sel_WayType = 1;
        }
        else if (_leveldtils[2] == '2')
        {
            MyGamePrefs.Sel_WayType = 2;
        }

        // A digit outside 1 to 4 here, or outside 1 to 3 for the time, matches no branch and loads
        // no scene.
        if (_leveldtils[0] == '1')
        {
            if (_leveldtils[1] == '1')
            {
                LoadingManager.SceneName = "City_Day";
                SceneManager.LoadScene("Loading");
            }
            else if (_leveldtils[1] == '2')
            {
                LoadingManager.SceneName = "City_Evng";
                SceneManager.LoadScene("Loading");
            }
            else if (_leveldtils[1] == '3')
            {
                LoadingManager.SceneName = "City_Night";
                SceneManager.LoadScene("Loading");
            }
        }
        else if (_leveldtils[0] == '2')
        {
            if (_leveldtils[1] == '1')
            {
                LoadingManager.SceneName = "HighWay_Day";
                SceneManager.LoadScene("Loading");
            }
            else if (_leveldtils[1] == '2')
            {
                LoadingManager.SceneName = "HighWay_Evng";
                SceneManager.LoadScene("Loading");
            }
            else if (_leveldtils[1] == '3')
            {
                LoadingManager.SceneName = "HighWay_Night";
                SceneManager.LoadScene("Loading");
            }
        }
        else if (_leveldtils[0] == '3')
        {
            if (_leveldtils[1] == '1')
            {
                LoadingManager.SceneName = "SnowLand_Day";
                SceneManager.LoadScene("Loading");
            }
            else if (_leveldtils[1] == '2')
            {
                LoadingManager.SceneName = "SnowLand_Evng";
                SceneManager.LoadScene("Loading");
            }
            else if (_leveldtils[1] == '3')
            {
                LoadingManager.SceneName = "SnowLand_Night";
                SceneManager.LoadScene("Loading");
            }
        }
        else if (_leveldtils[0] == '4')
        {
            if (_leveldtils[1] == '1')
            {
                LoadingManager.SceneName = "Desert_Day";
                SceneManager.LoadScene("Loading");
            }
            else if (_leveldtils[1] == '2')
            {
                LoadingManager.SceneName = "Desert_Evng";
                SceneManager.LoadScene("Loading");
            }
            else if (_leveldtils[1] == '3')
            {
                LoadingManager.SceneName = "Desert_Night";
                SceneManager.LoadScene("Loading");
            }
        }

        // The menu sound fade runs whether or not a scene was matched above.
        if (SoundsManager.myScript != null)
            ValueTo.VolumeTo(SoundsManager.myScript.Sound_Menu,0.2f,2f,0f,iTween.EaseType.linear);
    }

    public void Social_In()
    {
        Tween_Social.myScript.Panel_IN();
    }

    /// <summary>
    /// Refreshes the menu coin label from prefs so it shows the stored total once the social panel
    /// is closed.
    /// </summary>
    public void Social_Out()
    {
        Tween_Social.myScript.Panel_out();
        txt_TotalCoins_menu.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
    }

    /// <summary>
    /// With 1, the buttons use sprites 1 and 2, marker 0 is shown and IsSingleWay is set; with 2,
    /// they use sprites 0 and 3, marker 1 is shown and IsSingleWay is cleared.
    /// </summary>
    public void Check_WayMode(int TempCount)
    {
        if (TempCount == 1)
        {
            Btn_1WayMode.GetComponent<Image>().sprite = WayModeSpties[1];
            Btn_2WayMode.GetComponent<Image>().sprite = WayModeSpties[2];

            Icons_WayModeShow[0].gameObject.SetActive(true);
            Icons_WayModeShow[1].gameObject.SetActive(false);

            TempCount = 2;

            MyGamePrefs.IsSingleWay = true;
        }
        else if (TempCount == 2)
        {
            Btn_1WayMode.GetComponent<Image>().sprite = WayModeSpties[0];
            Btn_2WayMode.GetComponent<Image>().sprite = WayModeSpties[3];

            Icons_WayModeShow[0].gameObject.SetActive(false);
            Icons_WayModeShow[1].gameObject.SetActive(true);

            MyGamePrefs.IsSingleWay = false;
        }

        MyGamePrefs.Sel_WayType = TempCount;
    }

    /// <summary>
    /// A Count of 0 or above Icon_ThemeTime.Length leaves every time icon white with its marker
    /// hidden.
    /// </summary>
    public void Check_ThemeTime(int Count)
    {
        Count_ThemeTime = Count;

        for (int i = 0; i < Icon_ThemeTime.Length; i++)
        {
            if (i == Count_ThemeTime - 1)
            {
                Icon_ThemeTime[i].color = Color_Sel;
                Icon_ThemeTimeShow[i].gameObject.SetActive(true);
            }
            else
            {
                Icon_ThemeTime[i].color = Color.white;
                Icon_ThemeTimeShow[i].gameObject.SetActive(false);
            }
        }
    }

    public enum GameMenuState
    {
        Menu,
        Settinngs,
        Store,
        Pack,
        Upgrade
    }
    public enum Pages
    {
        MenuPage,
        Upgradepage
    }

    /// <summary>
    /// Picks ThemeNames[(Count_Theme - 1) * 3 + (Count_ThemeTime - 1)], so each theme owns three
    /// names in a row, one per time of day; theme 3 at time 2 loads ThemeNames[7]. Values outside 1
    /// to 4 or 1 to 3 load nothing.
    /// </summary>
    public void Load_Theme()
    {
        PlayerPrefs.SetInt(MyGamePrefs.Selected_GameMode, Count_GameMode);

        Debug.Log("THeme Count " + Count_ThemeTime + "  Count theme " + Count_Theme);
        if (Count_ThemeTime == 1)
        {
            if (Count_Theme == 1)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[0];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 2)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[3];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 3)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[6];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 4)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[9];
                SceneManager.LoadScene("Loading");
            }
        }
        else if (Count_ThemeTime == 2)
        {
            if (Count_Theme == 1)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[1];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 2)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[4];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 3)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[7];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 4)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[10];
                SceneManager.LoadScene("Loading");
            }
        }
        else if (Count_ThemeTime == 3)
        {
            if (Count_Theme == 1)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[2];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 2)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[5];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 3)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[8];
                SceneManager.LoadScene("Loading");
            }
            else if (Count_Theme == 4)
            {
                LoadingManager.SceneName = MyGamePrefs.ThemeNames[11];
                SceneManager.LoadScene("Loading");
            }
        }
    }
}
