namespace Nokia.CareSuite.PlugIns.SignIn
{
    using System;
    using Nokia.Api.Credentials;
    using Nokia.FiRe.Authentication;

    internal class VerifyCredentialCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VerifyCredentialCompletedEventArgs" /> class.
        /// </summary>
        /// <param name="veryficationSucceded">if set to <see langword="true" /> [veryfication succeded].</param>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="credential">The credential.</param>
        /// <param name="authenticationData">The authentication data.</param>
        public VerifyCredentialCompletedEventArgs(bool veryficationSucceded, string errorMessage, UserCredential credential, AuthenticationData authenticationData)
        {
            this.VeryficationSucceded = veryficationSucceded;
            this.ErrorMessage = errorMessage;
            this.Credential = credential;
            this.AuthenticationData = authenticationData;
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [verification succeeded].
        /// </summary>
        /// <value><see langword="true" /> if [verification succeeded]; otherwise, <see langword="false" />.</value>
        public bool VeryficationSucceded { get; private set; }

        /// <summary>
        /// Gets the credential.
        /// </summary>
        /// <value>The credential.</value>
        public UserCredential Credential { get; private set; }

        /// <summary>
        /// Gets the authentication data.
        /// </summary>
        /// <value>The authentication data.</value>
        public AuthenticationData AuthenticationData { get; private set; }
    }
}
