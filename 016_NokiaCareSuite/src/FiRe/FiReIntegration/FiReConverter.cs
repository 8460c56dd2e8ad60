using System;
using System.ComponentModel.Composition;
using System.Net;

using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.FiRe.FiReIntegration.Properties;
using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.FiRe.FiReIntegration
{
    /// <summary>
    /// The converter class for converting CSUITE equivalent objects to FiRe SDK objects.
    /// </summary>
    [Export(typeof(IFiReConverter))]
    public sealed class FiReConverter : IFiReConverter
    {
        private readonly DefaultWebProxyProvider defaultWebProxyProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="FiReConverter"/> class.
        /// </summary>
        public FiReConverter()
            : this(new DefaultWebProxyProvider(WebRequest.GetSystemWebProxy))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FiReConverter"/> class.
        /// </summary>
        /// <param name="defaultWebProxyProvider">The default web proxy provider.</param>
        internal FiReConverter(DefaultWebProxyProvider defaultWebProxyProvider)
        {
            if (defaultWebProxyProvider == null)
            {
                throw new ArgumentNullException("defaultWebProxyProvider");
            }

            this.defaultWebProxyProvider = defaultWebProxyProvider;
        }

        /// <summary>
        /// Convertes a string into a FiRe SDK AuthenticationMethod.
        /// </summary>
        /// <param name="authenticationType">The string to convert. Cannot be <see langword="null" />.</param>
        /// <returns>
        /// AuthenticationMethod containing the value corresponding to the string.
        /// </returns>
        /// <exception cref="ArgumentNullException">If <paramref name="authenticationType"/> is <see langword="null" />.</exception>
        /// <exception cref="FormatException">If <paramref name="authenticationType"/> is not a valid AuthenticationMethod.</exception>
        public AuthenticationMethod ToAuthenticationMethod(string authenticationType)
        {
            if (authenticationType == null)
            {
                throw new ArgumentNullException("authenticationType");
            }

            if (authenticationType.Equals("SSO", StringComparison.OrdinalIgnoreCase))
            {
                return AuthenticationMethod.WebSso;
            }
            else if (authenticationType.Equals("NOL", StringComparison.OrdinalIgnoreCase))
            {
                return AuthenticationMethod.Nol;
            }
            else if (authenticationType.Length == 0)
            {
                return AuthenticationMethod.None;
            }

            // The sign-in plug-ins write the method by its name (AuthServer, SingleSignOn, Certificate).
            AuthenticationMethod namedMethod;
            if (Enum.TryParse(authenticationType, true, out namedMethod))
            {
                return namedMethod;
            }

            var builder = string.Format(Resources.InvalidCastException_ErrorMessage_StringNotRecognizedAsValidAuthenticationMethod, authenticationType);
            throw new FormatException(builder);
        }

        /// <summary>
        /// Convertes the given CCI FiRe configuration into a ServerAccessProperties object that
        /// can be used with FiRe SDK.
        /// </summary>
        /// <param name="configuration">The CSuite configuration. Cannot be <see langword="null" />.</param>
        /// <returns>A FiRe SDK ServerAccessProperties object representing the given configuration.</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="configuration"/> is <see langword="null" />.</exception>
        public ServerAccessProperties ToServerAccessProperties(FiReManagerConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            var accessChannel = configuration.AccessChannel;
            var credential = configuration.Credential;

            var serverAccessProps = new ServerAccessProperties
                {
                    Password = credential.Password, 
                    Proxy = ConvertToWebProxy(configuration.Proxy), 
                    ServerConfiguration = new ServerConfiguration
                        {
                            AuthenticationMethod = ToAuthenticationMethod(accessChannel.AuthenticationType), 
                            AuthenticationRequired = accessChannel.IsAuthenticationRequired, 
                            AuthenticationUrl = accessChannel.AuthenticationUrl, 
                            Name = accessChannel.Name, 
                            RepositoryUrl = accessChannel.RepositoryUrl, 
                            ServiceBreakNotificationUrl = accessChannel.ServiceBreakNotificationUrl
                        }, 
                    UserName = credential.UserName, 
                    AuthenticationData = configuration.AuthenticationData
                };

            var redirectUrl = accessChannel.RedirectUrl;
            if (redirectUrl.Length > 0)
            {
                serverAccessProps.ServerConfiguration.Properties.Add("RedirectUrl", redirectUrl);
            }

            return serverAccessProps;
        }

        /// <summary>
        /// Returns a <see cref="IWebProxy"/> that corresponds to the given <see cref="IProxy"/>.
        /// </summary>
        /// <param name="proxy">The proxy to convert.</param>
        /// <returns>Created web proxy.</returns>
        /// <exception cref="NotSupportedException">If <paramref name="proxy"/> is an unsupported type.</exception>
        /// <exception cref="InvalidOperationException">If <paramref name="proxy"/> is a manual proxy, but has an invalid value.</exception>
        private IWebProxy ConvertToWebProxy(IProxy proxy)
        {
            switch (proxy.ProxyType)
            {
                case ProxyType.System:
                    return defaultWebProxyProvider();
                case ProxyType.None:
                    return null;
                case ProxyType.Manual:
                    var manualProxy = proxy as ManualProxy;
                    if (manualProxy == null)
                    {
                        throw new InvalidOperationException("Invalid manual proxy");
                    }

                    return new WebProxy(manualProxy.Address, manualProxy.Port)
                    {
                        UseDefaultCredentials = false,
                        Credentials = new NetworkCredential(manualProxy.UserName, manualProxy.Password)
                    };
                default:
                    throw new NotSupportedException("Proxy type not supported");
            }
        }
    }
}
