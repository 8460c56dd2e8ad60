using System;

namespace Nokia.CareSuite.FiRe
{
    /// <summary>
    /// Represents the service access configuration for a specific FiRe access channel.
    /// </summary>
    public sealed class FiReAccessChannel
    {
        private static readonly FiReAccessChannel empty = new FiReAccessChannel(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false);

        private readonly string name;

        private readonly string authenticationUrl;

        private readonly string redirectUrl;

        private readonly string repositoryUrl;

        private readonly string serviceBreakNotificationUrl;

        private readonly string authenticationType;

        private readonly bool isAuthenticationRequired;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiReAccessChannel"/> class.
        /// </summary>
        /// <param name="name">Access channel name. Cannot be <see langword="null"/>.</param>
        /// <param name="authenticationUrl">Authentication URL for the access channel. Cannot be <see langword="null"/>.</param>
        /// <param name="redirectUrl">Redirect URL for the access channel. Cannot be <see langword="null"/>.</param>
        /// <param name="repositoryUrl">FiRe URL for the access channel. Cannot be <see langword="null"/>.</param>
        /// <param name="serviceBreakNotificationUrl">Service Break URL for the access channel. Cannot be <see langword="null"/>.</param>
        /// <param name="authenticationType">Authentication type of the access channel. Cannot be <see langword="null"/>.</param>
        /// <param name="isAuthenticationRequired"><see langword="true"/> if access channel requires authentication; otherwise <see langword="false"/>.</param>
        public FiReAccessChannel(string name, string authenticationUrl, string redirectUrl, string repositoryUrl, string serviceBreakNotificationUrl, string authenticationType, bool isAuthenticationRequired)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (authenticationUrl == null)
            {
                throw new ArgumentNullException("authenticationUrl");
            }

            if (redirectUrl == null)
            {
                throw new ArgumentNullException("redirectUrl");
            }

            if (repositoryUrl == null)
            {
                throw new ArgumentNullException("repositoryUrl");
            }

            if (serviceBreakNotificationUrl == null)
            {
                throw new ArgumentNullException("serviceBreakNotificationUrl");
            }

            if (authenticationType == null)
            {
                throw new ArgumentNullException("authenticationType");
            }

            this.name = name;
            this.authenticationUrl = authenticationUrl;
            this.redirectUrl = redirectUrl;
            this.repositoryUrl = repositoryUrl;
            this.serviceBreakNotificationUrl = serviceBreakNotificationUrl;
            this.authenticationType = authenticationType;
            this.isAuthenticationRequired = isAuthenticationRequired;
        }

        /// <summary>
        /// Gets an empty FiReAccessChannel used as default value.
        /// </summary>
        public static FiReAccessChannel Empty
        {
            get
            {
                return empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is equal to the Empty FiReAccessChannel.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return ReferenceEquals(this, empty);
            }
        }

        /// <summary>
        /// Gets access channel name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Gets authentication URL for the access channel.
        /// </summary>
        public string AuthenticationUrl
        {
            get
            {
                return authenticationUrl;
            }
        }

        /// <summary>
        /// Gets redirect URL for the access channel.
        /// </summary>
        public string RedirectUrl
        {
            get
            {
                return redirectUrl;
            }
        }

        /// <summary>
        /// Gets FiRe URL for the access channel.
        /// </summary>
        public string RepositoryUrl
        {
            get
            {
                return repositoryUrl;
            }
        }

        /// <summary>
        /// Gets service break URL for the access channel.
        /// </summary>
        public string ServiceBreakNotificationUrl
        {
            get
            {
                return serviceBreakNotificationUrl;
            }
        }

        /// <summary>
        /// Gets authentication type of the access channel.
        /// </summary>
        public string AuthenticationType
        {
            get
            {
                return this.authenticationType;
            }
        }

        /// <summary>
        /// Gets a value indicating whether access channel requires authentication.
        /// </summary>
        public bool IsAuthenticationRequired
        {
            get
            {
                return this.isAuthenticationRequired;
            }
        }

        /// <summary>
        /// Returns a new FiReAccessChannel that is a copy of this instance, but with Name set to newName.
        /// </summary>
        /// <param name="newName">The name of the access channel. Cannot be <see langword="null"/>.</param>
        /// <returns>A new object with the changed value.
        /// -or- the unmodified object, if newName is the same as the current value.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newName"/> is null.</exception>
        public FiReAccessChannel SetName(string newName)
        {
            if (name == newName)
            {
                return this;
            }

            return new FiReAccessChannel(newName, authenticationUrl, redirectUrl, repositoryUrl, serviceBreakNotificationUrl, authenticationType, isAuthenticationRequired);
        }

