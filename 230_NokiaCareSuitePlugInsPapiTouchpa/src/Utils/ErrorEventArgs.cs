using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Utils
{
    /// <summary>
    /// Provides data for the error events.
    /// </summary>
    internal class ErrorEventArgs : EventArgs
    {
        private readonly string message;
        private readonly Exception error;

        /// <summary>
        /// Constructs a EventArgs instance.
        /// </summary>
        /// <param name="message">The error message.</param>
        public ErrorEventArgs(string message)
            : this(message, null)
        {
            
        }

        /// <summary>
        /// Constructs a EventArgs instance.
        /// </summary>
        /// <param name="error">The error instance.</param>
        public ErrorEventArgs(Exception error)
            : this(string.Empty, error)
        {

        }


        /// <summary>
        /// Constructs a EventArgs instance.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="error">The error instance.</param>
        public ErrorEventArgs(string message, Exception error)
        {
            this.error = error;
            this.message = message;
        }

        /// <summary>
        /// Gets the message of the error event.
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }

        /// <summary>
        /// Gets the error that occured.
        /// </summary>
        public Exception Error
        {
            get { return this.error; }
        }
    }
}
