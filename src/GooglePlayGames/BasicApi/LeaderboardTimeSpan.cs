namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard time span used when scores within a
    /// Leaderboard are loaded.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Daily score run. These daily scores are reset every ~24 hours.
        /// </summary>
        Daily = 1,
        /// <summary>
        /// Weekly scores. These weekly scores are reset every 7 days.
        /// </summary>
        Weekly = 2,
        /// <summary>
        /// All time high scores.
        /// </summary>
        AllTime = 3
    }
}
