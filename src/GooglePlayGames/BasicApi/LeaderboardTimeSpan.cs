namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// The timespan to check for best score.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// The best score ever.
        /// </summary>
        AllTime = 3,
        /// <summary>
        /// The best score for this week.
        /// </summary>
        Weekly = 2,
        /// <summary>
        /// The best score for today.
        /// </summary>
        Daily = 1
    }
}
