using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// PreferenceEditObject represents Preference under editing state.
    /// It can hold one preference under edit from <see cref="ComponentPreferencesManager"/>.
    /// </summary>
    public class PreferenceEditObject : PreferenceBaseData
    {
        private readonly Preference originalPreference;
        private readonly ComponentPreferencesManager preferencesManager;

        /// <summary>
        /// Create a new PreferenceEditObject from the given Preference.
        /// Constructor creates an editable version of the sent preference
        /// and keeps this editable copy internally so edits can be saved or discarded.
        /// </summary>
        /// <param name="preference">Preference that is going get an editable version.</param>
        /// <param name="preferencesManager">PreferencesManager which gets this PEO from.
        /// This parameter is needed so when PreferenceEditObject is commited or discarded
        /// it can inform the manager.</param>
        internal PreferenceEditObject(Preference preference,
                              ComponentPreferencesManager preferencesManager)
        {
            // This is set internal so PreferenceEditObject cannot be constructed without
            // reserving preference under editing first.

            if (preference == null)
            {
                throw new ArgumentNullException("preference", Resources.ArgumentNullException_PreferenceEditObject_Preference);
            }

            if (preferencesManager == null)
            {
                throw new ArgumentNullException("preferencesManager", Resources.ArgumentNullException_PreferenceEditObject_PreferenceManager);
            }

            this.preferencesManager = preferencesManager;
            this.originalPreference = preference;
            this.Preference = preference.AsEditable();
        }

        /// <summary>
        /// Event that is fired when preference has changed.
        /// </summary>
        public event EventHandler<PreferenceChangedEventArgs> PreferenceChanged;

        /// <summary>
        /// Not supported. Getting or setting this value throws <see cref="NotSupportedException"/>.
        /// </summary>
        public bool IsUnderEdit
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the preference that is going to be edited.
        /// </summary>
        public EditablePreference Preference { get; private set; }

        /// <summary>
        /// This method tries to save all changes all the changes done to the Preference.
        /// </summary>
        public void Commit()
        {
            ReadOnlyCollection<Preference> changedPreferences = PreferencesMerger.MergeFromEditablePreference(originalPreference, this.Preference);
            originalPreference.IsUnderEdit = false;
            this.preferencesManager.ReleaseFromEditing(this);

            this.FirePreferenceChangedEvent(changedPreferences);
        }

        /// <summary>
        /// Removes edited data. Releases edited preference for editing.
        /// </summary>
        public void Discard()
        {
            originalPreference.IsUnderEdit = false;
            this.preferencesManager.ReleaseFromEditing(this);
        }

        /// <summary>
        /// Reserve controls for edit.
        /// This method tells preferencesmanager that this Preference is under edit
        /// and marks also the original preference as under edit.
        /// </summary>
        internal void ReserveForEditing()
        {
            this.originalPreference.IsUnderEdit = true;
            this.preferencesManager.ReserveForEditing(this);
        }

        private void FirePreferenceChangedEvent(IEnumerable<Preference> changedPreferences)
        {
            foreach (Preference changedPreference in changedPreferences)
            {
                this.FirePreferenceChangedEvent(changedPreference);
            }
        }

        private void FirePreferenceChangedEvent(Preference changedPreference)
        {
            try
            {
                EventHandler<PreferenceChangedEventArgs> preferenceChangedEvent = this.PreferenceChanged;
                if (preferenceChangedEvent != null)
                {
                    preferenceChangedEvent(this, new PreferenceChangedEventArgs(changedPreference));
                }
            }
            catch (Exception exception)
            {
                CareSuiteTracer<PreferenceEditObject>.WriteError(exception, "An error occurred while attempting to raise PreferenceChanged event. ");
            }
        }
    }
}
