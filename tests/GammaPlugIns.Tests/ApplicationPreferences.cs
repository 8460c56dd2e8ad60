using System;
using System.IO;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Preferences;

namespace GammaPlugIns.Tests
{
    /// <summary>
    /// The project's Preferences with the application preferences in a file of their own (the test
    /// runner has no entry assembly to take their defaults from).
    /// </summary>
    internal sealed class ApplicationPreferences : IPreferences
    {
        private readonly Preferences preferences = new Preferences(ApplicationInfo.FromAssembly(typeof(ApplicationPreferences).Assembly));
        private readonly string path;

        public ApplicationPreferences(string folder)
        {
            this.path = Path.Combine(folder, "preferences.xml");
            File.WriteAllText(this.path, "<?xml version='1.0' encoding='utf-8' ?><Preferences Name='GammaPlugIns.Tests'></Preferences>");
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
