using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Email comes in blocking and callback forms, and the callback form reports a status code with
    /// it. The ID token is delivered only through a callback.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Synchronously gets the account email on devices running Lollipop+.
        /// </summary>
        string GetEmail();

        /// <summary>
        /// Asynchronously gets the account email on devices running Lollipop+.
        /// </summary>
        void GetEmail(System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);

        /// <summary>
        /// Synchronously gets the OAuth access token for the signed in user.
        /// </summary>
        string GetAccessToken();

        /// <summary>
        /// Asynchronously gets an ID token which may be shared with a
        /// trusted backend server.
        /// </summary>
        void GetIdToken(string serverClientId,  Action<string> idTokenCallback);

        /// <summary>
        /// Clears the rationale that is displayed when the consent UI
        /// to retrieve an ID/Auth Token.
        /// </summary>
        void SetRationale(string rationale);
    }
}
