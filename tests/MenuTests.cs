// The menu side of the game, played as a player does: scene load, button calls, waits.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static float ScaleX(string name) { return World.Obj(name).transform.localScale.x; }

	/// <summary>
	/// A first start with empty prefs: 100 coins, mission 1 unlocked, a 0 high score stored for
	/// every mission key up to index 39, a ten-character bike string owning only the first bike,
	/// bike 1 selected and "000" upgrades for bike index 0. The 2 s run lets the menu's entry
	/// tweens finish, so the store button, top bar and title fill sit at their end values.
	/// </summary>
	[Fact]
	public void FirstRunSeedsDefaultsAndMenuAnimatesIn()
	{
		World.Start();
		EngineHost.Run(2f);
		Assert.Equal(100, World.Coins);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		Assert.Equal("111", PlayerPrefs.GetString(MyGamePrefs.Level_Details));
		Assert.True(PlayerPrefs.HasKey(MyGamePrefs.MissionHS[39]));
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.MissionHS[39]));
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		Assert.Equal("000", PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[0]));
		Assert.Equal("100", World.Label("Coins_Menu"));
		Assert.Equal(1f, ScaleX("Btn_Store"));
		Assert.Equal(0f, World.Obj("TopBar").transform.localPosition.x);
		Assert.Equal(1f, World.Obj("Ttl_3").GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void SavedProgressIsNotReseededOnTheNextVisit()
	{
		World.Start();
		// Coins and the bike string change after the first seeding and before the menu reloads. If
		// seeding ran on every load, they would read 100 and "1000000000" again.
		World.Coins = 40;
		PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "1100000000");
		EngineHost.LoadScene("Menu_MR");
		EngineHost.Run(1f);
		Assert.Equal("40", World.Label("Coins_Menu"));
		Assert.Equal("1100000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
	}

	[Fact]
	public void GarageBrowsesBikesAndSelectsOnlyOwnedOnes()
	{
		World.Start();
		World.Call("MenuManager.BtnAct_Play");
		// Back on the first bike leaves Scout shown.
		World.Call("UpgradeManager.BtnAct_BackBike");
		Assert.Equal("Scout", World.Label("Text_BikeName"));
		// Two Nexts reach bike 3, "Viper", which is not owned. Its price, video count and lock
		// show, and only its model is active. The saved selection stays 1, so browsing alone never
		// selects an unowned bike.
		World.Call("UpgradeManager.BtnAct_NextBike");
		World.Call("UpgradeManager.BtnAct_NextBike");
		EngineHost.Run(1f);
		Assert.Equal("Viper", World.Label("Text_BikeName"));
		Assert.Equal("500", World.Label("Text_BikePrice"));
		Assert.Equal("Watch 3 videos to Unlock", World.Label("Text_VideoCount"));
		Assert.True(ScaleX("BikeLock") > 0.9f);
		Assert.True(World.Obj("Bike_3").activeSelf && !World.Obj("Bike_1").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		// Back twice returns to the owned Scout, whose lock is scaled to 0.
		World.Call("UpgradeManager.BtnAct_BackBike");
		World.Call("UpgradeManager.BtnAct_BackBike");
		EngineHost.Run(1f);
		Assert.Equal("Scout", World.Label("Text_BikeName"));
		Assert.Equal(0f, ScaleX("BikeLock"));
	}

	[Fact]
	public void BuyingABikeTakesItsPriceAndSelectsIt()
	{
		World.Start();
		World.Coins = 1000;
		World.Call("MenuManager.BtnAct_Play");
		// Bike 3 is picked, then bought: 1000 − 500 leaves 500. Character index 2 of the bike
		// string turns to 1 ("1010000000"), and bike 3 becomes the selected bike. The 2.1 s run
		// lets both coin labels refresh.
		World.Call("UpgradeManager.Check_Bike 3");
		World.Call("UpgradeManager.Check_BikePurchase");
		EngineHost.Run(2.1f);
		Assert.Equal(500, World.Coins);
		Assert.Equal("1010000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		Assert.Equal("500", World.Label("Coins_Menu"));
		Assert.Equal("500", World.Label("Coins_Garage"));
	}

	[Fact]
	public void TooFewCoinsForABikeOpensTheCoinPacks()
	{
		World.Start();
		World.Call("MenuManager.BtnAct_Play");
		// Bike 4 costs more than the 100 seeded coins, so nothing is spent or unlocked. Instead
		// the coin-pack panel and its backdrop open, showing the coin count, while the bike
		// details panel scales to 0.
		World.Call("UpgradeManager.Check_Bike 4");
		World.Call("UpgradeManager.Check_BikePurchase");
		EngineHost.Run(1.5f);
		Assert.Equal(100, World.Coins);
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.True(World.Obj("Packs_ExtraBG").activeSelf);
		Assert.Equal(1f, ScaleX("PacksPanal"), 2);
		Assert.Equal("100", World.Label("Coins_Packs"));
		Assert.Equal(0f, ScaleX("Panel_BikeDetails"));
		// Closing the packs reverses this and brings the details panel back to 1.
		World.Call("Tween_Packs.Packs_Out");
		EngineHost.Run(1f);
		Assert.Equal(0f, ScaleX("PacksPanal"));
		Assert.Equal(1f, ScaleX("Panel_BikeDetails"));
	}

	[Fact]
	public void SharingUnlocksBike2After175Seconds()
	{
		World.Start();
		World.Call("MenuManager.BtnAct_Play");
		// One Next from the first bike reaches bike 2, whose purchase button shares instead of
		// charging; SocialShare records exactly one share.
		World.Call("UpgradeManager.BtnAct_NextBike");
		World.Call("UpgradeManager.Check_BikePurchase");
		Assert.Single(SocialShare.Shared);
		// The unlock lands between 1.5 s and 1.8 s after the share. Bike string index 1 turns to
		// 1, bike 2 is selected and coins stay at 100.
		EngineHost.Run(1.5f);
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		EngineHost.Run(0.3f);
		Assert.Equal("1100000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		Assert.Equal(100, World.Coins);
	}

	[Fact]
	public void VideosCountDownThenUnlockTheBike()
	{
		World.Start();
		World.Call("MenuManager.BtnAct_Play");
		World.Call("UpgradeManager.Check_Bike 3");
		// Each call counts one watched video: the label falls from 3 to 2 after the first. The
		// third call unlocks and selects bike 3 with no coins spent.
		World.Call("UpgradeManager.Check_videoButtonPurchase");
		Assert.Equal("Watch 2 videos to Unlock", World.Label("Text_VideoCount"));
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		World.Call("UpgradeManager.Check_videoButtonPurchase");
		World.Call("UpgradeManager.Check_videoButtonPurchase");
		Assert.Equal(3, AdNetworkRewardedVideo.WatchedCount);
		Assert.Equal("1010000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_Bike));
		Assert.Equal(100, World.Coins);
	}

	[Fact]
	public void UpgradesRaiseOneDigitTakeCoinsAndRefreshBars()
	{
		World.Start();
		World.Coins = 1000;
		World.Call("MenuManager.BtnAct_Play");
		// Power is bought twice (50, then 150), and handling and braking once at 50 each. So 1000
		// − 300 = 700 coins, and bike 0's upgrade string goes from "000" to "211". The next power
		// price is 300, and the green power bar fills 50 of 200, which is 0.25.
		World.Call("UpgradeManager.Check_PurchasePower");
		World.Call("UpgradeManager.Check_PurchasePower");
		World.Call("UpgradeManager.Check_PurchaseHandling");
		World.Call("UpgradeManager.Check_PurchaseBraking");
		EngineHost.Run(2.1f);
		Assert.Equal("211", PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[0]));
		Assert.Equal(1000 - 50 - 150 - 50 - 50, World.Coins);
		Assert.Equal("50/55", World.Label("Text_PowerValue"));
		Assert.Equal("40/50", World.Label("Text_HandlingValue"));
		Assert.Equal("35/45", World.Label("Text_BrakingValue"));
		Assert.Equal("300", World.Label("Text_PowerPrice"));
		Assert.Equal("150", World.Label("Text_HandlingPrice"));
		Assert.Equal(50 / 200f, World.Obj("Bar_PowerGreen").GetComponent<Image>().fillAmount, 3);
		Assert.Equal("700", World.Label("Coins_Menu"));
	}

	[Fact]
	public void RideSetupLoadsTheChosenThemeThroughLoading()
	{
		World.Start();
		World.Call("MenuManager.BtnAct_Play");
		// Next moves the garage to unowned bike 2, yet the mode screen still names Scout: it shows
		// the selected bike, not the one browsed.
		World.Call("UpgradeManager.BtnAct_NextBike");
		World.Call("MenuManager.BtnAct_NextUpgrade");
		Assert.Equal("Scout", World.Label("Text_ModeBikeName"));
		// Mode 3, way 2, theme 2 and time 3 read back as Time Trial, Two Way, Highway and Night,
		// and way 2 clears IsSingleWay.
		World.Call("MenuManager.Check_Mode 3");
		World.Call("MenuManager.Check_WayMode 2");
		World.Call("MenuManager.Check_ModeNext");
		World.Call("MenuManager.Check_Theme 2");
		World.Call("MenuManager.Check_ThemeTime 3");
		EngineHost.Run(1.5f);
		Assert.Equal("Time Trial", World.Label("Sel_Mode"));
		Assert.Equal("Two Way", World.Label("Sel_Way"));
		Assert.Equal("Highway", World.Label("Sel_Theme"));
		Assert.Equal("Night", World.Label("Sel_Time"));
		Assert.Equal(1f, ScaleX("Panel_Highway"), 2);
		Assert.False(MyGamePrefs.IsSingleWay);
		// Load_Theme saves the mode and goes to the Loading scene first; 0.1 s later the chosen
		// theme and time give HighWay_Night.
		World.Call("MenuManager.Load_Theme");
		Assert.Equal("Loading", EngineHost.CurrentScene);
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
		EngineHost.Run(0.1f);
		Assert.Equal("HighWay_Night", EngineHost.CurrentScene);
	}

	[Fact]
	public void CareerShowsMissionsAndLoadsTheChosenOne()
	{
		World.Start();
		// Three missions are unlocked, and 777 is stored at high-score index 1, which the career
		// screen shows as mission 2's.
		PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 3);
		PlayerPrefs.SetInt(MyGamePrefs.MissionHS[1], 777);
		EngineHost.LoadScene("Menu_MR");
		EngineHost.Run(1f);
		World.Call("MenuManager.BtnAct_NextUpgrade");
		World.Call("MenuManager.Check_Mode 1");
		World.Call("MenuManager.Check_ModeNext");
		EngineHost.Run(1.2f);
		// The newest unlocked mission, 3, is preselected with a yellow title, its task and a
		// 750-coin reward.
		Assert.Equal("Mission 3", World.Label("Text_MissionNo"));
		Assert.Equal("Earn 1500 points", World.Label("Text_Task1"));
		Assert.Equal("Complete the Mission To Get 750 Coins", World.Label("Text_Task2"));
		Assert.Equal(Color.yellow, World.Obj("Mission_3_Title").GetComponent<Text>().color);
		// Choosing the cleared mission 2 shows the 50-coin reward and its stored score, and moves
		// the yellow title from 3 to 2.
		World.Call("MenuManager.Assign_Level 2");
		EngineHost.Run(1.2f);
		Assert.Equal("Complete the Mission To Get 50 Coins", World.Label("Text_Task2"));
		Assert.Equal("High Score\n777", World.Label("Mission_2_HighScore"));
		Assert.Equal(Color.yellow, World.Obj("Mission_2_Title").GetComponent<Text>().color);
		Assert.Equal(Color.white, World.Obj("Mission_3_Title").GetComponent<Text>().color);
		// Unlocked mission 3 has its fifth child hidden. Mission 4, past the unlock count, shows
		// that child and has its button disabled.
		Assert.False(World.Obj("Mission_3").transform.GetChild(4).gameObject.activeSelf);
		Assert.True(World.Obj("Mission_4").transform.GetChild(4).gameObject.activeSelf);
		Assert.False(World.Obj("Mission_4").GetComponent<Button>().enabled);
		// After these two calls, the ride loads SnowLand_Day, saves mission 2 as the selected
		// mission and sets way type 1.
		World.Call("MenuManager.Load_Mission 311");
		World.Call("MenuManager.Load_GameForMissions");
		EngineHost.Run(0.1f);
		Assert.Equal("SnowLand_Day", EngineHost.CurrentScene);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo));
		Assert.Equal(1, MyGamePrefs.Sel_WayType);
	}

	[Fact]
	public void StoreAndPacksSlideInAndOutWithPrices()
	{
		World.Start();
		// Store_In brings the bike-unlock panel to full scale with the no-ads button usable.
		// Store_Out together with Packs1 In swaps it for the pack list, where Pack5 ends at 0.8
		// and labels show coins and store prices. Each 1.5–1.7 s run lets both tweens of a swap
		// end.
		World.Call("Tween_Store.Store_In");
		EngineHost.Run(1.5f);
		Assert.Equal(1f, ScaleX("Panel_UnlockBikes"), 2);
		Assert.True(World.Obj("Btn_NoAds").GetComponent<Button>().interactable);
		World.Call("Tween_Store.Store_Out");
		World.Call("Tween_Packs1.Packs_In");
		EngineHost.Run(1.7f);
		Assert.Equal(0f, ScaleX("Panel_UnlockBikes"));
		Assert.Equal(0.8f, ScaleX("Pack5"), 2);
		Assert.Equal("100", World.Label("Coins_Packs1"));
		Assert.Equal("$0.99", World.Label("Price_coins_2000"));
		Assert.Equal("$2.99", World.Label("Price_no_ads"));
		World.Call("Tween_Packs1.Packs_Out");
		// The second swap, to the other packs panel, scales Pack5 back to 0.
		World.Call("Tween_Packs.Packs_In");
		EngineHost.Run(1.7f);
		Assert.Equal(0f, ScaleX("Pack5"));
		Assert.Equal(1f, ScaleX("PacksPanal"), 2);
	}

	[Fact]
	public void ServiceButtonsOpenLinksShareAndShowPlayGames()
	{
		World.Start();
		// The three link buttons open the more-games URL, the rate URL and a fixed page, recorded
		// by EngineHost in call order.
		World.Call("BuyProducts.BtnActToGo Btn_moreGames");
		World.Call("BuyProducts.BtnActToGo Rate");
		World.Call("BuyProducts.BtnActToGo Lc_like");
		Assert.Equal(new[] { AdsManager.Instance.moreGamesURL, AdsManager.Instance.rateURL, "https://www.facebook.com/examplestudiopage/" }, EngineHost.OpenedURLs);
		World.Call("BuyProducts.BtnActToGo Share_fb");
		Assert.Single(SocialShare.Shared);
		// The achievements button signs in to PlayGames when needed, which also flips the sign-in
		// label; the leaderboard leaves the player signed in.
		World.Call("BuyProducts.BtnActToGo Achvements");
		Assert.True(PlayGames.IsAuthenticated);
		Assert.Equal("Sign Out", World.Label("SignIn_Caption"));
		World.Call("BuyProducts.BtnActToGo LeaderBoard");
		Assert.True(PlayGames.IsAuthenticated);
	}

	[Fact]
	public void SignInAndOutTurnTheLabel()
	{
		World.Start();
		Assert.Equal("Sign In", World.Label("SignIn_Caption"));
		// The same button toggles: the first press signs in and shows "Sign Out", and the second
		// signs out and shows "Sign In".
		World.Call("BuyProducts.BtnActToGo SinInBtn");
		Assert.Equal("Sign Out", World.Label("SignIn_Caption"));
		World.Call("BuyProducts.BtnActToGo SinInBtn");
		Assert.Equal("Sign In", World.Label("SignIn_Caption"));
		Assert.False(PlayGames.IsAuthenticated);
	}

	[Fact]
	public void SignedInStateSurvivesAReturnToTheMenu()
	{
		World.Start();
		World.Call("BuyProducts.BtnActToGo SinInBtn");
		// The reloaded menu reads the signed-in state back and labels the button "Sign Out".
		EngineHost.LoadScene("Menu_MR");
		EngineHost.Run(1f);
		Assert.Equal("Sign Out", World.Label("SignIn_Caption"));
	}

	[Fact]
	public void Free500AddsToTheCoinLabel()
	{
		World.Start();
		// 500 is added to the seeded 100; the 2.1 s run lets the menu label catch up.
		World.Call("BuyProducts.BtnActToGo Free500");
		EngineHost.Run(2.1f);
		Assert.Equal(600, World.Coins);
		Assert.Equal("600", World.Label("Coins_Menu"));
	}

	[Fact]
	public void SocialPanelShowsCoinsAndRefreshesTheMenuLabel()
	{
		World.Start();
		EngineHost.Run(1f);
		World.Call("MenuManager.Social_In");
		EngineHost.Run(1.1f);
		Assert.Equal("100", World.Label("Coins_Social"));
		// While the social panel is in, Play is scaled to 0.
		Assert.Equal(0f, ScaleX("Btn_Play"));
		// Coins changed while the panel is open appear on the menu after Social_Out, so closing
		// the panel rereads the coin count.
		World.Coins = 350;
		World.Call("MenuManager.Social_Out");
		EngineHost.Run(1.1f);
		Assert.Equal("350", World.Label("Coins_Menu"));
		Assert.Equal(0f, ScaleX("Content_Social"));
	}

	[Fact]
	public void OptionsShowControlsAndToggleSound()
	{
		World.Start();
		World.Call("MenuManager.BtnAct_Opt");
		EngineHost.Run(1.2f);
		Assert.Equal(1f, ScaleX("Panel_About"), 2);
		// Tab 3 plus Controls_In replaces the about panel with the controls tab and turns that
		// tab's caption black.
		World.Call("MenuManager.Check_OptBtns 3");
		World.Call("Tween_Opt.Controls_In");
		// Steering type 2 is saved and shows "Handle" steering with "Button" acceleration.
		World.Call("ControlsManager.Set_SteeringType 2");
		EngineHost.Run(0.6f);
		Assert.Equal(0f, ScaleX("Panel_About"));
		Assert.Equal(Color.black, World.Obj("Tab_Controls_Caption").GetComponent<Text>().color);
		Assert.Equal("Handle", World.Label("Steer"));
		Assert.Equal("Button", World.Label("Accel"));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.SteeringType));
		// The sound button pauses AudioListener and saves "Off" under the key named by
		// SoundBtn.SoundString. The reloaded menu restores both, and a second press turns sound
		// back on at volume 1.
		World.Call("SoundBtn.SoundBtnAct");
		Assert.Equal("Sound Off", World.Label("Sound_Caption"));
		Assert.True(AudioListener.pause);
		Assert.Equal("Off", PlayerPrefs.GetString(World.Find<SoundBtn>().SoundString));
		EngineHost.LoadScene("Menu_MR");
		EngineHost.Run(1f);
		Assert.Equal("Sound Off", World.Label("Sound_Caption"));
		Assert.True(AudioListener.pause);
		World.Call("SoundBtn.SoundBtnAct");
		Assert.Equal("Sound ON", World.Label("Sound_Caption"));
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void EnergyRefillsLiveAndOpensTheDailyMissionWhenFull()
	{
		World.Start();
		// Energy starts at 1 of 5 and gains one point within 61 s, which is saved to prefs. The
		// daily mission button stays locked until energy is full.
		Assert.Equal("1/5", World.Label("Text_Energy"));
		EngineHost.Run(61f);
		Assert.Equal("2/5", World.Label("Text_Energy"));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.PlayerEnergy));
		Assert.False(World.Find<DailyMissions>().Btn_DailyMission.interactable);
		// At 5/5 the "more in" label is empty, the daily button is usable and daily mission 1 is
		// selected. Playing it loads City_Day with mode 5.
		PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, 5);
		EngineHost.LoadScene("Menu_MR");
		EngineHost.Run(1f);
		Assert.Equal("5/5", World.Label("Text_Energy"));
		Assert.Equal("", World.Label("Energy_MoreIn"));
		Assert.True(World.Find<DailyMissions>().Btn_DailyMission.interactable);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_DailyMission));
		World.Call("DailyMissions.Play_DailyMission");
		EngineHost.Run(0.1f);
		Assert.Equal("City_Day", EngineHost.CurrentScene);
		Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
	}

	[Fact]
	public void MissionSelectSceneStartsTheChosenMission()
	{
		// The Mission button swaps the panels and saves mode 1. Level 3 then loads GameNew_Dummy,
		// saves mission 3 and turns on the career level manager holding mission 3.
		World.Start("MissionSelect");
		World.Call("DummyMissionSelect.MissionSelect Mission");
		Assert.True(World.Obj("Panel_MissionLevels").activeSelf);
		Assert.False(World.Obj("Panel_MissionSelect").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
		World.Call("DummyMissionSelect.SelectLevels 3");
		EngineHost.Run(0.1f);
		Assert.Equal("GameNew_Dummy", EngineHost.CurrentScene);
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.Selected_MissionNo));
		Assert.True(World.Obj("LevelManager_Missions").activeSelf);
		Assert.Equal(3, LevelManager.myScript.Selected_Mission);
	}

	[Fact]
	public void MissionSelectDailyThenBack()
	{
		World.Start("MissionSelect");
		// The Daily button saves mode 5. Back swaps the panels but leaves mode 5 in place, so
		// level 4 then runs under the daily level manager.
		World.Call("DummyMissionSelect.MissionSelect DailyMission");
		Assert.True(World.Obj("Panel_DailyLevels").activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Selected_GameMode));
		World.Call("DummyMissionSelect.MissionSelect Back");
		Assert.False(World.Obj("Panel_DailyLevels").activeSelf);
		Assert.True(World.Obj("Panel_MissionSelect").activeSelf);
		World.Call("DummyMissionSelect.SelectLevels 4");
		EngineHost.Run(0.1f);
		Assert.True(World.Obj("LevelManager_DailyMissions").activeSelf);
		Assert.Equal(4, LevelManager.myScript.Selected_Mission);
	}
}
