namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Specifies whether the event is publically visible.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value matches neither member.
        /// </summary>
        Hidden = 1,
        Revealed = 2
    }
}
