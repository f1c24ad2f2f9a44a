namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// A callback to be used when a match is started or acted upon.
    /// </summary>
    /// <param name="match">current state of the match.</param>
    /// <param name="shouldAutoLaunch">If this callback was a result of 
    /// an Android notification, this parameter will be true, and the client 
    /// should immediately launch their match related UI.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
