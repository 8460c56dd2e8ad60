namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    using System;
    using System.Net;

    using Nokia.CareSuite.FiRe;
    using Nokia.CareSuite.Net.SelectedProxy;
    using Nokia.FiRe.Download;

    /// <summary>
    /// Provides factory methods to create <see cref="DownloadClient"/> instances.
    /// </summary>
    internal sealed class DownloadClientFactory
    {
        private readonly IFiReManager fiReManager;
        private readonly DefaultSystemWebProxyProvider defaultSystemWebProxyProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadClientFactory"/> class.
        /// </summary>
        /// <param name="fiReManager">
        /// The fi re manager.
        /// </param>
        internal DownloadClientFactory(IFiReManager fiReManager)
            : this(fiReManager, new DefaultSystemWebProxyProvider(WebRequest.GetSystemWebProxy))
        {
        }

        /// <summary>
        /// Internal constructor to bootstrap unit testing and other mock test scenarios.
        /// </summary>
        /// <param name="fiReManager">
        /// The fi re manager.
        /// </param>
        /// <param name="defaultSystemWebProxyProvider">
        /// The default System Web proxy provider.
        /// </param>
        internal DownloadClientFactory(IFiReManager fiReManager, DefaultSystemWebProxyProvider defaultSystemWebProxyProvider)
        {
            if (fiReManager == null)
            {
                throw new ArgumentNullException("fiReManager");
            }

            if (defaultSystemWebProxyProvider == null)
            {
                throw new ArgumentNullException("defaultSystemWebProxyProvider");
            }

            this.fiReManager = fiReManager;
            this.defaultSystemWebProxyProvider = defaultSystemWebProxyProvider;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DownloadClient"/> class.
        /// </summary>
        /// <returns>A <see cref="DownloadClient"/> that has the configured proxy.</returns>
        public DownloadClient CreateDownloadClient()
        {
            return new DownloadClient { Proxy = ConvertToWebProxy(this.fiReManager.Configuration.Proxy) };
        }

        private IWebProxy ConvertToWebProxy(IProxy proxy)
        {
            switch (proxy.ProxyType)
            {
                case ProxyType.System:
                    return this.defaultSystemWebProxyProvider.Invoke();
                case ProxyType.None:
                    return null; // Means no proxy at all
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
