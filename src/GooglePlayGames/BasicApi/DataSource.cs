namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents whether data is fetched from cache or network.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// From cache or go to network when the cache is stale or unavailable.
        /// </summary>
        ReadCacheOrNetwork,
        /// <summary>
        /// Always go to the network.
        /// </summary>
        ReadNetworkOnly,
    }
}
