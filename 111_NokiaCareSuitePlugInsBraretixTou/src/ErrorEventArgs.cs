namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
    using System;

    /// <summary>
    /// Event argument for error event.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public ErrorEventArgs(string message)
        {
            this.Message = message;
        }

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
