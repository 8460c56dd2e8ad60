/*
 * Carries an error description, and optionally the exception behind it, to error-event handlers;
 * both values are set only by the constructors.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    /// <summary>
    /// Provides additional information if error occurs.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ErrorEventArgs(string message)
        {
            // InnerException stays null with this constructor, so handlers must allow for an error
            // with no exception.
            Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ErrorEventArgs(string message, Exception innerException)
        {
            // Neither argument is checked; null values are stored as given.
            Message = message;
            InnerException = innerException;
        }

        /// <summary>
        /// Gets a brief description of encountered error.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the exception that caused the error.
        /// </summary>
        public Exception InnerException { get; private set; }
    }
}
