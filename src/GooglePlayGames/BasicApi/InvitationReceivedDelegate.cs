namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A callback to be used when and invitation is received.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
