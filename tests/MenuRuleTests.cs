// The rules the menu rests on: prices, upgrade limits, energy refill, level decoding, the store.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuRuleTests
{
	// Back to the menu with what the test saved (as a player returning to it).
	static void Reload()
	{
		EngineHost.LoadScene("Menu_MR");
		EngineHost.Run(1f);
	}

	[Fact]
	public void APriceEqualToTheCoinTotalBuysNothing()
	{
		World.Start();
		World.Coins = 500;
		// As the test name says, bike 3 costs exactly 500 and the first power upgrade exactly 50,
		// so both purchases must be refused and the coins left unchanged.
		World.Call("MenuManager.BtnAct_Play");
		World.Call("UpgradeManager.Check_Bike 3");
		World.Call("UpgradeManager.Check_BikePurchase");
		// One character per bike; only the first bike is unlocked, so the string must be
		// unchanged.
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(500, World.Coins);
		World.Coins = 50;
		World.Call("UpgradeManager.Check_Bike 1");
		World.Call("UpgradeManager.Check_PurchasePower");
		Assert.Equal("000", PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[0]));
		Assert.Equal(50, World.Coins);
	}

	[Fact]
	public void UpgradeDigitsStopAt3()
	{
		World.Start();
		World.Coins = 100000;
		// One digit each for the power, handling and braking of bike 0: power at 2, and the other
		// two already at the cap of 3.
		PlayerPrefs.SetString(MyGamePrefs.Bike_UpgradePHB[0], "233");
		World.Call("MenuManager.BtnAct_Play");
		World.Call("UpgradeManager.Check_PurchasePower");
		// Raising power from 2 to 3 costs 300; the later calls find every digit at 3 and charge
		// nothing.
		Assert.Equal(100000 - 300, World.Coins);
		World.Call("UpgradeManager.Check_PurchasePower");
		World.Call("UpgradeManager.Check_PurchaseHandling");
		World.Call("UpgradeManager.Check_PurchaseBraking");
		EngineHost.Run(1f);
		Assert.Equal("333", PlayerPrefs.GetString(MyGamePrefs.Bike_UpgradePHB[0]));
		Assert.Equal(100000 - 300, World.Coins);
		Assert.Equal("55/55", World.Label("Text_PowerValue"));
		Assert.Equal("", World.Label("Text_PowerPrice"));
		Assert.Equal("MAX", World.Label("Power_Full"));
	}

	// Energy 1 of 5, one unit per 60 s; the last quit was secondsAgo.
	[Theory]
	[InlineData(30, "1/5")]
	[InlineData(150, "3/5")]
	[InlineData(1000, "5/5")]
	public void EnergyRefillsOfflineUpToTheCap(int secondsAgo, string shown)
	{
		World.Start();
		// Worked values: 150 s at one unit per 60 s adds 2 to the stored 1, giving 3/5; 1000 s
		// would add 16, but the total stops at 5; 30 s adds nothing.
		PlayerPrefs.SetString(MyGamePrefs.EnergyTime, DateTime.Now.AddSeconds(-secondsAgo).ToBinary().ToString());
		PlayerPrefs.SetInt(MyGamePrefs.PlayerEnergy, 1);
		Reload();
		Assert.Equal(shown, World.Label("Text_Energy"));
		// The refilled amount is also saved, and the bar fill is energy over 5, e.g. 3/5 = 0.6.
		Assert.Equal(shown[0] - '0', PlayerPrefs.GetInt(MyGamePrefs.PlayerEnergy));
		Assert.Equal((shown[0] - '0') / 5f, World.Obj("EnergyBar").GetComponent<Image>().fillAmount, 3);
	}

	[Theory]
	[InlineData("111", "City_Day", 1)]
	[InlineData("222", "HighWay_Evng", 2)]
	[InlineData("232", "HighWay_Night", 2)]
	[InlineData("331", "SnowLand_Night", 1)]
	[InlineData("412", "Desert_Day", 2)]
	public void LevelDetailsDecodeToTheThemeScene(string details, string scene, int way)
	{
		World.Start();
		// Set to the other way type first, so the later assertion proves the loader wrote it from
		// the last digit of the details.
		MyGamePrefs.Sel_WayType = 3 - way;
		World.Call("MenuManager.Load_Mission " + details);
		World.Call("MenuManager.Load_GameForMissions");
		// From the data, the first digit picks the theme (1 City, 2 HighWay, 3 SnowLand, 4 Desert)
		// and the middle one the time of day; the Loading scene comes first, and the target scene
		// follows 0.1 s later.
		Assert.Equal("Loading", EngineHost.CurrentScene);
		Assert.Equal(scene, LoadingManager.SceneName);
		Assert.Equal(way, MyGamePrefs.Sel_WayType);
		EngineHost.Run(0.1f);
		Assert.Equal(scene, EngineHost.CurrentScene);
	}

	[Fact]
	public void LevelDetailsOutsideTheThemesLoadNothing()
	{
		World.Start();
		// A first digit of 5 matches no theme, so no scene name is set and the menu stays loaded.
		World.Call("MenuManager.Load_Mission 511");
		World.Call("MenuManager.Load_GameForMissions");
		EngineHost.Run(0.1f);
		Assert.Equal("Menu_MR", EngineHost.CurrentScene);
		Assert.Null(LoadingManager.SceneName);
	}

	[Fact]
	public void TheUnpaidStoreGrantsNothing()
	{
		World.Start();
		World.Call("Tween_Store.Store_In");
		// Without PayForTests, neither products 0 to 8 nor the unlock button grant anything, and
		// the coins stay at their starting 100.
		for (int i = 0; i < 9; i++)
			World.Call("BuyProducts.BuyYourID " + i);
		World.Call("BuyProducts.BtnActToGo Btn_Unlock");
		EngineHost.Run(2.1f);
		Assert.Equal(100, World.Coins);
		Assert.Equal("100", World.Label("Coins_Menu"));
		Assert.Equal(0, PlayerPrefs.GetInt(AdsManager.NoAdsPref));
		Assert.Equal("1000000000", PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		Assert.True(World.Obj("Btn_NoAds").GetComponent<Button>().interactable);
	}

	// Products: 0-4 coin packs, 5 no ads, 6 all bikes, 7 all missions, 8 bikes and missions.
	[Theory]
	[InlineData(0, 2100, 0, "1000000000", 1)]
	[InlineData(5, 100, 1, "1000000000", 1)]
	[InlineData(6, 100, 0, "1111111111", 1)]
	[InlineData(7, 100, 0, "1000000000", 40)]
	[InlineData(8, 100, 0, "1111111111", 40)]
	public void APaidPurchaseGrantsItsProduct(int product, int coins, int noAds, string bikes, int missions)
	{
		World.Start();
		// With payments accepted, product 0 adds 2000 to the starting 100 coins, and the buttons
		// for owned products turn non-interactive.
		BillingStore.PayForTests = true;
		World.Call("Tween_Store.Store_In");
		World.Call("BuyProducts.BuyYourID " + product);
		EngineHost.Run(2.1f);
		Assert.Equal(coins, World.Coins);
		Assert.Equal(coins.ToString(), World.Label("Coins_Menu"));
		Assert.Equal(noAds, PlayerPrefs.GetInt(AdsManager.NoAdsPref));
		Assert.Equal(noAds == 0, World.Obj("Btn_NoAds").GetComponent<Button>().interactable);
		Assert.Equal(bikes, PlayerPrefs.GetString(MyGamePrefs.Unlkd_Bikes));
		Assert.Equal(bikes != "1111111111", World.Obj("Btn_UnlockAll_Bikes").GetComponent<Button>().interactable);
		Assert.Equal(missions, PlayerPrefs.GetInt(MyGamePrefs.Unlkd_Missions));
		// The fifth child of Mission_40 stays active only while fewer than 40 missions are
		// unlocked.
		Assert.Equal(missions < 40, World.Obj("Mission_40").transform.GetChild(4).gameObject.activeSelf);
	}

	[Fact]
	public void NoAdsStopsTheMenuInterstitial()
	{
		World.Start();
		// One interstitial is shown when the menu first opens; after no ads is bought, reopening
		// the menu shows none, so the count stays at 1.
		Assert.Equal(1, AdNetworkInterstitial.ShownCount);
		BillingStore.PayForTests = true;
		World.Call("BuyProducts.BuyYourID 5");
		Reload();
		Assert.Equal(1, AdNetworkInterstitial.ShownCount);
	}
}
