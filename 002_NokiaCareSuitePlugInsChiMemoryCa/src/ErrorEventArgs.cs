namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    using System;

    /// <summary>
    /// Arguments for ChiMemoryCardTest events.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ErrorEventArgs class.
        /// </summary>
        /// <param name="message">Event message.</param>
        public ErrorEventArgs(string message)
        {
            // InnerException stays null with this constructor.
            Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the ErrorEventArgs class.
        /// </summary>
        /// <param name="message">Event message.</param>
        /// <param name="innerException">Inner exception.</param>
        public ErrorEventArgs(string message, Exception innerException)
        {
            // Used for failures, so the view can show the message while the cause is kept for
            // diagnostics.
            Message = message;
            InnerException = innerException;
        }

        /// <summary>
        /// Gets event message.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets inner exception.
        /// </summary>
        public Exception InnerException { get; private set; }
    }
}
