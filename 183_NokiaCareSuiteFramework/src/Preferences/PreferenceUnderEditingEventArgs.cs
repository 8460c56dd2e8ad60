using System;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Argument class for PreferenceUnderEditState.
    /// 
    /// Contains the Preference under edit.
    /// </summary>
    public sealed class PreferenceUnderEditingEventArgs : EventArgs
    {
        internal PreferenceUnderEditingEventArgs(Preference preference)
        {
            this.Preference = preference;
        }

        /// <summary>
        /// Gets the preference that is under edit state.
        /// </summary>
        public Preference Preference { get; private set; }
    }
}
