namespace Nokia.CareSuite.PlugIns.ChiKeyboardTest
{
    using System;

    /// <summary>
    /// Event argument wich issue messages can be attached to
    /// </summary>
    public class ErrorEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ErrorEventArgs class.
        /// </summary>
        /// <param name="message">issue message text</param>
        public ErrorEventArgs(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the ErrorEventArgs class.
        /// </summary>
        /// <param name="message">issue message text</param>
        /// <param name="innerException">exception that caused the issue</param>
        public ErrorEventArgs(string message, Exception innerException)
        {
            Message = message;
            InnerException = innerException;
        }

        /// <summary>
        /// Gets the error message
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the inner exception
        /// </summary>
        public Exception InnerException { get; private set; }
    }
}
