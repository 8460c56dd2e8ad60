/*
 * Reads and writes the five proxy preferences through the injected accessor, each under its own
 * resource key. The getters return stored values as read. SavePreferences fills an empty address
 * or port with a default. It then goes field by field and writes only the values that differ from
 * what the getters return.
 */
using Nokia.CareSuite.Applications.ApplicationLauncher.Properties;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Preferences.ProxyPreferences
{
    /// <summary>
    /// An application model for getting proxy preferences.
    /// </summary>
    internal class ProxyPreferencesModel
    {
        /// <summary>
        /// The single store for every read and write; the model keeps no copy of the values, so
        /// each getter reads the current stored value.
        /// </summary>
        private readonly IPreferencesAccessor preferencesAccessor;

        /// <summary>
        /// Constructs a <see cref="ProxyPreferencesModel"/>.
        /// </summary>
        /// <param name="preferencesAccessor"></param>
        public ProxyPreferencesModel(IPreferencesAccessor preferencesAccessor)
        {
            this.preferencesAccessor = preferencesAccessor;
        }

        /// <summary>
        /// Gets the proxy type the user has selected in the editor
        /// </summary>
        /// <returns></returns>
        internal ProxyType GetProxyType()
        {
            return preferencesAccessor.Read<ProxyType>(Resources.PreferencesProxyType);
        }

        /// <summary>
        /// Gets the users proxy address
        /// </summary>
        /// <returns></returns>
        internal string GetProxyAddress()
        {
            return preferencesAccessor.Read<string>(Resources.PreferencesProxyAddress);
        }

        /// <summary>
        /// Gets the users proxy port
        /// </summary>
        /// <returns></returns>
        internal string GetProxyPort()
        {
            return preferencesAccessor.Read<string>(Resources.PreferencesProxyPort);
        }

        /// <summary>
        /// Gets the users proxy username
        /// </summary>
        /// <returns></returns>
        internal string GetProxyUserName()
        {
            return preferencesAccessor.Read<string>(Resources.PreferencesProxyUserName);
        }

        /// <summary>
        /// Gets the users proxy password
        /// </summary>
        /// <returns></returns>
        internal string GetProxyPassword()
        {
            return preferencesAccessor.Read<string>(Resources.PreferencesProxyPassword);
        }

        /// <summary>
        /// Saves the user preferences. Before updating, the existing preferences are checked to see if a change is needed.
        /// </summary>
        /// <param name="proxyType"></param>
        /// <param name="proxyAddress"></param>
        /// <param name="proxyPort"></param>
        /// <param name="proxyUserName"></param>
        /// <param name="proxyPassword"></param>
        internal void SavePreferences(ProxyType proxyType, string proxyAddress, string proxyPort, string proxyUserName, string proxyPassword)
        {
            // Defaults are applied before the comparisons below, so an empty address or port is
            // stored as the default rather than as empty; for example an empty port becomes "80"
            // and is written only if the stored port is not already "80".
            if (string.IsNullOrEmpty(proxyAddress))
            {
                proxyAddress = "127.0.0.1";
            }

            if (string.IsNullOrEmpty((proxyPort)))
            {
                proxyPort = "80";
            }

            // Each field is compared with its stored value and written only on a difference;
            // string != compares contents, so "8080" against a stored "8080" writes nothing, while
            // a null user name against a stored empty one counts as a change.
            if (GetProxyType() != proxyType)
            {
                preferencesAccessor.Write(Resources.PreferencesProxyType, proxyType);
            }

            if (GetProxyAddress() != proxyAddress)
            {
                preferencesAccessor.Write(Resources.PreferencesProxyAddress, proxyAddress);
            }

            if (GetProxyPort() != proxyPort)
            {
                preferencesAccessor.Write(Resources.PreferencesProxyPort, proxyPort);
            }

            // User name and password get no default, so empty or null values are compared and
            // saved exactly as given.
            if (GetProxyUserName() != proxyUserName)
            {
                preferencesAccessor.Write(Resources.PreferencesProxyUserName, proxyUserName);
            }

            if (GetProxyPassword() != proxyPassword)
            {
                preferencesAccessor.Write(Resources.PreferencesProxyPassword, proxyPassword);
            }
        }
    }
}
