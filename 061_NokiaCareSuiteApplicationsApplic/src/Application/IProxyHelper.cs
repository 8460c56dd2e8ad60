using System;
using System.Net;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    /// <summary>
    /// Proxy settings helper interface
    /// </summary>
    public interface IProxyHelper
    {
        /// <summary>
        /// Selected proxy changed event
        /// </summary>
        event EventHandler<EventArgs> ProxyChanged;

        /// <summary>
        /// Gets the Selected Proxy
        /// </summary>
        Net.SelectedProxy.SelectedProxy SelectedProxy { get; }

        /// <summary>
        /// Gets the Web Proxy from the proxy belonging to one of these types (None, Internet Explorer Proxy, Manually configured)
        /// </summary>
        /// <param name="proxy">the proxy passed</param>
        /// <returns>A web proxy object configured for network connections</returns>
        IWebProxy GetWebProxy(Net.SelectedProxy.IProxy proxy);
    }
}
