namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Describes the player-specific collections inside of a leaderboard.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Numbering starts at 1, so a default value of 0 matches no member.
        /// </summary>
        Public = 1,
        Social = 2
    }
}
