namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Describes the visibility of an event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Numbering starts at 1, so a default value of 0 matches neither member.
        /// </summary>
        Hidden = 1,
        Revealed = 2
    }
}
