namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Provides discovery callbacks after advertising has been called.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Advertising was successful and has found an endpoint to connect to.
        /// </summary>
        /// <param name="discoveredEndpoint">
        /// The details of the discovered endpoint.
        /// </param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Advertising was successful but has lost contact with the endpoint.
        /// </summary>
        /// <param name="lostEndpointId">
        /// The endpoint ID of the lost endpoint.
        /// </param>
        void OnEndpointLost(string lostEndpointId);
    }
}
