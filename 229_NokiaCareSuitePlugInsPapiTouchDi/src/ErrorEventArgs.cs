/*
 * Holds the details of one error as event data: a message, an exception, or both. Both are fixed
 * when the instance is built, since the fields are readonly and only exposed through getters. The
 * two single-argument constructors pass their value on to the two-argument constructor, so every
 * instance is set up in one place.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    /// <summary>
    /// Error event args describes an occured error.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Error message.
        /// </summary>
        private readonly string message;

        /// <summary>
        /// Exception object which holds error data.
        /// </summary>
        private readonly Exception error;

        /// <summary>
        /// Initializes a new instance of the ErrorEventArgs class.
        /// </summary>
        /// <param name="message">Error message.</param>
        public ErrorEventArgs(string message) : this(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ErrorEventArgs class.
        /// </summary>
        /// <param name="error">Exception object describing the error.</param>
        public ErrorEventArgs(Exception error) : this(string.Empty, error)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ErrorEventArgs class.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="error">Exception object describing the error.</param>
        public ErrorEventArgs(string message, Exception error)
        {
            // Null when the instance was built from a message alone, so handlers must check it
            // before use.
            this.error = error;
            // Empty when built from an exception alone; the exception's own message is not copied
            // here.
            this.message = message;
        }

        /// <summary>
        /// Gets error message.
        /// </summary>
        public string Message
        {
            // Returns the text as given; nothing is taken from Error.
            get { return message; }
        }

        /// <summary>
        /// Gets exception object describing this error.
        /// </summary>
        public Exception Error
        {
            get { return error; }
        }
    }
}