        /// <summary>
        /// Returns a new FiReAccessChannel that is a copy of this instance, but with AuthenticationUrl set to newAuthenticationUrl.
        /// </summary>
        /// <param name="newAuthenticationUrl">The authentication URL for the access channel. Cannot be <see langword="null"/>.</param>
        /// <returns>A new object with the changed value.
        /// -or- the unmodified object, if newAuthenticationUrl is the same as the current value.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newAuthenticationUrl"/> is null.</exception>
        public FiReAccessChannel SetAuthenticationUrl(string newAuthenticationUrl)
        {
            if (authenticationUrl == newAuthenticationUrl)
            {
                return this;
            }

            return new FiReAccessChannel(name, newAuthenticationUrl, redirectUrl, repositoryUrl, serviceBreakNotificationUrl, authenticationType, isAuthenticationRequired);
        }

        /// <summary>
        /// Returns a new FiReAccessChannel that is a copy of this instance, but with RedirectUrl set to newRedirectUrl.
        /// </summary>
        /// <param name="newRedirectUrl">The redirect URL for the access channel. Cannot be <see langword="null"/>.</param>
        /// <returns>A new object with the changed value.
        /// -or- the unmodified object, if newRedirectUrl is the same as the current value.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newRedirectUrl"/> is null.</exception>
        public FiReAccessChannel SetRedirectUrl(string newRedirectUrl)
        {
            if (redirectUrl == newRedirectUrl)
            {
                return this;
            }

            return new FiReAccessChannel(name, authenticationUrl, newRedirectUrl, repositoryUrl, serviceBreakNotificationUrl, authenticationType, isAuthenticationRequired);
        }

        /// <summary>
        /// Returns a new FiReAccessChannel that is a copy of this instance, but with RepositoryUrl set to newRepositoryUrl.
        /// </summary>
        /// <param name="newRepositoryUrl">The FiRe URL for the access channel. Cannot be <see langword="null"/>.</param>
        /// <returns>A new object with the changed value.
        /// -or- the unmodified object, if newRepositoryUrl is the same as the current value.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newRepositoryUrl"/> is null.</exception>
        public FiReAccessChannel SetRepositoryUrl(string newRepositoryUrl)
        {
            if (repositoryUrl == newRepositoryUrl)
            {
                return this;
            }

            return new FiReAccessChannel(name, authenticationUrl, redirectUrl, newRepositoryUrl, serviceBreakNotificationUrl, authenticationType, isAuthenticationRequired);
        }

        /// <summary>
        /// Returns a new FiReAccessChannel that is a copy of this instance, but with ServiceBreakNotificationUrl set to newServiceBreakNotificationUrl.
        /// </summary>
        /// <param name="newServiceBreakNotificationUrl">The Service Break notification URL for the access channel. Cannot be <see langword="null"/>.</param>
        /// <returns>A new object with the changed value.
        /// -or- the unmodified object, if newServiceBreakNotificationUrl is the same as the current value.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newServiceBreakNotificationUrl"/> is null.</exception>
        public FiReAccessChannel SetServiceBreakNotificationUrl(string newServiceBreakNotificationUrl)
        {
            if (serviceBreakNotificationUrl == newServiceBreakNotificationUrl)
            {
                return this;
            }

            return new FiReAccessChannel(name, authenticationUrl, redirectUrl, repositoryUrl, newServiceBreakNotificationUrl, authenticationType, isAuthenticationRequired);
        }

        /// <summary>
        /// Returns a new FiReAccessChannel that is a copy of this instance, but with AuthenticationType set to newAuthenticationType.
        /// </summary>
        /// <param name="newAuthenticationType">The authentication type of the access channel. Cannot be <see langword="null"/>.</param>
        /// <returns>A new object with the changed value.
        /// -or- the unmodified object, if newAuthenticationType is the same as the current value.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newAuthenticationType"/> is null.</exception>
        public FiReAccessChannel SetAuthenticationType(string newAuthenticationType)
        {
            if (string.Equals(authenticationType, newAuthenticationType, StringComparison.OrdinalIgnoreCase))
            {
                return this;
            }

            return new FiReAccessChannel(name, authenticationUrl, redirectUrl, repositoryUrl, serviceBreakNotificationUrl, newAuthenticationType, isAuthenticationRequired);
        }

        /// <summary>
        /// Returns a new FiReAccessChannel that is a copy of this instance, but with IsAuthenticationRequired set to newIsAuthenticationRequired.
        /// </summary>
        /// <param name="newIsAuthenticationRequired"><see langword="true"/> if access channel requires authentication; otherwise <see langword="false"/>.</param>
        /// <returns>A new object with the changed value.
        /// -or- the unmodified object, if newIsAuthenticationRequired is the same as the current value.</returns>
        public FiReAccessChannel SetIsAuthenticationRequired(bool newIsAuthenticationRequired)
        {
            if (isAuthenticationRequired == newIsAuthenticationRequired)
            {
                return this;
            }

            return new FiReAccessChannel(name, authenticationUrl, redirectUrl, repositoryUrl, serviceBreakNotificationUrl, authenticationType, newIsAuthenticationRequired);
        }
    }
}
