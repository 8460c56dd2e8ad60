using Nokia.CareSuite.Framework.Preferences;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.Model
{
    /// <summary>
    /// Core services settings that define CareSuite Base Framework.
    /// </summary>
    public class CoreServicesSettings
    {
        private string applicationPreferencesStorageFolder = "Nokia Care Suite";

        /// <summary>
        /// Storage folder for the application's preferences.
        /// <example><code>ApplicationPreferenceStorageFolder="MyStorageFolderName";</code></example>
        /// Default storage folder is 'Nokia Care Suite'
        /// </summary>
        public string ApplicationPreferenceStorageFolder
        {
            get { return this.applicationPreferencesStorageFolder; }
            set { this.applicationPreferencesStorageFolder = value; }
        }
    }
}
