namespace GooglePlayGames.BasicApi.Nearby
{
    ///<summary>
    /// Return value for NearbyClient initialize()
    ///</summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Upon call to initialize(), Status if the device supports
        /// Google Nearby and there was no error encountered.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Status if the device supports Google Nearby but an
        /// update to Google Play Services is required.
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// Status if the plugin failed to create the connection
        /// between the client and the embedded service inside
        /// Google Play Services due to an internal erorr.
        /// </summary>
        InternalError = 2
    }
}
