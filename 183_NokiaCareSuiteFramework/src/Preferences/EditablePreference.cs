using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// EditablePreference is a <see cref="Preference"/> that can be edited.
    /// It may contain child EditablePreferences in it and it can be altered without
    /// affecting other Preference that are currently in use.
    /// </summary>
    public class EditablePreference : PreferenceBaseData
    {
        private readonly List<EditablePreference> childPreferences = new List<EditablePreference>();

        /// <summary>
        /// Gets the preferences childpreferences.
        /// </summary>
        public ReadOnlyCollection<EditablePreference> ChildPreferences
        {
            get { return childPreferences.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the specified childpreference.
        /// </summary>
        /// <typeparam name="T">Generated type of the childpreference.</typeparam>
        /// <param name="preferenceName">Name of the childpreference to get.</param>
        /// <returns>Specified childpreference. Null if preferenceName doesn't match any preference.</returns>
        public EditablePreference<T> GetPreference<T>(string preferenceName)
        {
            EditablePreference editablePreference = GetPreference(preferenceName);
            if (editablePreference != null)
            {
                EditablePreference<T> typedPreference = editablePreference as EditablePreference<T>;
                if (typedPreference != null)
                {
                    return typedPreference;
                }
                else
                {
                    throw new TypedEditablePreferenceCreationException(editablePreference, typeof(T));
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the specified childpreference.
        /// </summary>
        /// <param name="preferenceName">Name of the childpreference to get.</param>
        /// <returns>Specified childpreference. Null if preferenceName doesn't match any preference.</returns>
        public EditablePreference GetPreference(string preferenceName)
        {
            try
            {
                if (string.IsNullOrEmpty(preferenceName))
                {
                    throw new System.ArgumentNullException(Resources.ArgumentNullException_GetPreference, "preferenceName");
                }

                foreach (EditablePreference child in this.childPreferences)
                {
                    if (child.Name.Equals(preferenceName))
                    {
                        return child;
                    }
                }

                return null;
            }
            catch (System.ArgumentException)
            {
                throw;
            }
            catch (System.Exception exception)
            {
                throw new EditablePreferenceRetrieveException(preferenceName, exception);
            }
        }

        internal void AddChild(EditablePreference childPreference)
        {
            this.childPreferences.Add(childPreference);
        }
    }
}
