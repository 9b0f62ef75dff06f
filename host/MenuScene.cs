// Builds the Menu_MR scene: the menu, garage, mode, theme and mission screens, store, packs,
// options and social panel, their scripts with every field they read, and the objects kept across
// scenes (services, sounds). Art is blank: Images without sprites. Screens that slide or scale in
// start where their _In tweens take them from (x 1500 / -1500, scale 0), so `show` sees what is in.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Create builds every menu screen in code and hands each object to the tween script or manager
/// field that drives it; the private helpers below make the repeated shapes (images, captions,
/// language observers, control marks, mission entries, task text).
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// BikeNames, BikePrices and the per-bike video counts are parallel by bike index and must each
	/// hold ten entries to match the ten Bike_ objects and the ten stat values built in Create; for
	/// example, index 2 is "Viper" at 500 coins, and the first two bikes cost 0.
	/// </summary>
	static readonly string[] BikeNames = { "Scout", "Rapid", "Viper", "Falcon", "Storm", "Blaze", "Phantom", "Titan", "Cyclone", "Thunder" };
	static readonly int[] BikePrices = { 0, 0, 500, 1000, 2000, 3500, 5000, 7500, 10000, 15000 };
	// Videos left per bike ('_' separated); bike 1 is owned and bike 2 is unlocked by a share.
	const string BikeVideos = "0_0_3_3_4_4_5_5_6_6";
	/// <summary>
	/// ProductIds and ProductPrices are parallel. The first five entries are coin packs, and
	/// entries 5 to 8 are tied by position to the No Ads, Unlock All Bikes, Unlock All Missions and
	/// Unlock Everything buttons when the price texts are built, so reordering either array
	/// mislabels prices.
	/// </summary>
	static readonly string[] ProductIds = { "coins_2000", "coins_5000", "coins_12000", "coins_30000", "coins_75000", "no_ads", "unlock_all_bikes", "unlock_all_missions", "unlock_all" };
	static readonly string[] ProductPrices = { "$0.99", "$1.99", "$3.99", "$7.99", "$14.99", "$2.99", "$3.99", "$3.99", "$5.99" };

	/// <summary>
	/// The kept objects are made first, with soundsInScene true, so the scene always gets its own
	/// SoundsManager before any menu script is added.
	/// </summary>
	public static void Create()
	{
		KeptObjects(true);

		GameObject canvas = Build.Obj("Canvas_Menu");
		Build.Add<Canvas>(canvas);
		GameObject managers = Build.Obj("Managers", canvas);
		MenuManager mm = Build.Add<MenuManager>(managers);
		UpgradeManager um = Build.Add<UpgradeManager>(managers);
		Build.Add<BuyProducts>(managers);
		Build.Add<LanguageHandler>(managers);
		Tween_Menu tMenu = Build.Add<Tween_Menu>(canvas);
		Tween_Mode tMode = Build.Add<Tween_Mode>(canvas);
		Tween_Themes tThemes = Build.Add<Tween_Themes>(canvas);
		Tween_Upgrade tUpg = Build.Add<Tween_Upgrade>(canvas);
		Tween_Opt tOpt = Build.Add<Tween_Opt>(canvas);
		Tween_Store tStore = Build.Add<Tween_Store>(canvas);
		Tween_Packs tPacks = Build.Add<Tween_Packs>(canvas);
		Tween_Packs1 tPacks1 = Build.Add<Tween_Packs1>(canvas);
		Tween_Social tSocial = Build.Add<Tween_Social>(canvas);
		// A chained assignment: the selection colour and the yellow colour both become plain
		// yellow.
		mm.Color_Sel = mm.Color_Yellow = Color.yellow;

		// Main menu: title, bars, buttons. Menu_In brings them in at Start.
		GameObject bg = Img("Menu_BG", canvas);
		GameObject title = Build.Obj("Title", canvas);
		GameObject ttl1 = Img("Ttl_1", title, 0, 0);
		Text gameName = Build.Add<Text>(ttl1);
		// The three strings go in the same order as the three flag sprites (EN, ES, FR) given to
		// the language flag observer at the end of Create.
		Observe(Build.Add<UITextObserver>(ttl1), "Bike Racing", "Carreras de Motos", "Courses de Motos").textHolder = gameName;
		GameObject ttl2 = Img("Ttl_2", title), ttl3 = Img("Ttl_3", title);
		// Both title images start with no fill; the menu tween receives them as Ttl_2 and Ttl_3.
		ttl2.GetComponent<Image>().fillAmount = 0;
		ttl3.GetComponent<Image>().fillAmount = 0;
		// Both bars start at x -1500, left of the screen.
		GameObject topBar = Img("TopBar", canvas, -1500);
		GameObject downBar = Img("DownBar", canvas, -1500);
		GameObject coinsMenu = Img("Panel_Coins", topBar, 0, 0);
		Text coinsMenuText = Build.Text("Coins_Menu", coinsMenu);
		// The energy bar holds 5 units, and its fill time and temp time are given the same value,
		// 60.
		EnergyBarManager energy = Build.Add<EnergyBarManager>(topBar);
		energy.TotalEnergy = 5;
		energy.TumeForEnergyFill = 60;
		energy.TempTime = 60;
		energy.EnergyBar = Build.Image("EnergyBar", topBar);
		energy.Text_EnergyShow = Build.Text("Text_Energy", topBar);
		energy.Text_MoreIn = Build.Text("Energy_MoreIn", topBar);
		// Objects made with x 0 and scale 0 sit in place but are invisible until their tween
		// scales them up.
		GameObject btnPlay = Img("Btn_Play", canvas, 0, 0);
		Build.Add<Button>(btnPlay);
		Observe(Build.Add<UITextObserver>(btnPlay), "Play", "Jugar", "Jouer").textHolder = Build.Text("Play_Caption", btnPlay);
		GameObject btnSignIn = Img("Btn_SignIn", downBar, 0, 0);
		mm.txt_SignIn = Build.Text("SignIn_Caption", btnSignIn, "Sign In");
		// Two objects are declared in one statement, both on the down bar and starting at scale 0.
		GameObject btnLB = Img("Btn_LB", downBar, 0, 0), btnAch = Img("Btn_Ach", downBar, 0, 0);
		GameObject btnDaily = Img("Btn_DailyMissions", canvas, 0, 0);
		DailyMissions daily = Build.Add<DailyMissions>(btnDaily);
		// The daily missions script gets the Button on its own object.
		daily.Btn_DailyMission = Build.Add<Button>(btnDaily);
		GameObject btnBG = Img("Btn_BG", canvas, 0, 0);
		GameObject group = Build.Obj("Store_moreGames_Settings", canvas);
		GameObject btnStore = Img("Btn_Store", group, 0, 0), btnSet = Img("Btn_Set", group, 0, 0), btnMg = Img("Btn_Mg", group, 0, 0);
		GameObject btnFree = Img("Btn_FreeCoins", canvas);
		tMenu.Canvas_Menu = canvas; tMenu.Ttl_1 = ttl1; tMenu.Ttl_2 = ttl2;
		tMenu.Ttl_3 = ttl3; tMenu.BG = bg; tMenu.TopBar = topBar;
		tMenu.DownBar = downBar; tMenu.Btn_Play = btnPlay; tMenu.Btn_SignIn = btnSignIn;
		tMenu.Btn_LB = btnLB; tMenu.Btn_Ach = btnAch; tMenu.Panel_Coins = coinsMenu;
		tMenu.Btn_DailyMissions = btnDaily; tMenu.Btn_BG = btnBG; tMenu.Btn_Store = btnStore;
		tMenu.Btn_Set = btnSet; tMenu.Btn_Mg = btnMg;

		// Social panel.
		GameObject social = Img("Content_Social", canvas, 0, 0);
		tSocial.Txt_TotlCoinsSocial = Build.Text("Coins_Social", social);
		// The social tween is given the same title, play, daily, coin, sign-in, leaderboard and
		// bar objects as the menu tween, so both scripts move one shared set of objects.
		tSocial.Content_Social = social; tSocial.Title_Game = title; tSocial.Store_moreGames_Stttings = group;
		tSocial.Btn_Ride = btnPlay; tSocial.Btn_DailyMissinos = btnDaily; tSocial.Panel_cons = coinsMenu;
		tSocial.Btn_lb = btnLB; tSocial.Btn_signin = btnSignIn; tSocial.Btn_Ach = btnAch;
		tSocial.Btn_FreeCons = btnFree; tSocial.bar_top = topBar; tSocial.bat_botum = downBar;

		// Garage: the bikes, their lock, buy/share/video buttons and the upgrade panel.
		GameObject upgTtl = Img("Garage_Ttl", canvas, 0, 0);
		Build.Add<Text>(upgTtl).text = "Garage";
		GameObject garageSign = Build.Obj("Garage_Sign", upgTtl);
		// The Text on the title is fixed as "Garage"; only the TextMesh on the child Garage_Sign
		// follows the language.
		Observe(Build.Add<TextObserver>(garageSign), "Garage", "Garaje", "Atelier").textHolder = Build.Add<TextMesh>(garageSign);
		GameObject details = Img("Panel_BikeDetails", canvas, 0, 0);
		// UpgradeManager and MenuManager share one array of ten bike objects under the details
		// panel; index i is the bike named BikeNames[i].
		um.Bikes = mm.Bikes = Build.Many(10, i => Build.Obj("Bike_" + (i + 1), details));
		GameObject lockObj = Img("BikeLock", details);
		Build.Text("Lock_Caption", lockObj, "Locked");
		// The garage action buttons start at x 1500 with scale 0, off to the right and invisible.
		GameObject btnUpgNext = Img("Garage_Btn_Next", details, 1500, 0);
		GameObject btnBuy = Img("Btn_Buy", details, 1500, 0);
		GameObject btnShare = Img("Btn_Share", details, 1500, 0);
		Build.Text("Share_Caption", btnShare, "Share to Unlock");
		GameObject btnVideo = Img("Btn_WatchVideo", details, 1500, 0);
		GameObject nextBike = Img("Btn_NextBike", details, 0, 0), prevBike = Img("Btn_PrevBike", details, 0, 0);
		GameObject upgPanel = Img("Panel_BikeUpgrades", details);
		GameObject upgCoins = Img("Garage_Panel_Coins", canvas, 0, 0);
		tUpg.txt_UpgateCoinsTotal_top = Build.Text("Coins_Garage", upgCoins);
		// Unlike the other objects at scale 0, this object keeps full scale and is instead hidden
		// with SetActive(false).
		GameObject unlockAllBikes = Img("Garage_UnlockAllBikes", canvas, 0, 1);
		unlockAllBikes.SetActive(false);
		// The garage back button starts off-screen on the left at -1500; the next, buy, share and
		// video buttons come from the right.
		tUpg.Ttl = upgTtl; tUpg.Btn_Back = Img("Garage_Btn_Back", canvas, -1500); tUpg.Btn_Next = btnUpgNext;
		tUpg.Btn_Buy = btnBuy; tUpg.Panel_BikeDetails = details; tUpg.Btn_NextBike = nextBike;
		tUpg.Btn_PrevBike = prevBike; tUpg.BikeLock = lockObj; tUpg.Btn_Share = btnShare;
		tUpg.Btn_WatchVideo = btnVideo; tUpg.Panel_Coins = upgCoins; tUpg.UnlockAllBikes = unlockAllBikes;
		tUpg.SocialButton = Img("Garage_SocialButton", canvas);
		tUpg.SocialButton.SetActive(false);
		// The share and video buttons are handed to UpgradeManager twice under different field
		// names (ShareButton and WatchVideoButton, and Btn_WatchVideo), so all of those fields
		// point at the same objects.
		um.BikeLock = lockObj; um.Btn_Screen = Img("Btn_Screen", details); um.Panel_BikeUpgrades = upgPanel;
		um.ShareButton = btnShare; um.WatchVideoButton = btnVideo; um.Btn_Next = btnUpgNext;
		um.Btn_Buy = btnBuy; um.Btn_WatchVideo = btnVideo;
		um.CarVideoCount = BikeVideos;
		um.BikeCost = BikePrices;
		um.ms_BikeNames = BikeNames;
		// Stats rise linearly by bike: power runs from 40 (i = 0) to 40 + 8 * 9 = 112, handling
		// from 35 to 98, and braking from 30 to 84.
		um.u_PowerValues = Build.Many(10, i => 40 + 8 * i);
		um.u_HandlingValues = Build.Many(10, i => 35 + 7 * i);
		um.u_BrakingValues = Build.Many(10, i => 30 + 6 * i);
		// Each bike gets three prices in one Vector3: bike 1 (i = 0) has 50, 150 and 300, and bike
		// 10 (i = 9) has 50 + 1350 = 1400, 150 + 2700 = 2850 and 300 + 5400 = 5700.
		um.BikeUpgradePrices = Build.Many(10, i => new Vector3(50 + 150 * i, 150 + 300 * i, 300 + 600 * i));
		um.Text_VideoCount = Build.Text("Text_VideoCount", btnVideo);
		um.Text_BikePrice = Build.Text("Text_BikePrice", btnBuy);
		um.Text_BikeName = Build.Text("Text_BikeName", details);
		// UpgradeManager and MenuManager share one array of ten blank sprites, named BikeIcon_1 to
		// BikeIcon_10.
		um.BikeIcons = mm.BikeIcons = Build.Many(10, i => new Sprite { name = "BikeIcon_" + (i + 1) });
		string[] stats = { "Power", "Handling", "Braking" };
		// values, the price texts and the MAX objects are all indexed by stats: 0 is Power, 1 is
		// Handling and 2 is Braking. The separate Power, Handling and Braking fields below are
		// taken from these arrays by that index.
		Text[] values = Build.Many(3, i => Build.Text("Text_" + stats[i] + "Value", upgPanel));
		um.Text_PricePHB = Build.Many(3, i => Build.Text("Text_" + stats[i] + "Price", upgPanel));
		// The MAX markers are created with false as the last argument, the same flag the second
		// way text and the unsaved control marks get, so they start hidden.
		um.UpgradeFullObjs = Build.Many(3, i => Build.Text(stats[i] + "_Full", upgPanel, "MAX", false).gameObject);
		// i / 3 picks the stat and i % 3 picks the colour. For example, i = 4 gives stats[1] with
		// "Green", so the bar is Bar_HandlingGreen, and it is then assigned to Bar_HandlingGreen.
		GameObject[] bars = Build.Many(9, i => Img("Bar_" + stats[i / 3] + new[] { "Red", "Green", "White" }[i % 3], upgPanel));
		um.Text_PowerValue = values[0]; um.Text_HandlingValue = values[1]; um.Text_BrakingValue = values[2];
		um.Text_PowerPrice = um.Text_PricePHB[0]; um.Text_HandlingPrice = um.Text_PricePHB[1]; um.Text_BrakingPrice = um.Text_PricePHB[2];
		um.Bar_PowerRed = bars[0]; um.Bar_PowerGreen = bars[1]; um.Bar_PowerWhite = bars[2];
		um.Bar_HandlingRed = bars[3]; um.Bar_HandlingGreen = bars[4]; um.Bar_HandlingWhite = bars[5];
		um.Bar_BrakingRed = bars[6]; um.Bar_BrakingGreen = bars[7]; um.Bar_BrakingWhite = bars[8];

		// Game mode screen: mode panels, way buttons, the icon row of the choices, the bike.
		GameObject modeTtl = Img("Mode_Ttl", canvas, 0, 0);
		Build.Add<Text>(modeTtl).text = "Select Mode";
		// One object serves as the bike shown on the mode screen for MenuManager, for the mode
		// tween, and (through its Image) for UpgradeManager.
		GameObject bikeIcon = Img("Mode_BikeIcon", canvas, -1500);
		mm.BikeIcon_Show = bikeIcon;
		um.im_BikeIcon = bikeIcon.GetComponent<Image>();
		um.Text_ModeBikeName = Build.Text("Text_ModeBikeName", bikeIcon);
		GameObject modeParent = Build.Obj("Panel_ModeParent", canvas);
		string[] modes = { "Career", "Endless", "Time Trial", "Free Ride" };
		// Panel names drop the spaces, so "Time Trial" becomes Panel_TimeTrial. The order Career,
		// Endless, Time Trial, Free Ride is what the mode tween's four panel fields below index
		// into.
		mm.Icons_GameMode = Build.Many(4, i => Caption(Img("Panel_" + modes[i].Replace(" ", ""), modeParent, 0, 0), modes[i]));
		GameObject icons = Build.Obj("Panel_Icons", canvas);
		GameObject iconGM = Img("Icon_GM", icons, 1500), iconWay = Img("Icon_Way", icons, 1500);
		GameObject iconTheme = Img("Panel_IconsTheme", icons, 1500), iconTime = Img("Panel_IconsThemeTime", icons, 1500);
		GameObject iconMission = Img("Icon_MissionNo", icons, 1500);
		mm.Icons_GModeShow = Build.Many(4, i => Build.Text("Sel_Mode", iconGM, modes[i]).gameObject);
		// Both way texts share the name Sel_Way; the "Two Way" one starts hidden.
		mm.Icons_WayModeShow = new[] { Build.Text("Sel_Way", iconWay, "One Way").gameObject, Build.Text("Sel_Way", iconWay, "Two Way", false).gameObject };
		GameObject way1 = Caption(Img("Btn_1Way", canvas, 0, 0), "One Way"), way2 = Caption(Img("Btn_2Way", canvas, 0, 0), "Two Way");
		mm.Btn_1WayMode = way1;
		mm.Btn_2WayMode = way2;
		mm.WayModeSpties = Build.Many(4, i => new Sprite { name = "Way_" + i });
		GameObject taskPanel1 = Img("Panel_Task1", canvas), taskPanel2 = Img("Panel_Task2", canvas);
		// The task panels start with x scale 0 and full height, so they can widen from nothing.
		taskPanel1.transform.localScale = taskPanel2.transform.localScale = new Vector3(0, 1, 1);
		mm.Text_MissionNo = Build.Text("Text_MissionNo", iconMission);
		mm.Text_Task1 = Build.Text("Text_Task1", taskPanel1);
		mm.Text_Task2 = Build.Text("Text_Task2", taskPanel2);
		// One task line is made per mission, counting MyGamePrefs.MissionHS.Length; the text
		// cycles through five kinds (see Task).
		mm.Task1Strings = Build.Many(MyGamePrefs.MissionHS.Length, Task);
		// The same figures the race scenes' ScoreManager pays, so the list announces what a mission pays.
		mm.MissionRewards = new ScoreManager().MissionRewards;
		GameObject missions = Img("Panel_Missions", canvas, 1500);
		// Mission entries are numbered from 1, so entry i + 1 goes with index i of the task list.
		um.AllMissions_ToGoUnlock = Build.Many(MyGamePrefs.MissionHS.Length, i => Mission(missions, i + 1));
		GameObject unlockMissions = Caption(Img("Btn_UnlockAllMissions", canvas), "Unlock All Missions");
		unlockMissions.SetActive(false);
		// The mission-select background is shared by the mode tween and the theme tween.
		GameObject missionBG = Img("BG_MissionSel", canvas);
		GameObject msTtl = Img("MissionSel_Ttl", canvas, 0, 0);
		Build.Add<Text>(msTtl).text = "Select Mission";
		tMode.BG_MissionSel = missionBG; tMode.Ttl = modeTtl; tMode.Btn_Back = Img("Mode_Btn_Back", canvas, -1500);
		tMode.Icon = Img("Mode_Icon", canvas, 1500); tMode.Btn_Next = Img("Mode_Btn_Next", canvas, 1500); tMode.Btn_BackMS = Img("MissionSel_Btn_Back", canvas, -1500);
		tMode.Panel_BikeD = Img("Panel_BikeD", canvas); tMode.BikeIcon = bikeIcon; tMode.Panel_ModeParent = modeParent;
		tMode.Panel_Carrer = mm.Icons_GameMode[0]; tMode.Panel_Endless = mm.Icons_GameMode[1]; tMode.Panel_TimeTrail = mm.Icons_GameMode[2];
		tMode.Panel_FreeRide = mm.Icons_GameMode[3]; tMode.Panel_Icons = icons; tMode.Btn_1Way = way1;
		tMode.Btn_2Way = way2; tMode.Ttl_MS = msTtl; tMode.Btn_Ride = Caption(Img("Btn_Ride", canvas, 1500), "Ride");
		tMode.Panel_Missions = missions; tMode.Panel_Task1 = taskPanel1; tMode.Panel_Task2 = taskPanel2;
		tMode.Icon_GM = iconGM; tMode.Icon_Way = iconWay; tMode.Icon_Theme = iconTheme;
		tMode.Icon_ThemeTime = iconTime; tMode.Icon_MissinoNo = iconMission; tMode.Text_HighScore = Img("Mode_HighScore", icons, 1500);
		tMode.Btn_UnlockAllMissions = unlockMissions; tMode.ExtraBG = Img("MissionSel_ExtraBG", canvas); tMode.ExtraBG_Mode = Img("Mode_ExtraBG", canvas);

		// Theme screen: four themes, three times of day.
		string[] themes = { "City", "Highway", "Snow Land", "Desert" }, times = { "Day", "Evening", "Night" };
		GameObject themesTtl = Img("Themes_Ttl", canvas, 0, 0);
		Build.Add<Text>(themesTtl).text = "Select Theme";
		GameObject themePanel = Build.Obj("Panel_Themes", canvas);
		GameObject[] themeObjs = Build.Many(4, i => Caption(Img("Panel_" + themes[i].Replace(" ", ""), themePanel, 0, 0), themes[i]));
		GameObject[] timeObjs = Build.Many(3, i => Caption(Img("Btn_" + times[i], themePanel, 0, 0), times[i]));
		// MenuManager keeps the Image of each theme panel, in the order City, Highway, Snow Land,
		// Desert, which is the same order as the theme tween's panel fields.
		mm.Icon_Themes = themeObjs.Select(g => g.GetComponent<Image>()).ToArray();
		mm.Icon_ThemesShow = Build.Many(4, i => Build.Text("Sel_Theme", iconTheme, themes[i]).gameObject);
		mm.Icon_ThemeTime = timeObjs.Select(g => g.GetComponent<Image>()).ToArray();
		mm.Icon_ThemeTimeShow = Build.Many(3, i => Build.Text("Sel_Time", iconTime, times[i]).gameObject);
		tThemes.BG_MissionSel = missionBG; tThemes.Ttl = themesTtl; tThemes.Btn_Back = Img("Themes_Btn_Back", canvas, -1500);
		tThemes.Icon = Img("Themes_Icon", canvas, 1500); tThemes.Btn_Next = Img("Themes_Btn_Next", canvas, 1500); tThemes.Panel_Themes = themePanel;
		tThemes.Panel_City = themeObjs[0]; tThemes.Panel_Hw = themeObjs[1]; tThemes.Panel_Snow = themeObjs[2];
		tThemes.Panel_Desert = themeObjs[3]; tThemes.Btn_Day = timeObjs[0]; tThemes.Btn_Evng = timeObjs[1];
		tThemes.Btn_Night = timeObjs[2]; tThemes.Icon_Way = iconWay; tThemes.Panel_IconsTheme = iconTheme;
		tThemes.Panel_IconsThemeTime = iconTime;

		// Options: tabs (About, Credits, Controls), sound button, controls panel.
		GameObject opt = Img("Options", canvas, 0, 0);
		Build.Add<Text>(opt).text = "Options";
		string[] tabs = { "About", "Credits", "Controls" };
		// The tab buttons, their captions and their icons are all indexed like tabs: 0 About, 1
		// Credits, 2 Controls.
		mm.BtnImage = Build.Many(3, i => Img("Tab_" + tabs[i], opt));
		mm.Btn_OptTtls = Build.Many(3, i => Build.Text("Tab_" + tabs[i] + "_Caption", mm.BtnImage[i], tabs[i]));
		mm.Btn_OptIcons = Build.Many(3, i => Build.Image("Tab_" + tabs[i] + "_Icon", mm.BtnImage[i]));
		// Three separate blank sprites are made for the grey set and three for the yellow set,
		// each set sharing one name.
		mm.BtnImages_Grey = Build.Many(3, i => new Sprite { name = "TabGrey" });
		mm.BtnImages_Yellow = Build.Many(3, i => new Sprite { name = "TabYellow" });
		GameObject about = Img("Panel_About", canvas, 0, 0);
		Build.Text("About_Text", about, "A motorbike racing game: ride through traffic, finish missions, unlock bikes.");
		GameObject sound = Img("Btn_Sound", canvas, 0, 0);
		SoundBtn soundBtn = Build.Add<SoundBtn>(sound);
		// SoundBtn is given the string "GameSounds" as its SoundString, with the On and Off
		// sprites and a caption that starts as "Sound ON".
		soundBtn.SoundString = "GameSounds";
		soundBtn.Btn_Sound = sound;
		soundBtn.Text_BtnString = Build.Text("Sound_Caption", sound, "Sound ON");
		soundBtn.BtnTex_On = new Sprite { name = "SoundOn" };
		soundBtn.BtnTex_Off = new Sprite { name = "SoundOff" };
		GameObject controls = Img("Panel_Controls", opt);
		ControlsManager cm = Build.Add<ControlsManager>(controls);
		// Each Marks call makes one marker per choice with the first shown; for steering, "Tilt"
		// starts visible while "Buttons" and "Handle" start hidden.
		cm.AccelMarks = Marks(controls, "Accel", "Button", "Auto");
		cm.SteerMarks = Marks(controls, "Steer", "Tilt", "Buttons", "Handle");
		cm.BrakeMarks = Marks(controls, "Brakes", "With Accel", "Separate");
		cm.SensivitySlider = Build.Add<Slider>(Build.Obj("Sensivity", controls));
		// Only the maximum is set, so the slider keeps its default minimum.
		cm.SensivitySlider.maxValue = 2;
		tOpt.Ttl = opt; tOpt.BG = Img("Options_BG", canvas); tOpt.Btn_Back = Img("Options_Btn_Back", canvas, -1500);
		tOpt.Btn_Mg = Img("Options_Btn_Mg", canvas, 0, 0); tOpt.Btn_Sound = sound; tOpt.TopBar = topBar;
		tOpt.DownBar = downBar; tOpt.Panle_About = about; tOpt.Sprite_AbtGrey = new Sprite();
		tOpt.Sprite_AbtYellow = new Sprite(); tOpt.Sprite_CreditGrey = new Sprite(); tOpt.Sprite_CreditYellow = new Sprite();
		tOpt.Sprite_CtrlGrey = new Sprite(); tOpt.Sprite_CtrlYellow = new Sprite();

		// Store: unlock all bikes / missions / both, no ads; prices from the billing store.
		GameObject storeTtl = Img("Store_Ttl", canvas);
		GameObject storeTitle = Img("Store_Title", canvas, 0, 0);
		Build.Add<Text>(storeTitle).text = "Store";
		GameObject pBikes = Img("Panel_UnlockBikes", canvas, 0, 0), pLevels = Img("Panel_UnlockLevels", canvas, 0, 0), pBoth = Img("Panel_BikesNlevels", canvas, 0, 0);
		GameObject allBikes = Caption(Img("Btn_UnlockAll_Bikes", pBikes), "Unlock All Bikes");
		GameObject allMissions = Caption(Img("Btn_UnlockAll_Missions", pLevels), "Unlock All Missions");
		GameObject allBoth = Caption(Img("Btn_UnlockAll_BikesAndLevels", pBoth), "Unlock Everything");
		GameObject noAds = Caption(Img("Btn_NoAds", pBoth), "No Ads");
		tStore.Ttl = storeTtl; tStore.BG = Img("Store_BG", canvas); tStore.Btn_Back = Img("Store_Btn_Back", canvas, -1500);
		tStore.TopBar = topBar; tStore.Panel_UnlckBikes = pBikes; tStore.Panel_UnlckLevels = pLevels;
		tStore.Panel_BikesNlevels = pBoth; tStore.ExtraBG = Img("Store_ExtraBG", canvas); tStore.Btn_UnlockAll_Bikes = allBikes;
		tStore.Btn_UnlockAll_Missions = allMissions; tStore.Btn_UnlockAll_BikesAndLevels = allBoth; tStore.txt_StoreNewTitle = storeTitle;
		// Of the four store buttons, only No Ads and Unlock All Bikes get a Button component.
		tStore.NoAdsButton = Build.Add<Button>(noAds); tStore.UnlockAllBikesButton = Build.Add<Button>(allBikes);

		// Coin packs (two screens: from the menu and from the garage).
		GameObject packsTitle = Img("Packs_Title", canvas, 0, 0);
		Build.Add<Text>(packsTitle).text = "Coin Packs";
		GameObject packsPanel = Img("PacksPanal", canvas, 0, 0);
		GameObject packsCoins = Img("Packs_Coins", canvas, 0, 0);
		GameObject packsExtra = Img("Packs_ExtraBG", canvas);
		// The packs extra background starts inactive, unlike the one on the second packs screen.
		packsExtra.SetActive(false);
		tPacks.Ttl = Img("Packs_Ttl", canvas); tPacks.BG = Img("Packs_BG", canvas); tPacks.Alpha = Img("Packs_Alpha", canvas);
		tPacks.Btn_Back = Img("Packs_Btn_Back", canvas, -1500); tPacks.TopBar = topBar; tPacks.PacksPanal = packsPanel;
		tPacks.Coins = packsCoins; tPacks.ExtraBG = packsExtra; tPacks.txt_PacksNewTitle = packsTitle;
		tPacks.txt_packs_ToalCons_top = Build.Text("Coins_Packs", packsCoins);
		GameObject packs1Ttl = Img("Packs1_Ttl", canvas, 0, 0);
		Build.Add<Text>(packs1Ttl).text = "Coin Packs";
		GameObject[] packs1 = Build.Many(5, i => Img("Pack" + (i + 1), canvas, 0, 0));
		GameObject packs1Coins = Img("Packs1_Coins", canvas, 0, 0);
		tPacks1.Ttl = packs1Ttl; tPacks1.BG = Img("Packs1_BG", canvas, 0, 0); tPacks1.Btn_Back = Img("Packs1_Btn_Back", canvas, -1500);
		tPacks1.TopBar = topBar; tPacks1.Icon = Img("Packs1_Icon", canvas, 0, 0); tPacks1.Pack1 = packs1[0];
		tPacks1.Pack2 = packs1[1]; tPacks1.Pack3 = packs1[2]; tPacks1.Pack4 = packs1[3];
		tPacks1.Pack5 = packs1[4]; tPacks1.Coins = packs1Coins; tPacks1.ExtraBG = Img("Packs1_ExtraBG", canvas, 0, 0);
		tPacks1.txt_TotalCoin_PacksUpgrade = Build.Text("Coins_Packs1", packs1Coins);
		Text[] packPrices = Build.Many(5, i => Build.Text("Price_" + ProductIds[i], packsPanel));
		// The first GetIdPriceTxt gets nine texts in ProductIds order: five pack prices on the
		// packs panel, then one on each store button for ProductIds[5] to [8]. Text i therefore
		// shows the price of ProductIds[i].
		Build.Add<GetIdPriceTxt>(packsPanel).txt_CostofIds = packPrices
			.Concat(new[] { noAds, allBikes, allMissions, allBoth }.Select((g, i) => Build.Text("Price_" + ProductIds[5 + i], g))).ToArray();
		// The second price reader sits on Pack1 and covers the five coin products, one text inside
		// each pack object.
		Build.Add<GetIdPriceTxt>(packs1[0]).txt_CostofIds = Build.Many(5, i => Build.Text("Price_" + ProductIds[i], packs1[i]));

		// MenuManager updates the menu and garage coin texts; the social and packs coin texts are
		// held only by their own tweens.
		mm.Text_TotalCoins = new[] { coinsMenuText, tUpg.txt_UpgateCoinsTotal_top };
		mm.txt_TotalCoins_menu = coinsMenuText;

		// Language flag, debug displays (FPS, HUD FPS, sample info, pickup value input).
		GameObject flag = Build.Obj("LanguageFlag", canvas);
		SpriteeObserver flagObserver = Build.Add<SpriteeObserver>(flag);
		// The flag shows its sprite through a SpriteRenderer, not a UI Image.
		flagObserver.targetImg = Build.Add<SpriteRenderer>(flag);
		flagObserver.sourceSprites = new[] { new Sprite { name = "Flag_EN" }, new Sprite { name = "Flag_ES" }, new Sprite { name = "Flag_FR" } };
		GameObject debug = Build.Obj("Debug", canvas);
		Build.Add<FPSDisplay>(debug);
		Build.Add<SampleInfo>(debug);
		GameObject hud = Build.Obj("HUDFPS", debug);
		Build.Add<GUIText>(hud);
		Build.Add<HUDFPS>(hud);
		GameObject pickup = Build.Obj("PickupInput", debug);
		Build.Add<InputFromUser>(pickup).mainInputField = Build.Add<InputField>(pickup);
	}

	// The services and sounds are kept across scenes (DontDestroyOnLoad); made only when missing, but
	// the menu scene holds the sounds, so they are made on each visit to it (SoundsManager keeps the first).
	public static void KeptObjects(bool soundsInScene = false)
	{
		// Each service is created only if no object in the scene has it yet, so services kept from
		// an earlier scene are not duplicated.
		if (!Has<AdsManager>())
		{
			AdsManager ads = Build.Add<AdsManager>(Build.Obj("AdsManager"));
			// The product list is built from the two parallel arrays, pairing each id with its
			// price by index. Achievement ids run from achievement_1 to achievement_10.
			ads.productIds = Build.Many(ProductIds.Length, i => new AdsManager.ProductID { id = ProductIds[i], price = ProductPrices[i] });
			ads.achievementIDs = Build.Many(10, i => "achievement_" + (i + 1));
		}
		if (!Has<Purchaser>())
			Build.Add<Purchaser>(Build.Obj("Purchaser"));
		if (!Has<PlayGameServicesHandler>())
			Build.Add<PlayGameServicesHandler>(Build.Obj("PlayGameServicesHandler"));
		if (!Has<FacebookHandler>())
			Build.Add<FacebookHandler>(Build.Obj("FacebookHandler"));
		// With soundsInScene true, a SoundsManager is always built even if one already exists.
		if (soundsInScene || !Has<SoundsManager>())
		{
			GameObject go = Build.Obj("SoundsManager");
			SoundsManager sm = Build.Add<SoundsManager>(go);
			sm.Sound_Menu = Sound("Sound_Menu", go, true);
			sm.Sound_PlayBg = Sound("Sound_PlayBg", go, true);
			sm.Sound_LC = Sound("Sound_LC", go);
			sm.Sound_LF = Sound("Sound_LF", go);
			sm.Sound_Button = Sound("Sound_Button", go);
			sm.Sound_Coin = Sound("Sound_Coin", go);
			sm.Sound_Horn = Sound("Sound_Horn", go);
			// The two hurt sounds are named Sound_Hurt1 and Sound_Hurt2.
			sm.Sounds_Hurt = Build.Many(2, i => Sound("Sound_Hurt" + (i + 1), go));
			// The count sounds play through one AudioSource: four clips, Count_0 to Count_3, each
			// 0.5 long.
			sm.CountSource = Sound("Sound_Count", go).GetComponent<AudioSource>();
			sm.CountSounds = Build.Many(4, i => new AudioClip { name = "Count_" + i, length = 0.5f });
		}
	}

	static bool Has<T>() where T : Component
	{
		// This is true when any object returned by EngineHost.SceneObjects has a T, wherever it
		// sits in the hierarchy.
		return EngineHost.SceneObjects().Any(g => g.GetComponent<T>() != null);
	}

	static GameObject Sound(string name, GameObject parent, bool loop = false)
	{
		GameObject go = Build.Obj(name, parent);
		Build.Add<AudioSource>(go).loop = loop;
		return go;
	}

	// An object with an Image at local x with scale s.
	static GameObject Img(string name, GameObject parent, float x = 0, float s = 1)
	{
		GameObject go = Build.Image(name, parent).gameObject;
		go.transform.localPosition = new Vector3(x, 0, 0);
		go.transform.localScale = new Vector3(s, s, 1);
		return go;
	}

	static GameObject Caption(GameObject go, string text)
	{
		// The caption is a child named after the object plus _Caption; the object itself is
		// returned so calls can nest.
		Build.Text(go.name + "_Caption", go, text);
		return go;
	}

	static T Observe<T>(T observer, params string[] strings) where T : Observer
	{
		// Returning the observer typed as T lets callers set textHolder in the same expression.
		observer.languageStrings = strings;
		return observer;
	}

	// One marker per choice; ControlsManager shows only the saved one.
	static GameObject[] Marks(GameObject parent, string what, params string[] choices)
	{
		// Every marker gets the same name, and only index 0 starts visible.
		return choices.Select((c, i) => Build.Text(what, parent, c, i == 0).gameObject).ToArray();
	}

	// A career mission entry: children 0 overlay, 1 locked icon, 2 title, 3 high score, 4 lock (LevelDetails reads them by index).
	static GameObject Mission(GameObject parent, int no)
	{
		GameObject go = Img("Mission_" + no, parent);
		Build.Add<Button>(go);
		// The five calls below must stay in this order because they set the child indices 0 to 4;
		// the Button added above is a component, not a child.
		Build.Image("Alpha", go);
		Build.Image("LockedIcon", go);
		Build.Text("Mission_" + no + "_Title", go, "Mission " + no);
		Build.Text("Mission_" + no + "_HighScore", go);
		Build.Image("Lock", go);
		Build.Add<LevelDetails>(go).MissionNo = no;
		return go;
	}

	static string Task(int i)
	{
		// For example, i = 1 gives "Overtake 11 vehicles", i = 7 gives 7 % 5 = 2 and "Earn 2750
		// points" (1000 + 1750), and i = 8 gives "Make 4 near miss combos" (3 + 8 / 5 = 4).
		switch (i % 5)
		{
			case 0: return "Reach the checkpoints before the time runs out";
			case 1: return "Overtake " + (10 + i) + " vehicles";
			case 2: return "Earn " + (1000 + 250 * i) + " points";
			case 3: return "Make " + (3 + i / 5) + " near miss combos";
			default: return "Escape the police chase";
		}
	}
}
