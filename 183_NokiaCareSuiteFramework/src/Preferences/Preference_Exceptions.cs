using System;
using System.Xml;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Exception for case that file that is loaded is not Preference file.
    /// </summary>
    [Serializable]
    public sealed class InvalidPreferenceFileException : Exception
    {
        /// <summary>
        /// Constructs new InvalidPreferenceFileException.
        /// </summary>
        public InvalidPreferenceFileException() : base(Resources.InvalidPreferenceFileException) { }
    }

    /// <summary>
    /// Exception for the case that PreferencesManager tries to get preference
    /// that is under edit but PreferencesManager already has one preference under edit.
    /// Mostly for development purposes.
    /// </summary>
    [Serializable]
    public sealed class PreferencesAlreadyUnderEditException : Exception
    {
        /// <summary>
        /// Creates new PreferencesAlreadyUnderEditException.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public PreferencesAlreadyUnderEditException(string message) : base(message) { }
    }

    /// <summary>
    /// Exception for the case that PreferencesManager tries to get preference
    /// that is under edit but PreferencesManager already has one preference under edit.
    /// Mostly for development purposes.
    /// </summary>
    [Serializable]
    public sealed class PreferenceAlreadyUnderEditException : Exception
    {
        /// <summary>
        /// Creates new PreferenceAlreadyUnderEditException.
        /// </summary>
        /// <param name="preference">Preference that is trying to get into edit state.</param>
        public PreferenceAlreadyUnderEditException(Preference preference)
            : base(Resources.PreferenceAlreadyUnderEditException)
        {
            Preference = preference;
        }

        /// <summary>
        /// Gets the preference that is currently under edit if this exception is caused by try to get preference that is under edit.
        /// </summary>
        public Preference Preference { get; private set; }
    }

    /// <summary>
    /// Exception for the case that user tries to edit <see cref="Preference"/> but
    /// hasn't rights to edit it.
    /// </summary>
    [Serializable]
    public sealed class InsufficientPreferenceEditRightsException : Exception
    {
        /// <summary>
        /// Creates new InsufficientPreferenceEditRightsException.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public InsufficientPreferenceEditRightsException(string message)
            : base(message) { }
    }

    /// <summary>
    /// Exception for the case that creating of the Preference failed.
    /// </summary>
    [Serializable]
    public sealed class PreferenceCreationException : Exception
    {
        /// <summary>
        /// Creates new PreferenceCreationException.
        /// </summary>
        /// <param name="sourceData">Xml source data that caused the failure.</param>
        /// <param name="inner">InnerException that cause this exception.</param>
        public PreferenceCreationException(XmlNode sourceData, Exception inner)
            : base(Resources.PreferenceCreationException, inner)
        {
            SourceData = sourceData;
        }

        /// <summary>
        /// Gets the data that caused the problem in preference creation.
        /// </summary>
        public XmlNode SourceData { get; private set; }
    }

    /// <summary>
    /// Exception that tells something went wrong when copying Preference
    /// into EditablePreference.
    /// </summary>
    [Serializable]
    public sealed class EditablePreferenceCreationException : Exception
    {
        /// <summary>
        /// Creates new EditablePreferenceCreationException.
        /// </summary>
        /// <param name="sourcePreference">Source Preference that is used for creating EditablePreference.</param>
        /// <param name="inner">Inner exception that causes this exception.</param>
        public EditablePreferenceCreationException(Preference sourcePreference, Exception inner)
            : base(Resources.EditablePreferenceCreationException, inner)
        {
            SourcePreference = sourcePreference;
        }

        /// <summary>
        /// Gets the source preference that was used for creating the
        /// EditablePreference instance.
        /// </summary>
        public Preference SourcePreference { get; private set; }
    }

    /// <summary>
    /// Exception that is caused by preference edit object creation failure.
    /// </summary>
    [Serializable]
    public sealed class PreferenceEditObjectCreationException : Exception
    {
        /// <summary>
        /// Creates a new PreferenceEditObjectCreationException.
        /// </summary>
        /// <param name="sourcePreference">Preference that is the source data for creating a preference edit object.</param>
        /// <param name="inner">Exception that is causing this exception.</param>
        public PreferenceEditObjectCreationException(Preference sourcePreference, Exception inner)
            : base(Resources.PreferenceEditObjectCreationException, inner)
        {
            SourcePreference = sourcePreference;
        }

        /// <summary>
        /// Creates a new PreferenceEditObjectCreationException instance without inner exception.
        /// </summary>
        /// <param name="sourcePreference"></param>
        public PreferenceEditObjectCreationException(Preference sourcePreference)
        {
            SourcePreference = sourcePreference;
        } 

        /// <summary>
        /// Gets the source preference for the failed preference edit object creation.
        /// </summary>
        public Preference SourcePreference { get; private set; }
    }

    /// <summary>
    /// Exception that tells that generating a typed preference failed.
    /// </summary>
    [Serializable]
    public sealed class TypedPreferenceCreationException : Exception
    {
        /// <summary>
        /// Creates new TypedPreferenceCreationException.
        /// </summary>
        /// <param name="untypedPreference">Source preference.</param>
        /// <param name="requestedType">Requested Type of the Preference.</param>
        public TypedPreferenceCreationException(Preference untypedPreference, Type requestedType)
            : base(Resources.TypedPreferenceCreationException)
        {
            RequestedType = requestedType;
            UntypedPreference = untypedPreference;
        }

        /// <summary>
        /// Gets the requested type of the preference.
        /// </summary>
        public Type RequestedType { get; private set; }

        /// <summary>
        /// Gets the untyped Preference that the typed Preference creation
        /// was attempted for.
        /// </summary>
        public Preference UntypedPreference { get; private set; }
    }
}
