namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A leaderboard start index to load when paging results.
    /// Indexes are relative to the current player's position
    /// for each timespan.
    ///
    /// For example, with LeaderboardStart.TopScores, page [1, N],
    /// will return the top N players for the time span.
    ///
    /// If the current player has no score for the given time span
    /// page [-N /2, N / 2] will be returned for both.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Numbering starts at 1, so a default value of 0 matches neither member.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2
    }
}
