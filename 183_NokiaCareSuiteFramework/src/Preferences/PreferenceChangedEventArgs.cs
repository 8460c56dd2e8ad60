using System;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Argument class for PreferenceChanged event.
    /// </summary>
    public sealed class PreferenceChangedEventArgs : EventArgs
    {
        internal PreferenceChangedEventArgs(Preference preference)
        {
            this.Preference = preference;
        }

        /// <summary>
        /// Gets the changed preference.
        /// </summary>
        public Preference Preference { get; private set; }
    }
}
