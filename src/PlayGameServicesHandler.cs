using System;
using UnityEngine;

/// <summary>
/// Signs the player in and out of Play Games, unlocks achievements, posts scores and opens the
/// achievements and leaderboard views. A view asked for while signed out signs in first and
/// then opens.
/// </summary>
public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;

	/// <summary>Raised with the new state whenever the player signs in or out.</summary>
	public static event Action<bool> PlayGamesSignInEvent;

	/// <summary>The leaderboard a score goes to when no id is given.</summary>
	public string leaderboardID = "leaderboard_total_coins";

	SignInEvent afterSignIn = SignInEvent.None;
	string afterSignInBoard;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public bool IsSignedIn()
	{
		return PlayGames.IsAuthenticated;
	}

	public void PlayGamesButtonClick()
	{
		if (IsSignedIn())
		{
			PlayGames.SignOut();
			if (PlayGamesSignInEvent != null)
				PlayGamesSignInEvent(false);
		}
		else
			SignIn();
	}

	void SignIn()
	{
		PlayGames.SignIn(success =>
		{
			if (PlayGamesSignInEvent != null)
				PlayGamesSignInEvent(success);
			SignInEvent pending = afterSignIn;
			afterSignIn = SignInEvent.None;
			if (!success)
				return;
			if (pending == SignInEvent.Achievement)
				ShowAcheivements();
			else if (pending == SignInEvent.LeaderBoard)
				ShowLeaderBoard(afterSignInBoard);
		});
	}

	public void ShowAcheivements()
	{
		if (IsSignedIn())
			PlayGames.ShowAchievementsUI();
		else
		{
			afterSignIn = SignInEvent.Achievement;
			SignIn();
		}
	}

	/// <summary>A null id shows every leaderboard.</summary>
	public void ShowLeaderBoard(string id)
	{
		if (IsSignedIn())
			PlayGames.ShowLeaderboardUI(id);
		else
		{
			afterSignIn = SignInEvent.LeaderBoard;
			afterSignInBoard = id;
			SignIn();
		}
	}

	/// <summary>Unlocks AdsManager's achievementIDs[index].</summary>
	public void UnlockAchievement(int index)
	{
		if (AdsManager.Instance)
			UnlockAchievement(AdsManager.Instance.achievementIDs[index]);
	}

	public void UnlockAchievement(string id)
	{
		PlayGames.UnlockAchievement(id);
	}

	/// <summary>A null id posts to leaderboardID.</summary>
	public void PushScoreToLeaderBoard(long score, string id)
	{
		PlayGames.ReportScore(score, id ?? leaderboardID);
	}
}
