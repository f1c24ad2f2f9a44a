namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Specifies which leaderboard players to load.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Which player scores to load.  Load scores published by all players.
        /// </summary>
        Public = 1,
        /// <summary>
        /// Load scores published by social players.
        /// </summary>
        Social = 2
    }
}
