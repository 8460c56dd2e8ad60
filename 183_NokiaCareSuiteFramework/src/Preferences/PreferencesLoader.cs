namespace Nokia.CareSuite.Framework.Preferences
{
    using System;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Loads preferences from an XML file.
    /// </summary>
    internal sealed class PreferencesLoader
    {
        /// <summary>
        /// Loads an XML file.
        /// </summary>
        /// <param name="preferenceFilePath">Path of the file to load from.</param>
        /// <returns>An <see cref="XmlDocument"/> loaded from a file.</returns>
        internal static XmlDocument LoadPreferenceFile(string preferenceFilePath)
        {
            if (String.IsNullOrEmpty(preferenceFilePath))
            {
                throw new ArgumentException(
                    Properties.Resources.ArgumentException_LoadPreferenceFile);
            }

            if (!File.Exists(preferenceFilePath))
            {
                throw new FileNotFoundException(
                    String.Format(
                        Properties.Resources.FileNotFoundException_LoadPreferenceFile,
                        preferenceFilePath),
                    preferenceFilePath);
            }

            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(preferenceFilePath);

            if (!IsValidPreferencesFile(document))
            {
                throw new ArgumentException(
                    String.Format(
                        Properties.Resources.ArgumentException_LoadPreferences_InvalidPreferencesFileInPath,
                        preferenceFilePath),
                    "preferenceFilePath",
                    new InvalidPreferenceFileException());
            }

            return document;
        }

        /// <summary>
        /// Loads preferences from an XML document.
        /// </summary>
        /// <param name="preferences">XML document to load preferences from.</param>
        /// <returns>Loaded <see cref="Preference"/> object.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown if the parameter is null or empty.
        /// </exception>
        internal static Preference LoadPreferences(XmlDocument preferences)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException(
                    "preferences",
                    Properties.Resources.ArgumentNullException_LoadPreferences);
            }

            if (!IsValidPreferencesFile(preferences))
            {
                throw new ArgumentException(
                    Properties.Resources.ArgumentException_LoadPreferences_InvalidPreferencesFile,
                    "preferences",
                    new InvalidPreferenceFileException());
            }

            Preference preference = PreferenceCreator.CreatePreference(preferences.DocumentElement);

            return preference;
        }

        /// <summary>
        /// Checks whether the XML document is valid preferences file.
        /// </summary>
        /// <param name="preferencesFile">XML document containing the preferences to check.</param>
        /// <returns>True if the XML file contains valid preferences, false otherwise.</returns>
        private static bool IsValidPreferencesFile(XmlNode preferencesFile)
        {
            if (preferencesFile == null)
            {
                throw new ArgumentNullException(
                    "preferencesFile",
                    Properties.Resources.ArgumentNullException_IsValidPreferencesFile);
            }

            if (preferencesFile.SelectSingleNode("/Preference[@AccessLevel != '']") != null)
            {
                return true;
            }

            return false;
        }
    }
}
