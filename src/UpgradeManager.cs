/*
 * Runs the bike selection and upgrade screen, and keeps all progress in PlayerPrefs strings. The
 * saved data is an unlock flag string with one character per bike, a three-digit upgrade level
 * string for each bike, and an underscore-separated video counter string. Awake seeds those keys
 * only when they are absent, then Start restores the selected bike and Check_Bike redraws
 * everything for it. Count_Bike is the 1-based bike number shared by every method, so arrays and
 * strings are read at Count_Bike - 1. Each purchase path writes the stored strings, then calls
 * Check_Bike or Check_BikeValues again so the model, stats, bars, prices and buttons match the
 * saved state.
 */
using UnityEngine;
using UnityEngine.UI;


public class UpgradeManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance so other scripts can reach this one without a reference;
    /// a second instance would replace it.
    /// </summary>
    public static UpgradeManager myScript;
    [Header("Upgrade Details :")]
    public GameObject[] Bikes;
    /// <summary>
    /// CheckLocks scales this to zero when the current bike is unlocked and to one otherwise.
    /// </summary>
    public GameObject BikeLock;
    public GameObject Btn_Screen;
    public GameObject Panel_BikeUpgrades;
    public GameObject ShareButton;
    public GameObject WatchVideoButton;
    
    /// <summary>
    /// Current bike number, 1-based; every per-bike array and string is read at Count_Bike - 1, so
    /// it must stay between 1 and the shortest of those lengths.
    /// </summary>
    public int Count_Bike;
    /// <summary>
    /// Coin price per bike, indexed by bike number minus one; a purchase needs strictly more coins
    /// than this value.
    /// </summary>
    public int[] BikeCost;
    public GameObject Btn_Next;
    public GameObject Btn_Buy;
    public GameObject Btn_WatchVideo;
    /// <summary>
    /// Written to CarVideoCountPref only when that key does not exist yet; after that the stored
    /// string is used, and editing this field does not change saved progress.
    /// </summary>
    public string CarVideoCount;
    public Text Text_VideoCount;

    public Text Text_BikePrice;
    public Text Text_BikeName;
    public Text Text_PowerPrice;
    public Text Text_HandlingPrice;
    public Text Text_BrakingPrice;

    public string[] ms_BikeNames;
    /// <summary>
    /// Base stat per bike, indexed like the names above; each bought level adds 5, so the shown
    /// maximum is base + 15.
    /// </summary>
    public int[] u_PowerValues;
    public int[] u_HandlingValues;
    public int[] u_BrakingValues;

    [Header("Mode Details :")]
    public Text Text_ModeBikeName;
    public Image im_BikeIcon;
    public Sprite[] BikeIcons;
    public Text Text_PowerValue;
    public Text Text_HandlingValue;
    public Text Text_BrakingValue;

    public GameObject Bar_PowerRed;
    public GameObject Bar_HandlingRed;
    public GameObject Bar_BrakingRed;

    public GameObject Bar_PowerGreen;
    public GameObject Bar_HandlingGreen;
    public GameObject Bar_BrakingGreen;

    public GameObject Bar_PowerWhite;
    public GameObject Bar_HandlingWhite;
    public GameObject Bar_BrakingWhite;

    /// <summary>
    /// Index 0 is power, 1 handling and 2 braking; each marker is shown only when that stat is at
    /// level 3.
    /// </summary>
    public GameObject[] UpgradeFullObjs; 

    /// <summary>
    /// Per-bike tier prices: x pays for level 0 to 1, y for 1 to 2 and z for 2 to 3; the floats are
    /// cast to int when compared and charged.
    /// </summary>
    public Vector3[] BikeUpgradePrices;
    
    /// <summary>
    /// Price labels in the same power, handling, braking order; each is emptied once its stat
    /// reaches level 3.
    /// </summary>
    public Text[] Text_PricePHB;

    /// <summary>
    /// Must hold at least 40 entries, because Unlock_AllMissions walks that many.
    /// </summary>
    public GameObject[] AllMissions_ToGoUnlock;

    private void Awake()
    {
        // Assigned before any other setup, so the instance is reachable even if a later step
        // fails.
        myScript = this;

        #region   MissionModes 
        // Defaults are seeded only for missing keys, so an existing save is never overwritten. The
        // unlock string has one character per bike, with '1' meaning unlocked, so a fresh save
        // starts with only the first bike available.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Unlkd_Bikes))
        {
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "1000000000");
        }        
        if (!PlayerPrefs.HasKey(MyGamePrefs.Selected_Bike))
        {
            // The selected bike is stored 1-based, matching Count_Bike.
            PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, 1);
        }      
        if (!PlayerPrefs.HasKey(MyGamePrefs.Unlkd_Gloves))
        {
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Gloves, "1000000000");
        }        
        if (!PlayerPrefs.HasKey(MyGamePrefs.Selected_Glove))
        {
            PlayerPrefs.SetInt(MyGamePrefs.Selected_Glove, 1);
        }
        if (!PlayerPrefs.HasKey(MyGamePrefs.CarVideoCountPref))
        {
            PlayerPrefs.SetString(MyGamePrefs.CarVideoCountPref, CarVideoCount);
        }             
        #endregion

        // One upgrade key per bike. "000" means power, handling and braking are all at level 0,
        // with one digit each in that order.
        for (int i = 0; i < MyGamePrefs.Bike_UpgradePHB.Length; i++)
        {
            if (!PlayerPrefs.HasKey(MyGamePrefs.Bike_UpgradePHB[i]))
            {
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[i], "000");
            }    
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Count_Bike is set here and again inside Check_Bike; Awake has already made sure the key
        // exists, so this reads at least the seeded 1.
        Count_Bike = PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike);
        Check_Bike(PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
    }


    #region UnlockAllBikes

    public void UnLock_AllBikes()
    {
        // Overwrites the flag string with ten '1' characters, one per bike, so every bike number
        // from 1 to 10 reads as unlocked.
        PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "1111111111");
        Debug.LogError(PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
        Tween_Upgrade.myScript.Btn_UnlockAllBikes();

        // Redraws the current bike so CheckLocks moves the lock and buttons to the unlocked
        // layout.
        Check_Bike(Count_Bike);
    }

    public void Unlock_AllMissions()
    {
        // The stored count doubles as the loop bound, so 40 mission entries are updated.
        PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 40);
        for (int i = 0; i < PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions); i++)
        {
            // For each entry, children 4, 1 and 0 are hidden and the Button component is enabled;
            // the child order of every mission object must match these indices.
            AllMissions_ToGoUnlock[i].gameObject.transform.GetChild(4).gameObject.SetActive(false);
            AllMissions_ToGoUnlock[i].gameObject.transform.GetChild(1).gameObject.SetActive(false);
            AllMissions_ToGoUnlock[i].gameObject.transform.GetChild(0).gameObject.SetActive(false);
            AllMissions_ToGoUnlock[i].GetComponent<Button>().enabled = true;
        }

        Tween_Store.myScript.Store_Btn_UnLALLMissions();
        Tween_Mode.myScript.Btn_UnlockMissins ();
    }
    #endregion

    public void Check_BikePurchase()
    {
        // Three outcomes are checked in order. An unlocked bike is simply selected, and locked
        // bike number 2 is unlocked by sharing instead of coins. Any other locked bike is bought
        // with coins, or if the player has too few, the packs screen replaces the upgrade screen.
        char[] InputStr = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();

        if(InputStr[Count_Bike - 1] == '1')
        {
            PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, Count_Bike);
        }
        else if (InputStr[Count_Bike - 1] != '1' && Count_Bike == 2)
        {
            FacebookHandler.Instance.Share();
            // ShareSuccess is scheduled by name 1.75 seconds later without waiting on any result
            // from the share call; the unlock happens when this timer fires.
            Invoke("ShareSuccess", 1.75f);
        }
        else
        {
            // The comparison is strict: with a price of 500 and exactly 500 coins, the purchase is
            // refused and the packs screen opens.
            if (BikeCost[Count_Bike - 1] < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                print("Can Purhcase");
                // The flag is set and saved before coins are deducted. Check_Coins and Check_Bike
                // then refresh the coin display and the lock layout.
                InputStr[Count_Bike - 1] = '1';
                PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - BikeCost[Count_Bike - 1]);
                MenuManager.myScript.Check_Coins();
                Check_Bike(Count_Bike);
            }
            else
            {
                Tween_Packs.myScript.Packs_In();
                Tween_Upgrade.myScript.Upgrade_Out();
            }
        }   
		
    }

    public void Check_videoButtonPurchase()
    {
        // Only requests the rewarded video; the unlock itself is done by VideoSucces_UnlockCar,
        // which this method does not call.
        if (AdsManager.Instance)
        {
            //shows rewarded video and unlocks the car
            AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
            
        }
    }

    public void VideoSucces_UnlockCar()
    {
        // The stored string holds one remaining-video count per bike, separated by '_'. For
        // example, "5_3" with Count_Bike 2 becomes "5_2".
        string[] TempString = PlayerPrefs.GetString(MyGamePrefs.CarVideoCountPref).Split('_');
        int TempInt = int.Parse(TempString[Count_Bike - 1]);
        TempInt--;
        TempString[Count_Bike - 1] = TempInt.ToString();
        PlayerPrefs.SetString(MyGamePrefs.CarVideoCountPref, string.Join("_", TempString));

        // Rereads the saved value instead of reusing TempString, so the label shows exactly what
        // was stored.
        string[] TempString2 = PlayerPrefs.GetString(MyGamePrefs.CarVideoCountPref).Split('_');
        Text_VideoCount.text = "Watch " + TempString2[Count_Bike - 1] + " videos to Unlock";

        // Once the count reaches zero or below, the bike's flag becomes '1' and Check_Bike selects
        // it and moves the buttons; later calls keep decrementing past zero.
        if(int.Parse(TempString2[Count_Bike - 1]) <= 0)
        {
            char[] TempChars = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
            TempChars[Count_Bike - 1] = '1';
            PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(TempChars));
            Check_Bike(Count_Bike);
        }

    }

    /// <summary>
    /// Invoked by name from Check_BikePurchase. It sets the flag of whichever bike is current when
    /// the delay ends, so if Count_Bike changed during those 1.75 seconds, the newly shown bike is
    /// the one unlocked.
    /// </summary>
    void ShareSuccess()
    {
        char[] InputStr = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
        InputStr[Count_Bike - 1] = '1';
        PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, new string(InputStr));
        Check_Bike(Count_Bike);
    }

    /// <summary>
    /// Makes BikeValue the current bike. It activates only that bike's model and fills in its
    /// price, name, video-count label and menu icon, then recomputes the stats. It also dims the
    /// previous button at bike 1 and the next button at bike 10, then repositions the lock and
    /// buttons through CheckLocks.
    /// </summary>
    public void Check_Bike(int BikeValue)
    {
        Count_Bike = BikeValue;
        for (int i = 0; i < Bikes.Length; i++)
        {
            if (i == BikeValue - 1)
            {
                Bikes[i].gameObject.SetActive(true);
                char[] InputStr = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();
                string[] TempString = PlayerPrefs.GetString(MyGamePrefs.CarVideoCountPref).Split('_');

                // Only unlocked bikes become the saved selection, so browsing to a locked bike
                // leaves the previously selected one stored.
                if (InputStr[BikeValue - 1] == '1')
                {
                    PlayerPrefs.SetInt(MyGamePrefs.Selected_Bike, BikeValue);
                }

                Text_BikePrice.text =  string.Empty + BikeCost[BikeValue - 1];
                Text_BikeName.text = string.Empty + ms_BikeNames[BikeValue - 1];
                // Needs a count entry for this bike in the '_' separated string; a shorter string
                // makes this index go out of range.
                Text_VideoCount.text = "Watch " + TempString[BikeValue-1] + " videos to Unlock";

                MenuManager.myScript.BikeIcon_Show.GetComponent<Image>().sprite = MenuManager.myScript.BikeIcons[BikeValue - 1];

                Check_BikeValues();
            }
            else
            {
                Bikes[i].gameObject.SetActive(false);
            }
        }

        // An alpha of 0.25 marks the end of the range; only the tint changes, and the buttons stay
        // clickable as far as this code goes.
        if (BikeValue > 1)
        {
            Tween_Upgrade.myScript.Btn_PrevBike.GetComponent<Image>().color = Color.white;
        }
        else
        {
            Tween_Upgrade.myScript.Btn_PrevBike.GetComponent<Image>().color = new Color(1, 1, 1, 0.25f);
        }

        // The upper end is fixed at 10 here, while BtnAct_NextBike limits on Bikes.Length.
        if (BikeValue < 10)
        {
            Tween_Upgrade.myScript.Btn_NextBike.GetComponent<Image>().color = Color.white;
        }
        else
        {
            Tween_Upgrade.myScript.Btn_NextBike.GetComponent<Image>().color = new Color(1, 1, 1, 0.25f);
        }
        CheckLocks();
    }

    /// <summary>
    /// Buys the next power level for the current bike. The first digit of the upgrade string is the
    /// level, and the price tier follows it (x, y, z); at '3' no branch matches, so nothing
    /// happens. For example, with prices (100, 200, 300), 250 coins and digit '1': 200 &lt; 250, so
    /// the digit becomes '2' and 50 coins remain.
    /// </summary>
    public void Check_PurchasePower()
    {
        char[] InputStr = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike -1]).ToCharArray();

        if(InputStr[0] == '0')
        {
            // Needs strictly more coins than the price; an equal balance only prints a message.
            if ((int)BikeUpgradePrices[Count_Bike - 1].x < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                // Only the power digit changes; the handling and braking digits are written back
                // unchanged.
                InputStr[0] = '1';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].x);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
        else if (InputStr[0] == '1')
        {
            if ((int)BikeUpgradePrices[Count_Bike - 1].y < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                InputStr[0] = '2';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].y);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
        else if (InputStr[0] == '2')
        {
            if ((int)BikeUpgradePrices[Count_Bike - 1].z < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                InputStr[0] = '3';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].z);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
    }

    /// <summary>
    /// Same flow as Check_PurchasePower but on the second digit; all three stats share the same x,
    /// y, z price tiers.
    /// </summary>
    public void Check_PurchaseHandling()
    {
        char[] InputStr = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1]).ToCharArray();

        if(InputStr[1] == '0')
        {
            if ((int)BikeUpgradePrices[Count_Bike - 1].x < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                InputStr[1] = '1';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].x);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
        else if (InputStr[1] == '1')
        {
            if ((int)BikeUpgradePrices[Count_Bike - 1].y < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                InputStr[1] = '2';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].y);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
        else if (InputStr[1] == '2')
        {
            if ((int)BikeUpgradePrices[Count_Bike - 1].z < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                InputStr[1] = '3';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].z);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
    }

    /// <summary>
    /// Same flow on the third digit, which holds the braking level.
    /// </summary>
    public void Check_PurchaseBraking()
    {
        char[] InputStr = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1]).ToCharArray();

        if (InputStr[2] == '0')
        {
            if ((int)BikeUpgradePrices[Count_Bike - 1].x < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                InputStr[2] = '1';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].x);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
        else if (InputStr[2] == '1')
        {
            if ((int)BikeUpgradePrices[Count_Bike - 1].y < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                InputStr[2] = '2';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].y);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
        else if (InputStr[2] == '2')
        {
            if ((int)BikeUpgradePrices[Count_Bike - 1].z < PlayerPrefs.GetInt(MyGamePrefs.Total_Coins))
            {
                InputStr[2] = '3';
                PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1], new string(InputStr));
                PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) - (int)BikeUpgradePrices[Count_Bike - 1].z);
                MenuManager.myScript.Check_Coins();
                Check_BikeValues();
            }
            else
            {
                print("Less Coins");
            }
        }
    }

    /// <summary>
    /// Rebuilds the stat texts and bars of the current bike from its upgrade digits. Subtracting
    /// 48, the character code of '0', turns each digit into its level from 0 to 3, and each level
    /// adds 5 to the base value.
    /// </summary>
    public void Check_BikeValues()
    {
        char[] InputStr = PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[Count_Bike - 1]).ToCharArray();

        int PowerTemp = u_PowerValues[Count_Bike - 1] + (System.Convert.ToInt32(InputStr[0]) - 48) * 5;
        int HandlingTemp = u_HandlingValues[Count_Bike - 1] + (System.Convert.ToInt32(InputStr[1]) - 48) * 5;
        int BrakingTemp = u_BrakingValues[Count_Bike - 1] + (System.Convert.ToInt32(InputStr[2]) - 48) * 5;

        // Shown as current/maximum, where the maximum is base + 15. For example, base power 60 at
        // level 1 shows "65/75".
        Text_PowerValue.text = string.Empty + PowerTemp + "/" + (u_PowerValues[Count_Bike - 1] + 15);
        Text_HandlingValue.text = string.Empty + HandlingTemp + "/" + (u_HandlingValues[Count_Bike - 1] + 15);
        Text_BrakingValue.text = string.Empty + BrakingTemp + "/" + (u_BrakingValues[Count_Bike - 1] + 15);

        // Each bar target is a value divided by 200. The green bar follows the current value and
        // the red bar sits 10 above it (base + 10, 15 and 20 at levels 0, 1 and 2); at level 3
        // both go to base + 25. For example, base 60 at level 1 gives green 0.325 and red 0.375.
        if (InputStr[0] == '0')
        {
            // The price shown is the tier for the next level, the same amount Check_PurchasePower
            // would charge.
            Text_PricePHB[0].text = string.Empty + (int) BikeUpgradePrices[Count_Bike -1].x;
            UpgradeFullObjs[0].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_PowerGreen, PowerTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_PowerRed, (u_PowerValues[Count_Bike - 1] + 10) / 2f/ 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[0] == '1')
        {
            Text_PricePHB[0].text = string.Empty + (int)BikeUpgradePrices[Count_Bike - 1].y;
            UpgradeFullObjs[0].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_PowerGreen, PowerTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_PowerRed, (u_PowerValues[Count_Bike - 1] + 15) / 2f/ 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[0] == '2')
        {
            Text_PricePHB[0].text = string.Empty + (int)BikeUpgradePrices[Count_Bike - 1].z;
            UpgradeFullObjs[0].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_PowerGreen, PowerTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_PowerRed, (u_PowerValues[Count_Bike - 1] + 20) / 2f/ 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[0] == '3')
        {
            // At level 3, the price label is cleared and the full marker is shown.
            Text_PricePHB[0].text = string.Empty;
            UpgradeFullObjs[0].gameObject.SetActive(true);
            ValueTo.FillAmountTo(Bar_PowerGreen, (u_PowerValues[Count_Bike - 1] + 25) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_PowerRed, (u_PowerValues[Count_Bike - 1] + 25) / 2f/ 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }




        // Handling repeats the power logic on the second digit and on index 1 of the label and
        // marker arrays.
        if (InputStr[1] == '0')
        {
            Text_PricePHB[1].text = string.Empty + (int)BikeUpgradePrices[Count_Bike - 1].x;
            UpgradeFullObjs[1].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_HandlingGreen, HandlingTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_HandlingRed, (u_HandlingValues[Count_Bike - 1] + 10) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[1] == '1')
        {
            Text_PricePHB[1].text = string.Empty + (int)BikeUpgradePrices[Count_Bike - 1].y;
            UpgradeFullObjs[1].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_HandlingGreen, HandlingTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_HandlingRed, (u_HandlingValues[Count_Bike - 1] + 15) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[1] == '2')
        {
            Text_PricePHB[1].text = string.Empty + (int)BikeUpgradePrices[Count_Bike - 1].z;
            UpgradeFullObjs[1].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_HandlingGreen, HandlingTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_HandlingRed, (u_HandlingValues[Count_Bike - 1] + 20) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[1] == '3')
        {
            Text_PricePHB[1].text = string.Empty;
            UpgradeFullObjs[1].gameObject.SetActive(true);
            ValueTo.FillAmountTo(Bar_HandlingGreen, (u_HandlingValues[Count_Bike - 1] + 25) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_HandlingRed, (u_HandlingValues[Count_Bike - 1] + 25) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }






        // Braking does the same on the third digit and on index 2.
        if (InputStr[2] == '0')
        {
            Text_PricePHB[2].text = string.Empty + (int)BikeUpgradePrices[Count_Bike - 1].x;
            UpgradeFullObjs[2].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_BrakingGreen, BrakingTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_BrakingRed, (u_BrakingValues[Count_Bike - 1] + 10) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[2] == '1')
        {
            Text_PricePHB[2].text = string.Empty + (int)BikeUpgradePrices[Count_Bike - 1].y;
            UpgradeFullObjs[2].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_BrakingGreen, BrakingTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_BrakingRed, (u_BrakingValues[Count_Bike - 1] + 15) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[2] == '2')
        {
            Text_PricePHB[2].text = string.Empty + (int)BikeUpgradePrices[Count_Bike - 1].z;
            UpgradeFullObjs[2].gameObject.SetActive(false);
            ValueTo.FillAmountTo(Bar_BrakingGreen, BrakingTemp / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_BrakingRed, (u_BrakingValues[Count_Bike - 1] + 20) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }

        if (InputStr[2] == '3')
        {
            Text_PricePHB[2].text = string.Empty;
            UpgradeFullObjs[2].gameObject.SetActive(true);
            ValueTo.FillAmountTo(Bar_BrakingGreen, (u_BrakingValues[Count_Bike - 1] + 25) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
            ValueTo.FillAmountTo(Bar_BrakingRed, (u_BrakingValues[Count_Bike - 1] + 25) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        }


        // The white bars always target base + 25, whatever the level, which is the same point the
        // level 3 bars reach.
        ValueTo.FillAmountTo(Bar_PowerWhite, (u_PowerValues[Count_Bike - 1] + 25) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        ValueTo.FillAmountTo(Bar_HandlingWhite, (u_HandlingValues[Count_Bike - 1] + 25) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);
        ValueTo.FillAmountTo(Bar_BrakingWhite, (u_BrakingValues[Count_Bike - 1] + 25) / 2f / 100f, 1, 0, iTween.EaseType.easeOutExpo);

    }


    /// <summary>
    /// Chooses one of three layouts from the current bike's flag: unlocked, locked bike 2, or any
    /// other locked bike. Buttons that are offered move to local x 384, and the rest move to x
    /// 1500, or 15000 for Btn_Next in the share layout.
    /// </summary>
    public void CheckLocks()
    {
        char[] InputStr = PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes).ToCharArray();

        if (InputStr[Count_Bike - 1] == '1')
        {
            iTween.ScaleTo(BikeLock.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

            iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 384, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(Btn_Buy.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(ShareButton.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(WatchVideoButton.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        }
        else  if(InputStr[Count_Bike - 1] != '1' && Count_Bike == 2)
        {
            // Bike 2 is unlocked by sharing, so only the share button is brought in.
            iTween.ScaleTo(BikeLock.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.25f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

            iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 15000, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(Btn_Buy.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(ShareButton.gameObject, iTween.Hash("x", 384, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(WatchVideoButton.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        }
        else
        {
            // Other locked bikes offer both the coin purchase and the rewarded video. The lock
            // grows over 0.5 seconds here, compared with 0.25 in the other cases.
            iTween.ScaleTo(BikeLock.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

            iTween.MoveTo(Btn_Next.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(Btn_Buy.gameObject, iTween.Hash("x", 384, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(ShareButton.gameObject, iTween.Hash("x", 1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(WatchVideoButton.gameObject, iTween.Hash("x", 384, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        }
    }

    public void PurchaseCheck_Power(int UpgradeBikeNo)
    {
    }

    #region   Button Actions
    /// <summary>
    /// Moves forward one bike, up to the model count, and redraws; at the last bike the call does
    /// nothing.
    /// </summary>
    public void BtnAct_NextBike()
    {
        if(Count_Bike < Bikes.Length)
        {
            Count_Bike = Count_Bike + 1;
            Check_Bike(Count_Bike);
        }
    }

    /// <summary>
    /// Moves back one bike, never below 1.
    /// </summary>
    public void BtnAct_BackBike()
    {
        if (Count_Bike > 1)
        {
            Count_Bike = Count_Bike - 1;
            Check_Bike(Count_Bike);
        }
    }

    /// <summary>
    /// Scales the upgrade panel and Btn_Screen up to full size after a 0.1 second delay.
    /// </summary>
    public void Call_BikeUpgrades()
    {
        iTween.ScaleTo(Panel_BikeUpgrades.gameObject, iTween.Hash("x", 1, "y",1, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Btn_Screen.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
    }

    /// <summary>
    /// Hides the upgrade panel but keeps Btn_Screen at full size; Call_Gloves does exactly the
    /// same.
    /// </summary>
    public void Call_ColorPalet()
    {
        iTween.ScaleTo(Panel_BikeUpgrades.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Btn_Screen.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
    }

    public void Call_Gloves()
    {
        iTween.ScaleTo(Panel_BikeUpgrades.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Btn_Screen.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeOutExpo));
    }

    /// <summary>
    /// Shrinks both the panel and Btn_Screen to zero.
    /// </summary>
    public void Upgrades_Out()
    {
        iTween.ScaleTo(Panel_BikeUpgrades.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
        iTween.ScaleTo(Btn_Screen.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
    }

    /// <summary>
    /// Copies the current bike's name and icon into the mode panel. It uses this script's own
    /// BikeIcons, not the menu's array that Check_Bike reads.
    /// </summary>
    public void Set_BikeDetails()
    {
        Text_ModeBikeName.text = string.Empty + ms_BikeNames[Count_Bike - 1];
        im_BikeIcon.sprite = BikeIcons[Count_Bike - 1];
    }

    #endregion
}
