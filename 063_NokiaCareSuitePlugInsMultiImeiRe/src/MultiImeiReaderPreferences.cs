namespace Nokia.CareSuite.PlugIns.MultiImeiReader {

    using Nokia.CareSuite.PlugIns.MultiImeiReader.Model;

    using Nokia.CareSuite.Preferences;

    using Properties;

    /// <summary>
    /// Preferences class.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.MultiImeiReader.Properties.Resources", "MultiImeiReaderPreferences")]
    public sealed class MultiImeiReaderPreferences {

        private MultiImeiReaderPreferences() {
        }

        /// <summary>
        /// The plugin's preferences accessor
        /// </summary>
        private static LazyInit<IPreferencesAccessor> pluginPreferencesAccessor;

        /// <summary>
        /// The preferences.
        /// </summary>
        private static IPreferences preferences;

        /// <summary>
        /// Gets the instance of this class.
        /// </summary>
        public static MultiImeiReaderPreferences Instance {
            get {
                return instance;
            }
        }

        /// <summary>
        /// Gets the preferences.
        /// </summary>
        public static IPreferences Preferences {
            get {
                return preferences;
            }
            
            set {
                preferences = value;

                // Delayed intialization.
                pluginPreferencesAccessor = new LazyInit<IPreferencesAccessor>(() => preferences.GetPreferenceAccessor(typeof(MultiImeiReaderPreferences)));
            }
        }

        /// <summary>
        /// Gets or sets printing as set in the preferences.
        /// </summary>
        public bool AutoPrinting {
            get {
                return pluginPreferencesAccessor.Value.Read<bool>(Resources.AutoPrintingPreferenceName);
            }

            set {
                pluginPreferencesAccessor.Value.Write(Resources.AutoPrintingPreferenceName, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected Printer as set in the preferences.
        /// </summary>
        public string SelectedPrinter {
            get {
                return pluginPreferencesAccessor.Value.Read<string>(Resources.SelectedPrinterPreferenceName);
            }

            set {
                pluginPreferencesAccessor.Value.Write(Resources.SelectedPrinterPreferenceName, value);
            }
        }

        /// <summary>
        /// Gets or sets the Printers as set in the preferences.
        /// </summary>
        public string Printers {
            get {
                return pluginPreferencesAccessor.Value.Read<string>(Resources.PrintersPreferenceName);
            }

            set {
                pluginPreferencesAccessor.Value.Write(Resources.PrintersPreferenceName, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected all the cable names.
        /// </summary>
        public string CableNames {
            get {
                return pluginPreferencesAccessor.Value.Read<string>(Resources.CableNamesPreferenceName);
            }
            set {
                pluginPreferencesAccessor.Value.Write(Resources.CableNamesPreferenceName, value);
            }
        }

        /// <summary>
        /// Gets or sets the new read result dialog.
        /// </summary>
        public bool ShowSentToPrinterDialog {
            get {
                return pluginPreferencesAccessor.Value.Read<bool>(Resources.ShowSentToPrinterDialogPrefName);
            }
            set {
                pluginPreferencesAccessor.Value.Write(Resources.ShowSentToPrinterDialogPrefName, value);
            }
        }

        /// <summary>
        /// The instance of the preferences object.
        /// </summary>
        private static MultiImeiReaderPreferences instance = new MultiImeiReaderPreferences();
    }
}
