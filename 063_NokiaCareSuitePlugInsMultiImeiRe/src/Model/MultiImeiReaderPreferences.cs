namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    using System;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.PlugIns.MultiImeiReader.Properties;

    /// <summary>
    /// A class to support for MultiImei Reader plug-in preferences definition.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.MultiImeiReader.Properties.Resources", "MultiImeiReaderPreferences")]
    public sealed class MultiImeiReaderPreferences
    {
        /// <summary>
        /// The private constructor keeps Instance as the only object; the settings themselves live
        /// in the static accessor.
        /// </summary>
        private MultiImeiReaderPreferences()
        {
        }

        /// <summary>
        /// A Singleton instance of this class (PluginPreferences class).
        /// </summary>
        private static MultiImeiReaderPreferences instance = new MultiImeiReaderPreferences();

        /// <summary>
        /// PreferencesAccessor.
        /// </summary>
        private static Lazy<IPreferencesAccessor> pluginPreferencesAccessor;

        /// <summary>
        /// A backing field for Preferences property
        /// </summary>
        private static IPreferences preferences;
        
        /// <summary>
        /// Gets the plugin preferences instance as singleton.
        /// </summary>
        public static MultiImeiReaderPreferences Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets or sets a reference to Preferences.
        /// </summary>
        public static IPreferences Preferences
        {
            get
            {
                return preferences;
            }

            set
            {
                preferences = value;
                
                // The accessor is rebuilt on every assignment, so a later Preferences store
                // replaces the earlier one, and the lookup waits until a setting is first read or
                // written. The lambda reads the static field when it runs, so it uses whatever
                // Preferences holds at that moment.
                pluginPreferencesAccessor = new Lazy<IPreferencesAccessor>(() => preferences.GetPreferenceAccessor(typeof(MultiImeiReaderPreferences)));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Auto printing feature enabled.
        /// </summary>
        public bool AutoPrinting
        {
            get
            {
                // Every setting goes through pluginPreferencesAccessor, which stays null until
                // Preferences is assigned; reading or writing any setting before then throws a
                // NullReferenceException.
                return pluginPreferencesAccessor.Value.Read<bool>(Resources.AutoPrintingPreferenceName);
            }

            set
            {
                pluginPreferencesAccessor.Value.Write<bool>(Resources.AutoPrintingPreferenceName, value);
            }
        }

        /// <summary>
        /// Gets or sets a value that will be used to determine whether to show the Sent To Printer dialog.
        /// </summary>
        public bool ShowSentToPrinterDialog
        {
            get
            {
                // This uses the fully qualified Properties.Resources while the others use
                // Resources through the using directive; both resolve to the same class.
                return pluginPreferencesAccessor.Value.Read<bool>(Properties.Resources.ShowSentToPrinterDialogPrefName);
            }

            set
            {
                pluginPreferencesAccessor.Value.Write<bool>(Properties.Resources.ShowSentToPrinterDialogPrefName, value);
            }
        }
        
        /// <summary>
        /// Gets or sets a selected printer name.
        /// </summary>
        public string SelectedPrinter
        {
            get
            {
                return pluginPreferencesAccessor.Value.Read<string>(Resources.SelectedPrinterPreferenceName);
            }
            
            set
            {
                pluginPreferencesAccessor.Value.Write<string>(Resources.SelectedPrinterPreferenceName, value);
            }
        }

        /// <summary>
        /// Gets or sets a string comtaining available printer names.
        /// </summary>
        public string Printers
        {
            get
            {
                return pluginPreferencesAccessor.Value.Read<string>(Resources.PrintersPreferenceName);
            }
            
            set
            {
                // Many printer names are stored as one string, so whatever separator the caller
                // uses must not appear inside a name.
                pluginPreferencesAccessor.Value.Write<string>(Resources.PrintersPreferenceName, value);
            }
        }

        /// <summary>
        /// Gets or sets string comtaining all available cable type.
        /// </summary>
        /// <returns>A string value containing all available cable types separated by a ","</returns>
        public string CableNames
        {
            get
            {
                // One string holds every cable type, separated by commas, so a cable name
                // containing a comma would split into two when the list is read back.
                return pluginPreferencesAccessor.Value.Read<string>(Resources.CableNamesPreferenceName);
            }

            set
            {
                pluginPreferencesAccessor.Value.Write<string>(Resources.CableNamesPreferenceName, value);
            }
        }
    }
}
