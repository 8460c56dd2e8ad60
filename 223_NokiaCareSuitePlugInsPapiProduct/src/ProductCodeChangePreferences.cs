namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties;
    using Nokia.CareSuite.Preferences;

    /// <summary>
    /// This class is used to expose the preferences for the application and
    /// the plugin.
    /// </summary>
    [DefaultPreferences(
        "Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties.Resources",
        "PapiProductCodeChangePreferences")]
    public sealed class ProductCodeChangePreferences
    {
        /// <summary>
        /// Holds the preferences accesor for the application.
        /// </summary>
        private readonly IPreferencesAccessor applicationPreferencesAccessor;

        /// <summary>
        /// Holds the preferences accesor for the plugin.
        /// </summary>
        private readonly IPreferencesAccessor pluginPreferencesAccessor;

        /// <summary>
        /// Initializes a new instance of the ProductCodeChangePreferences class.
        /// </summary>
        /// <param name="preferences">This parameter holds the preferences object.</param>
        public ProductCodeChangePreferences(IPreferences preferences)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException("preferences");
            }

            this.applicationPreferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            this.pluginPreferencesAccessor = preferences.GetPreferenceAccessor(typeof(ProductCodeChangePreferences));
        }

        /// <summary>
        /// Gets or sets the Automatic update preference
        /// </summary>
        public bool AutomaticUpdate
        {
            get
            {
                return this.pluginPreferencesAccessor.Read<bool>(Resources.AutomaticUpdatePreferenceName);
            }

            set
            {
                this.pluginPreferencesAccessor.Write(Resources.AutomaticUpdatePreferenceName, value);
            }
        }

        /// <summary>
        /// Gets the preference for the data packages download path.
        /// </summary>
        public string DataPackagesDownloadPath
        {
            get
            {
                string path = this.applicationPreferencesAccessor.Read<string>("DataPackagesDownloadPath");
                string resolvedPath = this.ResolvedPath(path);

                return resolvedPath;
            }
        }

        /// <summary>
        /// Gets the preference for the data packages search paths.
        /// </summary>
        public List<string> DataPackagesSearchPaths
        {
            get
            {
                ReadOnlyCollection<string> paths = this.applicationPreferencesAccessor.ReadMany<string>(Resources.DataPackagesSearchPathsPreferenceName);
                List<string> resolvedPaths = new List<string>();
                foreach (string path in paths)
                {
                    resolvedPaths.Add(this.ResolvedPath(path));
                }

                return resolvedPaths;
            }
        }

        /// <summary>
        /// This method resolves the provided path taking in to account
        /// application aliases e.g. CAD.
        /// </summary>
        /// <param name="path">This parameter holds the path to resolve.</param>
        /// <returns>This method returns a string with the resolved path.</returns>
        internal string ResolvedPath(string path)
        {
            return path.Replace(Resources.CommonApplicationData, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }
    }
}
