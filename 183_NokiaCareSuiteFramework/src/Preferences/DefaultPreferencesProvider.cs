/*
 * Builds Preference objects from default preference XML documents through
 * PreferencesLoader.LoadPreferences and returns them as a read-only collection. Both overloads
 * check for null input themselves and let ArgumentNullException pass unchanged. Any other failure
 * during loading is wrapped in DefaultPreferenceLoadingException, with the original exception kept
 * as the inner exception.
 */
namespace Nokia.CareSuite.Framework.Preferences
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Xml;

    /// <summary>
    /// Loads default preferences.
    /// </summary>
    public static class DefaultPreferencesProvider
    {
        /// <summary>
        /// Loads the default preferences.
        /// </summary>
        /// <param name="defaultPreferences">The default preferences.</param>
        /// <returns>Default preferences instances in read-only collection.</returns>
        public static ReadOnlyCollection<Preference> LoadDefaultPreferences(
            ReadOnlyCollection<XmlDocument> defaultPreferences)
        {
            // The null checks sit inside the try, so the ArgumentNullException catch has to come
            // before the general catch; otherwise argument errors would be wrapped like loading
            // errors.
            try
            {
                if (defaultPreferences == null)
                {
                    throw new ArgumentNullException(
                        "defaultPreferences",
                        Properties.Resources.ArgumentNullException_LoadDefaultPreferences_Collection);
                }

                List<Preference> defaultPreferenceInstances = new List<Preference>();
                // Results keep the input order, e.g. three documents give three preferences in the
                // same sequence; an empty input collection gives an empty result.
                foreach (XmlDocument defaultXmlPreference in defaultPreferences)
                {
                    // A single null item aborts the whole call, so no partial list is ever
                    // returned.
                    if (defaultXmlPreference == null)
                    {
                        throw new ArgumentNullException(
                            "defaultPreferences",
                            Properties.Resources.ArgumentNullException_LoadDefaultPreferences_Item);
                    }

                    // An invalid document makes LoadPreferences throw ArgumentException, which
                    // reaches the general catch and is rethrown as
                    // DefaultPreferenceLoadingException.
                    Preference defaultPreference = PreferencesLoader.LoadPreferences(defaultXmlPreference);
                    defaultPreferenceInstances.Add(defaultPreference);
                }

                return defaultPreferenceInstances.AsReadOnly();
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new DefaultPreferenceLoadingException(
                    Properties.Resources.DefaultPreferenceLoadingException,
                    e);
            }
        }

        /// <summary>
        /// Loads the default preference.
        /// </summary>
        /// <param name="defaultPreferences">The default preferences.</param>
        /// <returns>Preference instance in
        /// a <see cref="ReadOnlyCollection&lt;Preference&gt;"/> object.</returns>
        public static ReadOnlyCollection<Preference> LoadDefaultPreferences(
            XmlDocument defaultPreferences)
        {
            try
            {
                if (defaultPreferences == null)
                {
                    throw new ArgumentNullException(
                        "defaultPreferences",
                        Properties.Resources.ArgumentNullException_LoadDefaultPreferences_Item);
                }

                Preference preference = PreferencesLoader.LoadPreferences(defaultPreferences);

                // One document still gives a one-element collection, so callers handle the same
                // shape as the collection overload.
                return new List<Preference>() { preference }.AsReadOnly();
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Wrapping here keeps load failures for one document distinguishable from a null
                // argument.
                throw new DefaultPreferenceLoadingException(
                    Properties.Resources.DefaultPreferenceLoadingException,
                    e);
            }
        }
    }
}
