namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The set of scores that will be loaded from a leaderboard.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// The first page of results.
        /// </summary>
        TopScores = 1,
        /// <summary>
        /// Page containing the current players score.
        /// </summary>
        PlayerCentered = 2
    }
}
