/*
 * Hands PreferencesSaved handlers the preferences changed by a save, copied once at construction
 * and exposed only through a read-only view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Argument class for PreferencesSaved event.
    /// </summary>
    public sealed class PreferencesSavedEventArgs : EventArgs
    {
        private readonly List<Preference> changedPreferences;

        internal PreferencesSavedEventArgs(IEnumerable<Preference> changedPreferences)
        {
            // The copy keeps later changes to the caller's sequence out of what handlers see; a
            // null sequence makes the List constructor throw ArgumentNullException.
            this.changedPreferences = new List<Preference>(changedPreferences);
        }

        /// <summary>
        /// Gets list of changed preferences.
        /// </summary>
        public ReadOnlyCollection<Preference> ChangedPreferencesList
        {
            get
            {
                // Each read wraps the same private list, so handlers can read entries but cannot
                // add or remove them.
                return changedPreferences.AsReadOnly();
            }
        }
    }
}
