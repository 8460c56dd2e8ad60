/*
 * Reads and writes the five proxy preferences (type, address, port, user name and password)
 * through an accessor. Each getter reads its own key. SavePreferences fills defaults for an empty
 * address or port, then writes only the values that differ from what is stored.
 */
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.PreferencesEditor.Properties;

namespace Nokia.CareSuite.PlugIns.PreferencesEditor
{
    internal class ProxyPreferencesModel
    {
        private readonly IPreferencesAccessor preferencesAccessor;

        // Construction
        public ProxyPreferencesModel(IPreferencesAccessor preferencesAccessor)
        {
            this.preferencesAccessor = preferencesAccessor;
        }

        internal ProxyType GetProxyType()
        {
            return preferencesAccessor.Read<ProxyType>(Resources.Preferences_ProxyType);
        }

        internal string GetProxyAddress()
        {
            return preferencesAccessor.Read<string>(Resources.Preferences_ProxyAddress);
        }

        internal string GetProxyPort()
        {
            return preferencesAccessor.Read<string>(Resources.Preferences_ProxyPort);
        }

        internal string GetProxyUserName()
        {
            return preferencesAccessor.Read<string>(Resources.Preferences_ProxyUserName);
        }

        internal string GetProxyPassword()
        {
            return preferencesAccessor.Read<string>(Resources.Preferences_ProxyPassword);
        }

        internal void SavePreferences(ProxyType proxyType, string proxyAddress, string proxyPort, string proxyUserName, string proxyPassword)
        {
            // Null and empty are both replaced: an empty address field saves the fixed default
            // address and an empty port saves 80. An empty user name or password is stored as
            // given.
            if (string.IsNullOrEmpty(proxyAddress))
            {
                proxyAddress = "127.0.0.1";
            }

            if (string.IsNullOrEmpty(proxyPort))
            {
                proxyPort = "80";
            }

            // Each comparison re-reads the stored value; for example, changing only the port from
            // 80 to 8080 takes five reads and one write.
            if (GetProxyType() != proxyType)
            {
                preferencesAccessor.Write<ProxyType>(Resources.Preferences_ProxyType, proxyType);
            }

            if (GetProxyAddress() != proxyAddress)
            {
                preferencesAccessor.Write<string>(Resources.Preferences_ProxyAddress, proxyAddress);
            }

            if (GetProxyPort() != proxyPort)
            {
                preferencesAccessor.Write<string>(Resources.Preferences_ProxyPort, proxyPort);
            }

            // String != compares by value, so null and empty count as different: a null stored
            // name replaced by an empty one is written.
            if (GetProxyUserName() != proxyUserName)
            {
                preferencesAccessor.Write<string>(Resources.Preferences_ProxyUserName, proxyUserName);
            }

            if (GetProxyPassword() != proxyPassword)
            {
                preferencesAccessor.Write<string>(Resources.Preferences_ProxyPassword, proxyPassword);                        
            }
        }
    }
}
