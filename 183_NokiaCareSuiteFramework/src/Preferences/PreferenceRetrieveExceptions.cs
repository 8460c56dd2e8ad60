using System;
using Nokia.CareSuite.Framework.Properties;

namespace Nokia.CareSuite.Framework.Preferences
{
    /// <summary>
    /// Exception that tells that reading a preference failed.
    /// </summary>
    [Serializable]
    public sealed class PreferenceRetrieveException : Exception
    {
        /// <summary>
        /// Creates new PreferenceRetrieveException.
        /// </summary>
        /// <param name="preferenceName">Name of the preference that was read.</param>
        /// <param name="inner">Inner exception that causes this exception.</param>
        public PreferenceRetrieveException(string preferenceName, Exception inner)
            : base(string.Format(Resources.PreferenceRetrieveException, preferenceName), inner)
        {
            PreferenceName = preferenceName;
        }

        /// <summary>
        /// Gets the name of the preference that was read.
        /// </summary>
        public string PreferenceName { get; private set; }
    }

    /// <summary>
    /// Exception that tells that reading an editable preference failed.
    /// </summary>
    [Serializable]
    public sealed class EditablePreferenceRetrieveException : Exception
    {
        /// <summary>
        /// Creates new EditablePreferenceRetrieveException.
        /// </summary>
        /// <param name="preferenceName">Name of the preference that was read.</param>
        /// <param name="inner">Inner exception that causes this exception.</param>
        public EditablePreferenceRetrieveException(string preferenceName, Exception inner)
            : base(string.Format(Resources.PreferenceRetrieveException, preferenceName), inner)
        {
            PreferenceName = preferenceName;
        }

        /// <summary>
        /// Gets the name of the preference that was read.
        /// </summary>
        public string PreferenceName { get; private set; }
    }

    /// <summary>
    /// Exception that tells that an editable preference is not of the requested type.
    /// </summary>
    [Serializable]
    public sealed class TypedEditablePreferenceCreationException : Exception
    {
        /// <summary>
        /// Creates new TypedEditablePreferenceCreationException.
        /// </summary>
        /// <param name="untypedPreference">Source editable preference.</param>
        /// <param name="requestedType">Requested Type of the preference.</param>
        public TypedEditablePreferenceCreationException(EditablePreference untypedPreference, Type requestedType)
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
        /// Gets the untyped editable preference.
        /// </summary>
        public EditablePreference UntypedPreference { get; private set; }
    }

    /// <summary>
    /// Exception that tells that a preference edit object is not of the requested type.
    /// </summary>
    [Serializable]
    public sealed class TypedPreferenceEditObjectCreationException : Exception
    {
        /// <summary>
        /// Creates new TypedPreferenceEditObjectCreationException.
        /// </summary>
        /// <param name="untypedEditObject">Source preference edit object.</param>
        /// <param name="requestedType">Requested Type of the preference.</param>
        public TypedPreferenceEditObjectCreationException(PreferenceEditObject untypedEditObject, Type requestedType)
            : base(Resources.PreferenceEditObjectCreationException)
        {
            RequestedType = requestedType;
            UntypedEditObject = untypedEditObject;
        }

        /// <summary>
        /// Gets the requested type of the preference.
        /// </summary>
        public Type RequestedType { get; private set; }

        /// <summary>
        /// Gets the untyped preference edit object.
        /// </summary>
        public PreferenceEditObject UntypedEditObject { get; private set; }
    }
}
