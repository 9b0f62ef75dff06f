namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Called when an invitation to play a match is received.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
