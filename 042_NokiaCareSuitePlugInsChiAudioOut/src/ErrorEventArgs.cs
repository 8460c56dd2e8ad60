/*
 * Event data holding a message and an optional exception. The model uses the message-only form for
 * PlugInStopped with the disconnected text, and the two-argument form for ErrorOccured with the
 * test-failed text and the caught exception. The presenter shows only Message, as warning text.
 * Both properties are set only by the constructors.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    /// <summary>
    /// Provides extra information about an error event.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ErrorEventArgs(string message)
        {
            // InnerException stays null with this constructor, so handlers cannot assume an
            // exception is attached.
            this.Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public ErrorEventArgs(string message, Exception innerException)
        {
            this.Message = message;
            this.InnerException = innerException;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the inner exception.
        /// </summary>
        /// <value>The inner exception.</value>
        public Exception InnerException { get; private set; }
    }
}
