namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listens for messages from another connecting endpoint.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// An endpoint has sent a message to this connected device.
        /// </summary>
        /// <param name="remoteEndpointId">
        /// The endpoint ID of the remote endpoint that sent the message.
        /// </param>
        /// <param name="isReliableMessage">If set to <c>true</c>
        /// this message was sent using the reliable
        /// sending system.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
            bool isReliableMessage);

        /// <summary>
        /// Called when the remote endpoint has been disconnected from.
        /// This is not guaranteed to be called when this device disconnects.
        /// </summary>
        /// <param name="remoteEndpointId">
        /// The remote endpoint ID of the disconnected endpoint.
        /// </param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
