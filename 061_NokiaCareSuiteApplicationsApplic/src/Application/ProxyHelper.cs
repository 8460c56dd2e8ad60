using System;
using System.Net;
using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    /// <summary>
    /// Manages the available proxies
    /// </summary>
    public class ProxyHelper : IProxyHelper
    {
        /// <summary>
        /// The preferences for current Nokia CareSuite application
        /// </summary>
        private readonly IPreferences preferences;

        /// <summary>
        /// Indicates the currently selected proxy.
        /// </summary>
        private Nokia.CareSuite.Net.SelectedProxy.SelectedProxy selectedProxy;

        /// <summary>
        /// Occurs when the selected proxy changes
        /// </summary>
        public event EventHandler<EventArgs> ProxyChanged;

        /// <summary>
        /// Creates a new instance of the ProxyHelper class
        /// </summary>
        /// <param name="preferences">The preferences that contain the proxy settings</param>
        public ProxyHelper(IPreferences preferences)
        {
            // The constructor subscribes to the preferences change event and never unsubscribes,
            // so the preferences object keeps this helper alive.
            this.preferences = preferences;

            this.preferences.PreferenceChanged +=
                this.PreferencesChangedHandler;

            var proxyPreferencesAccessor = this.preferences.GetApplicationPreferenceAccessor();

            selectedProxy = ReadSelectedProxy(proxyPreferencesAccessor);    
        }

        /// <summary>
        /// Gets current selected proxy.
        /// </summary>
        /// <value>
        /// The selected proxy.
        /// </value>
        public Nokia.CareSuite.Net.SelectedProxy.SelectedProxy SelectedProxy
        {
            get
            {
                return this.selectedProxy;
            }
        }

        /// <summary>
        /// produces an implementation of the System.Net.IWebProxy interface according to the proxy settings
        /// </summary>
        /// <param name="proxy">The proxy type to create a representation for</param>
        /// <returns>Returns an IWebProxy implementation for the current configuration or null if no proxy should be used.</returns>
        /// <exception cref="InvalidOperationException">if the proxy setting is invalid or incomplete</exception>
        public IWebProxy GetWebProxy(IProxy proxy)
        {
            switch (proxy.ProxyType)
            {
                case ProxyType.System:
                    return WebRequest.GetSystemWebProxy();
                case ProxyType.None:
                    return null;
                case ProxyType.Manual:
                    var manualProxy = proxy as ManualProxy;
                    if (manualProxy == null)
                    {
                        throw new InvalidOperationException("Invalid manual proxy");
                    }

                    // The manual proxy always uses the stored user name and password, even when
                    // they are empty, and never the logged-on user's credentials.
                    return new WebProxy(manualProxy.Address, manualProxy.Port)
                           {
                               UseDefaultCredentials = false,
                               Credentials = new NetworkCredential(manualProxy.UserName, manualProxy.Password)
                           };
                default:
                    // Any other proxy type value reaches this line.
                    throw new NotSupportedException("Proxy type not supported");
            }
        }

        /// <summary>
        /// Reads the selected proxy from the preferences; falls back to no proxy when the settings cannot be read.
        /// </summary>
        /// <param name="applicationPreferenceAccessor">The application preferences accessor.</param>
        /// <returns>The selected proxy.</returns>
        private static Nokia.CareSuite.Net.SelectedProxy.SelectedProxy ReadSelectedProxy(IPreferencesAccessor applicationPreferenceAccessor)
        {
            var result = new Nokia.CareSuite.Net.SelectedProxy.SelectedProxy();
            try
            {
                // Every read or parse failure is logged, then rethrown as
                // InvalidOperationException, which the outer catch turns into no proxy. Exceptions
                // thrown while logging are not covered by this fallback.
                try
                {
                    var proxyType = applicationPreferenceAccessor.Read<ProxyType>(Resources.PreferencesProxyType);
                    switch (proxyType)
                    {
                        case ProxyType.Manual:
                            string address = applicationPreferenceAccessor.Read<string>(Resources.PreferencesProxyAddress);
                            int port = applicationPreferenceAccessor.Read<int>(Resources.PreferencesProxyPort);

                            string uri = address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? address : "http://" + address; 

                            // A port outside 0 to 65535, or an address Uri rejects, throws here,
                            // and the selection falls back to no proxy.
                            var urlBuilder = new UriBuilder(new Uri(uri)) { Port = Convert.ToInt32(port) };
                            Tracer<ApplicationLauncher>.WriteInformation("Uri: {0}. ", urlBuilder.Uri.ToString());
                            
                            string userName = applicationPreferenceAccessor.Read<string>(Resources.PreferencesProxyUserName);
                            string password = applicationPreferenceAccessor.Read<string>(Resources.PreferencesProxyPassword);

                            result.Proxy = new ManualProxy(address, port, userName, password);

                            break;
                        case ProxyType.None:
                            // An unknown stored type matches no case and leaves Proxy at the
                            // default value set by the SelectedProxy constructor.
                            result.Proxy = Proxies.None;
                            break;
                        case ProxyType.System:
                            result.Proxy = Proxies.System;
                            break;
                    }
                }
                catch (Exception e)
                {
                    Tracer<ProxyHelper>.WriteError("Unable to get proxy settings. " + e);
                    throw new InvalidOperationException("Unable to get proxy settings.", e);
                }
            }
            catch (InvalidOperationException)
            {
                result.Proxy = Proxies.None;
            }

            return result;
        }

        /// <summary>
        /// triggered when the proxy preferences change, updates the proxy settings
        /// </summary>
        /// <param name="sender">The object raising the event</param>
        /// <param name="e">The arguments for this event</param>
        private void PreferencesChangedHandler(object sender, PreferenceChangedEventArgs e)
        {
            // Only the five proxy keys trigger a re-read; changes to any other preference are
            // ignored.
            if (e.PreferencesName != Resources.PreferencesProxyType &&
                e.PreferencesName != Resources.PreferencesProxyAddress &&
                e.PreferencesName != Resources.PreferencesProxyPort &&
                e.PreferencesName != Resources.PreferencesProxyUserName &&
                e.PreferencesName != Resources.PreferencesProxyPassword)
            {
                return;
            }

            var proxyPreferencesAccessor = preferences.GetApplicationPreferenceAccessor();

            // A new SelectedProxy object replaces the old one, so holders of the earlier instance
            // keep the old setting. ProxyChanged is raised afterwards.
            selectedProxy = ReadSelectedProxy(proxyPreferencesAccessor);      

            var handler = this.ProxyChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
