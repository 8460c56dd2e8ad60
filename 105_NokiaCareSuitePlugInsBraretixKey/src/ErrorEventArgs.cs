namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    using System;

    /// <summary>
    /// Extended <see cref="EventArgs"/> sent by <see cref="IBraretixKeyboardTestModel"/> class when an error occured.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        public ErrorEventArgs(string message)
        {
            // InnerException stays null with this constructor.
            this.Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Inner exception.</param>
        public ErrorEventArgs(string message, Exception innerException)
        {
            this.Message = message;
            // Both values are fixed at construction; the private setters keep them read-only to
            // handlers.
            this.InnerException = innerException;
        }

        /// <summary>
        /// Gets error message.
        /// </summary>
        public string Message
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets inner exception.
        /// </summary>
        public Exception InnerException
        {
            get;
            private set;
        }
    }
}
