/*
 * Carries an error message, and optionally the exception behind it, to event handlers. Both values
 * are set only by the constructors and are read-only afterwards.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
    /// <summary>
    /// Event items describing error(s) that occured during a test.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The specified error message.</param>
        public ErrorEventArgs(string message)
        {
            // With this constructor InnerException stays null.
            Message = message;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The specified error message.</param>
        /// <param name="innerException">Inner exception item.</param>
        public ErrorEventArgs(string message, Exception innerException)
        {
            Message = message;
            // No check is made, so a null innerException is stored as null.
            InnerException = innerException;
        }

        /// <summary>
        /// Current event error message.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the inner exception of this event.
        /// </summary>
        public Exception InnerException { get; private set; }
    }
}
