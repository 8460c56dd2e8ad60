/*
 * Event data naming the preferences set that changed, forwarded to PreferenceChanged subscribers
 * by Preferences.RaisePreferenceChangedEvent.
 */
namespace Nokia.CareSuite.Preferences
{
    using System;

    public class PreferenceChangedEventArgs : EventArgs
    {
        public PreferenceChangedEventArgs(string preferencesName)
        {
            this.PreferencesName = preferencesName;
        }

        public string PreferencesName { get; private set; }
    }
}
