using System;
using Nokia.CareSuite.Preferences;

namespace TestSupport
{
    /// <summary>
    /// The project's Preferences with the application preferences in one file: the test runner has no
    /// entry assembly to take their defaults from. Linked into the test projects that need it.
    /// </summary>
    internal sealed class ApplicationPreferencesInFile : IPreferences
    {
        private readonly Preferences preferences;
        private readonly string path;

        public ApplicationPreferencesInFile(Preferences preferences, string path)
        {
            this.preferences = preferences;
            this.path = path;
        }

        public event EventHandler<PreferenceChangedEventArgs> PreferenceChanged
        {
            add { this.preferences.PreferenceChanged += value; }
            remove { this.preferences.PreferenceChanged -= value; }
        }

        public ReadErrorPolicy ReadErrorPolicy
        {
            get { return this.preferences.ReadErrorPolicy; }
            set { this.preferences.ReadErrorPolicy = value; }
        }

        public WriteErrorPolicy WriteErrorPolicy
        {
            get { return this.preferences.WriteErrorPolicy; }
            set { this.preferences.WriteErrorPolicy = value; }
        }

        public IPreferencesAccessor GetApplicationPreferenceAccessor()
        {
            return this.preferences.GetSharedPreferencesAccessor(this.path);
        }

        public IPreferencesAccessor GetPreferenceAccessor(Type type)
        {
            return this.preferences.GetPreferenceAccessor(type);
        }

        public IPreferencesAccessor GetSharedPreferencesAccessor(string preferencesPath)
        {
            return this.preferences.GetSharedPreferencesAccessor(preferencesPath);
        }
    }
}
