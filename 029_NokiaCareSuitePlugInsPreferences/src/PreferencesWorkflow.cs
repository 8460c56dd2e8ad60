/*
 * Keeps the shared selected proxy and the FiRe manager's proxy setting in step with the stored
 * proxy preferences. The constructor subscribes to preference changes. On any change to one of the
 * five proxy keys, the handler reads the stored proxy type and builds the matching proxy. It then
 * applies that proxy to the FiRe manager configuration.
 */
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.Preferences;
using System;
using System.ComponentModel.Composition;

namespace Nokia.CareSuite.PlugIns.PreferencesWorkflow
{
    [Export("Workflow")]
    public sealed class PreferencesWorkflow
    {
        private const string ProxyTypePreference = "ProxyType";
        private const string ProxyAddressPreference = "ProxyAddress";
        private const string ProxyPortPreference = "ProxyPort";
        private const string ProxyUserNamePreference = "ProxyUserName";
        private const string ProxyPasswordPreference = "ProxyPassword";
        private readonly IPreferences preferences;
        private readonly ISelectedProxy selectedProxy;
        private readonly IFiReManager fiReManager;

        /// <summary>
        /// MEF supplies all three services here. From then on, the preferences service holds the
        /// handler, so this instance reacts to every later preference change.
        /// </summary>
        [ImportingConstructor]
        public PreferencesWorkflow(IPreferences preferences, ISelectedProxy selectedProxy, IFiReManager fiReManager)
        {
            this.preferences = preferences;
            this.selectedProxy = selectedProxy;
            this.fiReManager = fiReManager;

            this.preferences.PreferenceChanged += new EventHandler<PreferenceChangedEventArgs>(HandlePreferenceChanged);
        }

        private void HandlePreferenceChanged(object sender, PreferenceChangedEventArgs e)
        {
            // A change to any name outside the five proxy keys returns at once, so nothing is
            // re-read or reapplied.
            if (e.PreferencesName != ProxyTypePreference && e.PreferencesName != ProxyAddressPreference && e.PreferencesName != ProxyPortPreference && e.PreferencesName != ProxyUserNamePreference && e.PreferencesName != ProxyPasswordPreference)
            {
                return; // If no Proxy-related preferences are changed, then do nothing. 
            }

            IPreferencesAccessor applicationPreferenceAccessor = preferences.GetApplicationPreferenceAccessor();
            // The type is read from the stored application preferences, not the event, so the
            // handler works from current saved state whichever key changed.
            ProxyType proxyType = applicationPreferenceAccessor.Read<ProxyType>("ProxyType");
            FiReManagerConfiguration fireManagerConfiguration;

            switch (proxyType)
            {
                case ProxyType.Manual:

                    // If any read or the proxy construction throws, the handler returns and the
                    // final configuration step is skipped. If the throw comes after the
                    // assignment, the selected proxy keeps the new value while FiRe does not.
                    try
                    {
                        string proxyAddress = applicationPreferenceAccessor.Read<string>("ProxyAddress");
                        int proxyPort = applicationPreferenceAccessor.Read<int>("ProxyPort");
                        string proxyUserName = applicationPreferenceAccessor.Read<string>("ProxyUserName");
                        string proxyPassword = applicationPreferenceAccessor.Read<string>("ProxyPassword");

                        selectedProxy.Proxy = new ManualProxy(proxyAddress, proxyPort, proxyUserName, proxyPassword);
                        fireManagerConfiguration = fiReManager.Configuration.SetProxy(selectedProxy.Proxy);
                        fiReManager.SetConfiguration(fireManagerConfiguration);
                    }
                    catch (Exception)
                    {
                        // Ignore inner exception. 
                        return;
                    }

                    break;
                case ProxyType.None:
                    selectedProxy.Proxy = Proxies.None;
                    break;
                case ProxyType.System:
                    selectedProxy.Proxy = Proxies.System;
                    break;
                // An unrecognized type leaves the selected proxy unchanged, but the lines below
                // still re-apply it to FiRe.
                default:
                    break;
            }

            // Each branch that does not fail ends here, building a configuration from the current
            // one with the selected proxy and applying it.
            fireManagerConfiguration = fiReManager.Configuration.SetProxy(selectedProxy.Proxy);
            fiReManager.SetConfiguration(fireManagerConfiguration);
        }
    }
}
