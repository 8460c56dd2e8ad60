using System;

using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.FiRe.Authentication;

namespace Nokia.CareSuite.FiRe
{
    /// <summary>
    /// Represents the configuration state used when interacting with FiRe service.
    /// </summary>
    public sealed class FiReManagerConfiguration
    {
        private static readonly FiReManagerConfiguration empty = new FiReManagerConfiguration(FiReAccessChannel.Empty, FiRe.Credential.Empty, AuthenticationData.Empty, Proxies.None);

        private readonly FiReAccessChannel accessChannel;

        private readonly Credential credential;

        private readonly AuthenticationData authenticationData;

        private readonly IProxy proxy;

        private readonly int downloadIdleTimeout;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiReManagerConfiguration"/> class.
        /// Defines a read-only instance of a FiRe manager configuration object. FiRe manager
        /// uses this object to get information about the current FiRe configuration using
        /// the properties of this class.
        /// Creation of these configuration objects is encouraged. They can passed to
        /// the SetConfiguration method of a <see cref="FiReManager"/> object to set the FiRe
        /// configuration of that manager object. The manager object is used to communicate
        /// with the FiRe service using FiRe SDK.
        /// There should maly one manager object in an application. Most of the time this is
        /// the one that is imported using MEF.
        /// </summary>
        /// <param name="accessChannel"> The access channel configuration to be used for
        /// communication with FiRe service. Cannot be <see langword="null" />.</param>
        /// <param name="credential"> The credential to be used with the access channel's
        /// authentication mechanisms.
        /// If your access channel does not require authentication pass
        /// <see cref="Credential.Empty" /> instead. Cannot be <see langword="null" />.</param>
        /// <param name="authenticationData">Contains data to be used by FiRe SDK authentication API.</param>
        /// <param name="proxy">The proxy to be used for communication with FiRe service.
        /// If no proxy is to be used, pass <see cref="Proxies.None" /> instead. Cannot
        /// be <see langword="null" />.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="accessChannel"/> is <see langword="null" />.
        /// -or- If <paramref name="credential"/> is <see langword="null" />.
        /// -or- If <paramref name="authenticationData"/> is <see langword="null" />.
        /// -or- If <paramref name="proxy"/> is <see langword="null" />.</exception>
        public FiReManagerConfiguration(FiReAccessChannel accessChannel, Credential credential, AuthenticationData authenticationData, IProxy proxy)
            : this(accessChannel, credential, authenticationData, proxy, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FiReManagerConfiguration"/> class.
        /// Defines a read-only instance of a FiRe manager configuration object. FiRe manager
        /// uses this object to get information about the current FiRe configuration using
        /// the properties of this class.
        /// Creation of these configuration objects is encouraged. They can passed to
        /// the SetConfiguration method of a <see cref="FiReManager"/> object to set the FiRe
        /// configuration of that manager object. The manager object is used to communicate
        /// with the FiRe service using FiRe SDK.
        /// There should maly one manager object in an application. Most of the time this is
        /// the one that is imported using MEF.
        /// </summary>
        /// <param name="accessChannel"> The access channel configuration to be used for
        /// communication with FiRe service. Cannot be <see langword="null" />.</param>
        /// <param name="credential"> The credential to be used with the access channel's
        /// authentication mechanisms.
        /// If your access channel does not require authentication pass
        /// <see cref="Credential.Empty" /> instead. Cannot be <see langword="null" />.</param>
        /// <param name="authenticationData">Contains data to be used by FiRe SDK authentication API.</param>
        /// <param name="proxy">The proxy to be used for communication with FiRe service.
        /// If no proxy is to be used, pass <see cref="Proxies.None" /> instead. Cannot
        /// be <see langword="null" />.</param>
        /// <param name="downloadIdleTimeout"> The idle timeout in seconds to apply
        /// for download operations. If the download operation doesn't receive
        /// any data during the specified number of seconds the operation times out.
        /// If a value of zero is passed the system-wide defaults are applied.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="accessChannel"/> is <see langword="null" />.
        /// -or- If <paramref name="credential"/> is <see langword="null" />.
        /// -or- If <paramref name="authenticationData"/> is <see langword="null" />.
        /// -or- If <paramref name="proxy"/> is <see langword="null" />.</exception>
        public FiReManagerConfiguration(FiReAccessChannel accessChannel, Credential credential, AuthenticationData authenticationData, IProxy proxy, int downloadIdleTimeout)
        {
            if (accessChannel == null)
            {
                throw new ArgumentNullException("accessChannel");
            }

            if (credential == null)
            {
                throw new ArgumentNullException("credential");
            }

            if (authenticationData == null)
            {
                throw new ArgumentNullException("authenticationData");
            }

            if (proxy == null)
            {
                throw new ArgumentNullException("proxy");
            }

            if (downloadIdleTimeout < 0)
            {
                downloadIdleTimeout = 0;
            }

            this.accessChannel = accessChannel;
            this.credential = credential;
            this.authenticationData = authenticationData;
            this.proxy = proxy;
            this.downloadIdleTimeout = downloadIdleTimeout;
        }

        /// <summary>
        /// Gets an empty config object used as default value.
        /// </summary>
        public static FiReManagerConfiguration Empty
        {
            get
            {
                return empty;
            }
        }

        /// <summary>
        /// Gets the access channel configuration to be used for communication with FiRe service.
        /// </summary>
        public FiReAccessChannel AccessChannel
        {
            get
            {
                return accessChannel;
            }
        }

        /// <summary>
        /// Gets the credential to be used with the access channel's authentication mechanisms.
        /// </summary>
        public Credential Credential
        {
            get
            {
                return credential;
            }
        }

        /// <summary>
        /// Gets the AuthenticationData to be used by FiRe SDK authentication API.
        /// </summary>
        public AuthenticationData AuthenticationData
        {
            get
            {
                return authenticationData;
            }
        }

        /// <summary>
        /// Gets the proxy to be used for communication with FiRe service.
        /// </summary>
        public IProxy Proxy
        {
            get
            {
                return proxy;
            }
        }

        /// <summary>
        /// Gets the idle timeout in seconds to apply for download operations.
        /// If the download operation doesn't receive any data during the specified number
        /// of seconds the operation times out.
        /// If zero it means default timeouts are in effect.
        /// </summary>
        public int DownloadIdleTimeout
        {
            get
            {
                return downloadIdleTimeout;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is equal to the Empty config object.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return ReferenceEquals(this, empty);
            }
        }

        /// <summary>
        /// Returns a new FiReManagerConfiguration that is a copy of this instance, but with AccessChannel set to newAccessChannel.
        /// </summary>
        /// <param name="newAccessChannel">The access channel configuration to be used for communication with FiRe service.
        /// Cannot be <see langword="null" />.</param>
        /// <returns>
        /// A new object with the changed value.
        /// -or- the unmodified object, if newAccessChannel is the same as the current value.
        /// </returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newAccessChannel"/> is <see langword="null" />.</exception>
        public FiReManagerConfiguration SetAccessChannel(FiReAccessChannel newAccessChannel)
        {
            if (ReferenceEquals(accessChannel, newAccessChannel))
            {
                return this;
            }

            return new FiReManagerConfiguration(newAccessChannel, credential, authenticationData, proxy, downloadIdleTimeout);
        }

        /// <summary>
        /// Returns a new FiReManagerConfiguration that is a copy of this instance, but with Credential set to newCredential.
        /// </summary>
        /// <param name="newCredential">The credential to be used with the access channel's authentication mechanisms.
        /// If your access channel does not require authentication pass <see cref="Credential.Empty" /> instead. Cannot be <see langword="null" />.</param>
        /// <returns>
        /// A new object with the changed value.
        /// -or- the unmodified object, if newCredential is the same as the current value.
        /// </returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newCredential"/> is <see langword="null" />.</exception>
        public FiReManagerConfiguration SetCredential(Credential newCredential)
        {
            if (ReferenceEquals(credential, newCredential))
            {
                return this;
            }

            return new FiReManagerConfiguration(accessChannel, newCredential, authenticationData, proxy, downloadIdleTimeout);
        }

        /// <summary>
        /// Returns a new FiReManagerConfiguration that is a copy of this instance, but with AuthenticationData set to newAuthenticationData.
        /// </summary>
        /// <param name="newAuthenticationData">Contains data to be used by FiRe SDK authentication API.</param>
        /// <returns>
        /// A new object with the changed value.
        /// -or- the unmodified object, if newAuthenticationData is the same as the current value.
        /// </returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newAuthenticationData"/> is <see langword="null" />.</exception>
        public FiReManagerConfiguration SetAuthenticationData(AuthenticationData newAuthenticationData)
        {
            if (ReferenceEquals(authenticationData, newAuthenticationData))
            {
                return this;
            }

            return new FiReManagerConfiguration(accessChannel, credential, newAuthenticationData, proxy, downloadIdleTimeout);
        }

        /// <summary>
        /// Returns a new FiReManagerConfiguration that is a copy of this instance, but with Proxy set to newProxy.
        /// </summary>
        /// <param name="newProxy">The proxy to be used for communication with FiRe service.
        /// If no proxy is to be used, pass <see cref="Proxies.None" /> instead. Cannot
        /// be <see langword="null" />.</param>
        /// <returns>
        /// A new object with the changed value.
        /// -or- the unmodified object, if newProxy is the same as the current value.
        /// </returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newProxy"/> is <see langword="null" />.</exception>
        public FiReManagerConfiguration SetProxy(IProxy newProxy)
        {
            if (ReferenceEquals(proxy, newProxy))
            {
                return this;
            }

            return new FiReManagerConfiguration(accessChannel, credential, authenticationData, newProxy, downloadIdleTimeout);
        }

        /// <summary>
        /// Returns a new FiReManagerConfiguration that is a copy of this instance, but with DownloadIdleTimeout set to newdownloadIdleTimeout.
        /// </summary>
        /// <param name="newdownloadIdleTimeout">
        /// The idle timeout in seconds to apply for download operations.
        /// If the download operation doesn't receive any data during the specified number
        /// of seconds the operation times out.
        /// </param>
        /// <returns>
        /// A new object with the changed value.
        /// -or- the unmodified object, if DownloadIdleTimeout is the same as the current value.
        /// </returns>
        public FiReManagerConfiguration SetDownloadIdleTimeout(int newdownloadIdleTimeout)
        {
            if (downloadIdleTimeout == newdownloadIdleTimeout)
            {
                return this;
            }

            return new FiReManagerConfiguration(accessChannel, credential, authenticationData, proxy, newdownloadIdleTimeout);
        }
    }
}
