namespace Nokia.CareSuite.Framework.Preferences
{
    using System;

    /// <summary>
    /// Creates <see cref="PreferenceEditObject"/>s.
    /// </summary>
    internal static class PreferenceEditObjectCreator
    {
        /// <summary>
        /// Creates <see cref="PreferenceEditObject"/> according to the value type.
        /// </summary>
        /// <param name="type">Type of the preference value.</param>
        /// <param name="preference">
        /// Preference which editing will be enabled by the the <see cref="PreferenceEditObject"/> to be returned.
        /// </param>
        /// <param name="preferencesManager">
        /// The preferences manager which creates all the preferences.
        /// </param>
        /// <returns>Edit object with a suitable type of preference.</returns>
        public static PreferenceEditObject CreatePreferenceEditObject(
            Type type,
            Preference preference,
            ComponentPreferencesManager preferencesManager)
        {
            if (type == typeof(String))
            {
                return new PreferenceEditObject<String>(preference, preferencesManager);
            }

            if (type == typeof(Int32))
            {
                return new PreferenceEditObject<Int32>(preference, preferencesManager);
            }

            if (type == typeof(Boolean))
            {
                return new PreferenceEditObject<Boolean>(preference, preferencesManager);
            }

            return new PreferenceEditObject(preference, preferencesManager);
        }
    }
}
