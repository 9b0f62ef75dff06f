using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Kept across scenes. Shows interstitials on the menu, level complete and level fail pages
/// (none once no ads is bought), plays rewarded videos and grants their rewards, and holds the
/// product and achievement ids the other service scripts read.
/// </summary>
public class AdsManager : MonoBehaviour
{
	[System.Serializable]
	public class ProductID
	{
		public string id;
		/// <summary>The price the store lists for this product.</summary>
		public string price;
	}

	public static AdsManager Instance;

	/// <summary>
	/// Nine products in BuyProducts order: five coin packs, no ads, all bikes, all missions,
	/// all bikes and missions.
	/// </summary>
	public ProductID[] productIds;
	public string[] achievementIDs;
	public string interstitialID = "interstitial";
	public float levelCompleteAdDelay = 1f;
	public float levelFailAdDelay = 1f;
	public string rateURL = "https://play.google.com/store/apps/details?id=com.example.bikeracing";
	public string moreGamesURL = "https://play.google.com/store/apps/developer?id=ExampleStudio";
	/// <summary>Every shareDialogEvery-th (rateDialogEvery-th) completed level asks to share (rate).</summary>
	public int shareDialogEvery = 5;
	public int rateDialogEvery = 3;

	public static string NoAdsPref = "NoAdsPurchased";

	/// <summary>The share or rate question shown with OnGUI, None when none is up.</summary>
	public AlertType CurrentAlert;

	IInterstitialClient interstitial;
	AdNetworkRewardedVideo rewardedVideo;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);

		interstitial = new AdNetworkInterstitial();
		interstitial.CreateInterstitialAd(interstitialID);
		interstitial.OnAdClosed += (sender, args) => interstitial.LoadAd(new AdRequest());
		interstitial.LoadAd(new AdRequest());
		rewardedVideo = new AdNetworkRewardedVideo();
	}

	public bool isPurchasedNoads()
	{
		return PlayerPrefs.GetInt(NoAdsPref, 0) == 1;
	}

	public void SetStatus(ReachedPage page, int levelNumber)
	{
		if (isPurchasedNoads())
			return;
		switch (page)
		{
			case ReachedPage.Menu:
			case ReachedPage.LevelComplete:
			case ReachedPage.LevelFail:
				if (interstitial.IsLoaded())
					interstitial.ShowInterstitial();
				else
					interstitial.LoadAd(new AdRequest());
				break;
		}
	}

	public void SetStatusWithDelay(ReachedPage page, float delay, int levelNumber)
	{
		StartCoroutine(StatusAfter(page, delay, levelNumber));
	}

	IEnumerator StatusAfter(ReachedPage page, float delay, int levelNumber)
	{
		yield return new WaitForSeconds(delay);
		SetStatus(page, levelNumber);
	}

	public void ShowRewardedVideo(RewardType rewardType)
	{
		rewardedVideo.Show(success =>
		{
			if (success)
				GiveReward(rewardType);
		});
	}

	void GiveReward(RewardType rewardType)
	{
		switch (rewardType)
		{
			case RewardType.Coins:
				AddCoins(500);
				break;
			case RewardType.coins1000:
				AddCoins(1000);
				break;
			case RewardType.Unlock:
				if (UpgradeManager.myScript)
					UpgradeManager.myScript.VideoSucces_UnlockCar();
				break;
			case RewardType.WatchToResume:
				if (GameManager.myScript && GameManager.myScript.WatchVideoToResumePanal)
					GameManager.myScript.WatchVideoToResumePanal.WatchSuccess();
				break;
			case RewardType.DoubleReward:
				if (ScoreManager.myScript)
				{
					// The level's coins are added once more; the button goes so it cannot double twice.
					AddCoins(ScoreManager.myScript.Coins_Total);
					ScoreManager.myScript.Total_lc_Coins.text = PlayerPrefs.GetInt(MyGamePrefs.Total_Coins).ToString();
					ScoreManager.myScript.DoubleReward_TxtUpdate(ScoreManager.myScript.Coins_Total * 2);
					if (Tween_LC.myScript && Tween_LC.myScript.Btn_Doublereward)
						Tween_LC.myScript.Btn_Doublereward.SetActive(false);
				}
				break;
		}
	}

	/// <summary>Adds to the saved coin total and refreshes the menu's coin labels when on the menu.</summary>
	public void AddCoins(int coins)
	{
		PlayerPrefs.SetInt(MyGamePrefs.Total_Coins, PlayerPrefs.GetInt(MyGamePrefs.Total_Coins) + coins);
		if (MenuManager.myScript)
			MenuManager.myScript.Check_Coins();
	}

	public void ShowMoreGames()
	{
		Application.OpenURL(moreGamesURL);
	}

	public void RateGame()
	{
		Application.OpenURL(rateURL);
	}

	public void ShowShareDialog(int levelNumber)
	{
		if (CurrentAlert == AlertType.None && shareDialogEvery > 0 && levelNumber % shareDialogEvery == 0)
			CurrentAlert = AlertType.Share;
	}

	public void ShowRateDialog(int levelNumber)
	{
		if (CurrentAlert == AlertType.None && rateDialogEvery > 0 && levelNumber % rateDialogEvery == 0)
			CurrentAlert = AlertType.Rate;
	}

	void OnGUI()
	{
		if (CurrentAlert == AlertType.Share)
		{
			GUILayout.Label("Enjoying the game? Share it with your friends.");
			if (GUILayout.Button("Share"))
			{
				CurrentAlert = AlertType.None;
				if (FacebookHandler.Instance)
					FacebookHandler.Instance.Share();
			}
			else if (GUILayout.Button("Later"))
				CurrentAlert = AlertType.None;
		}
		else if (CurrentAlert == AlertType.Rate)
		{
			GUILayout.Label("Enjoying the game? Please rate it.");
			if (GUILayout.Button("Rate"))
			{
				CurrentAlert = AlertType.None;
				RateGame();
			}
			else if (GUILayout.Button("Later"))
				CurrentAlert = AlertType.None;
		}
	}
}
