namespace Nokia.CareSuite.PlugIns.PapiSwitchTest
{
    using System;
    using Nokia.CareSuite.PlugIns.PapiSwitchTest.Properties;
    using Nokia.CareSuite.Preferences;

    /// <summary>
    /// Manage PapiSwitchTest persistent settings.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.PapiSwitchTest.Properties.Resources", "PapiSwitchTestPreferences")]
    public sealed class SwitchTestPreferences
    {
        /// <summary>
        /// Stores the plug-in preferences accessor;
        /// </summary>
        private readonly IPreferencesAccessor plugInPreferencesAccessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchTestPreferences"/> class.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        public SwitchTestPreferences(IPreferences preferences)
        {
            if (preferences == null)
            {
                // A null store is rejected here so property access never fails on a null accessor
                // later.
                throw new ArgumentNullException("preferences");
            }

            // The accessor is keyed by this type, which carries the DefaultPreferences attribute
            // naming the resource for default values.
            plugInPreferencesAccessor = preferences.GetPreferenceAccessor(typeof(SwitchTestPreferences));
        }

        /// <summary>
        /// Gets or sets a value indicating whether [read switch states automatically].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [read switch states automatically]; otherwise, <c>false</c>.
        /// </value>
        public bool ReadSwitchStatesAutomatically
        {
            get
            {
                // Read and write use the same resource-defined name, so renaming that resource
                // orphans any value already stored.
                return plugInPreferencesAccessor.Read<bool>(Resources.ReadSwitchStatesAutomaticallyPreferenceName);
            }

            set
            {
                plugInPreferencesAccessor.Write(Resources.ReadSwitchStatesAutomaticallyPreferenceName, value);
            }
        }
    }
}
