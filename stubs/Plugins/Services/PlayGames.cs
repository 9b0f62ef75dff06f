// Stand-in for the Play Games sign-in/achievements/leaderboard SDK: a local player signs in and
// out; while signed in, unlocked achievements and the best score per leaderboard are kept; the
// achievements and leaderboard views print them to the console.
using System;
using System.Collections.Generic;

public static class PlayGames
{
	public static bool IsAuthenticated;
	public static readonly HashSet<string> Achievements = new HashSet<string>();
	public static readonly Dictionary<string, long> BestScores = new Dictionary<string, long>();

	/// <summary>Signed out, nothing kept (for tests).</summary>
	public static void Reset()
	{
		IsAuthenticated = false;
		Achievements.Clear();
		BestScores.Clear();
	}

	public static void SignIn(Action<bool> onResult)
	{
		IsAuthenticated = true;
		Console.WriteLine("[PlayGames] signed in");
		onResult(true);
	}

	public static void SignOut()
	{
		IsAuthenticated = false;
		Console.WriteLine("[PlayGames] signed out");
	}

	/// <summary>False when no player is signed in.</summary>
	public static bool UnlockAchievement(string id)
	{
		if (!IsAuthenticated) return false;
		Achievements.Add(id);
		return true;
	}

	/// <summary>Keeps the best score of the leaderboard; false when no player is signed in.</summary>
	public static bool ReportScore(long score, string leaderboardId)
	{
		if (!IsAuthenticated) return false;
		long best;
		if (!BestScores.TryGetValue(leaderboardId, out best) || score > best)
			BestScores[leaderboardId] = score;
		return true;
	}

	public static void ShowAchievementsUI()
	{
		Console.WriteLine("[PlayGames] achievements: " + (Achievements.Count == 0 ? "none" : string.Join(", ", Achievements)));
	}

	/// <summary>A null id shows every leaderboard.</summary>
	public static void ShowLeaderboardUI(string leaderboardId)
	{
		bool any = false;
		foreach (KeyValuePair<string, long> board in BestScores)
			if (leaderboardId == null || board.Key == leaderboardId)
			{
				Console.WriteLine("[PlayGames] leaderboard " + board.Key + ": best " + board.Value);
				any = true;
			}
		if (!any)
			Console.WriteLine("[PlayGames] leaderboard " + (leaderboardId ?? "") + ": no scores");
	}
}
