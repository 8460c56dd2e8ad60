/*
 * Carries the message of a failed preference validation to ValidationFailed subscribers. The text
 * is set once at construction and cannot be changed afterwards.
 */
namespace Nokia.CareSuite.Framework.Preferences.Editing
{
    using System;

    /// <summary>Event arguments of <see cref="PreferenceEditViewModel"/> Validation Failed event.</summary>
    public class PreferenceDataValidationErrorEventArgs : EventArgs
    {
        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="PreferenceDataValidationErrorEventArgs"/> class.
        /// </summary>
        /// <param name="error">The detected occurred validation error.</param>
        public PreferenceDataValidationErrorEventArgs(string error)
        {
            // Stored as given, with no check; null and empty text are both accepted.
            this.Error = error;
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the detected error.</summary>
        public string Error { get; private set; }

        #endregion
    }
}
