using System;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    /// <summary>
    /// Event data for warning events.
    /// </summary>
    public class RefurbishWarningEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefurbishWarningEventArgs"/> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public RefurbishWarningEventArgs(Exception exception)
        {
            // The exception is kept as given, null included; readers should check it before use.
            LoggerError = exception;
        }

        /// <summary>
        /// Gets the details of the error.
        /// </summary>
        public Exception LoggerError { get; private set; }
    }
}
