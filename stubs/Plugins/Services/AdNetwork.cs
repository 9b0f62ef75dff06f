// Stand-in for the ad network SDK: an interstitial client that loads at once and, when shown,
// opens and closes at once and is counted; and a rewarded video that plays to its end at once
// and reports its reward to the caller. No network, no real ads.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdNetworkInterstitial : IInterstitialClient
{
	/// <summary>Interstitials shown by every client since the program started.</summary>
	public static int ShownCount;

	public event EventHandler<EventArgs> OnAdLoaded;
	public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
	public event EventHandler<EventArgs> OnAdOpening;
	public event EventHandler<EventArgs> OnAdClosed;
	public event EventHandler<EventArgs> OnAdLeavingApplication;

	string adUnitId;
	bool loaded;

	public void CreateInterstitialAd(string adUnitId)
	{
		this.adUnitId = adUnitId;
	}

	public void LoadAd(AdRequest request)
	{
		loaded = true;
		if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
	}

	public bool IsLoaded()
	{
		return loaded;
	}

	public void ShowInterstitial()
	{
		if (!loaded) return;
		loaded = false;
		ShownCount++;
		Console.WriteLine("[Ads] interstitial " + adUnitId + " shown (" + ShownCount + ")");
		if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
		if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
	}

	public void DestroyInterstitial()
	{
		loaded = false;
	}
}

public class AdNetworkRewardedVideo
{
	/// <summary>Rewarded videos played to their end since the program started.</summary>
	public static int WatchedCount;

	/// <summary>Plays the video to its end at once and reports the reward (true) to onFinished.</summary>
	public void Show(Action<bool> onFinished)
	{
		WatchedCount++;
		Console.WriteLine("[Ads] rewarded video watched (" + WatchedCount + ")");
		onFinished(true);
	}
}
